/*
 * Spawns one pickup item for a spawner, and only on the server. It takes an item object from the
 * pool or instantiates the item prefab, then builds the item's InvItem from the spawner's name and
 * count. The spawner's settings are copied onto the Item, the item is registered on the network
 * when needed, and finally the Item's FakeStart runs. Clients only mark the spawner done. GetInfo
 * must run before Spawn.
 */
using System;
using System.Runtime.CompilerServices;
using Rewired;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class BasicItem : MonoBehaviour
{
    public void GetInfo()
    {
        this.gc = GameController.gameController;
        this.gr = this.gc.gameResources;
        this.rnd = this.gc.scriptObject.GetComponent<RandomSelection>();
        this.loadLevel = this.gc.scriptObject.GetComponent<LoadLevel>();
        this.tileInfo = this.gc.scriptObject.GetComponent<TileInfo>();
        this.tilemapWalls = this.tileInfo.tilemapWalls;
    }

    /// <summary>
    /// Clients mark the spawner spawned and create nothing.
    /// </summary>
    public void Spawn(SpawnerBasic spawner, string itemName, Vector2 myPos, Vector2 myScale, Chunk startingChunkReal)
    {
        bool flag = !this.gc.serverPlayer;
        if (flag)
        {
            spawner.spawned = true;
        }
        else
        {
            bool streamingWorld = this.gc.streamingWorld;
            if (streamingWorld)
            {
                // In a streaming world positions move back one tile (0.64) on both axes, as floors
                // and lights do.
                myPos = new Vector2(myPos.x - 0.64f, myPos.y - 0.64f);
            }
            Vector3 vector = new Vector3(myPos.x, myPos.y, -0.8f);
            GameObject gameObject = null;
            bool objectPools = this.gc.objectPools;
            // Pooled items come from spawnerMain.SpawnItem; otherwise a fresh prefab copy is
            // parented under itemsNest.
            if (objectPools)
            {
                gameObject = this.gc.spawnerMain.SpawnItem(vector, itemName).gameObject;
            }
            else
            {
                gameObject = UnityEngine.Object.Instantiate<GameObject>(this.loadLevel.itemPrefab, vector, Quaternion.Euler(0f, 0f, 0f), this.gc.itemsNest.transform);
            }
            Item component = gameObject.GetComponent<Item>();
            // The sprite is the first child of the item's first child.
            tk2dSprite component2 = gameObject.transform.GetChild(0).transform.GetChild(0).GetComponent<tk2dSprite>();
            gameObject.name = itemName + " (" + component.UID.ToString() + ")";
            InvItem invItem = new InvItem();
            invItem.invItemName = itemName;
            invItem.invItemCount = spawner.itemCount;
            // A spawner count of 0 is treated as 1.
            bool flag2 = invItem.invItemCount == 0;
            if (flag2)
            {
                invItem.invItemCount = 1;
            }
            // ItemSetup runs and the InvItem is attached before SpawnItemSprite draws it and
            // before canHaveStartingOwner is read below.
            invItem.ItemSetup(false);
            component.invItem = invItem;
            component.itemName = itemName;
            this.gc.spawnerMain.SpawnItemSprite(invItem, component2, component);
            component2.transform.localPosition = Vector3.zero;
            // Only items that allow a starting owner take the spawner's ownedByID.
            bool canHaveStartingOwner = component.invItem.canHaveStartingOwner;
            if (canHaveStartingOwner)
            {
                component.startingOwner = spawner.ownedByID;
            }
            component.startingChunk = spawner.startingChunk;
            component.startingPosition = myPos;
            component.scenarioChoice = spawner.scenarioChoice;
            component.important = spawner.important;
            component.extraVar = spawner.extraVar;
            bool scaledDown = this.gc.scaledDown;
            if (scaledDown)
            {
                component.tr.localScale = new Vector3(0.66f, 0.66f, 1f);
            }
            bool multiplayerMode = this.gc.multiplayerMode;
            if (multiplayerMode)
            {
                // Only non-pooled items are spawned through NetworkServer here.
                bool flag3 = !this.gc.objectPools;
                if (flag3)
                {
                    NetworkServer.Spawn(gameObject);
                }
            }
            // FakeStart runs last, after every field above is set; then the spawner is marked
            // spawned.
            component.FakeStart();
            spawner.spawned = true;
        }
    }

    private GameController gc;

    private GameResources gr;

    public RandomSelection rnd;

    public GameObject chunkPrefab;

    public LoadLevel loadLevel;

    public TileInfo tileInfo;

    public tk2dTileMap tilemapWalls;
}
