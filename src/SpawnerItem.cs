/*
 * Creates a world Item from a placed spawner, on the server only. Other clients flag their spawner
 * as spawned and drop it once level setup reaches startedSetupMore. spawn takes the object from
 * the pool or instantiates it, builds its InvItem and copies the spawner's fields onto it. It
 * registers the item for networking only when unpooled in multiplayer, then runs FakeStart and
 * destroys the spawner.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

public class SpawnerItem : Spawner
{
	private void Start()
	{
		this.spawnerType = "Item";
		if (!this.gc.serverPlayer)
		{
			this.spawned = true;
			base.StartCoroutine(this.WaitToDestroy());
		}
	}

	private IEnumerator WaitToDestroy()
	{
		while (!this.gc.loadLevel.startedSetupMore)
		{
			yield return null;
		}
		UnityEngine.Object.Destroy(base.gameObject);
		yield break;
	}

	public override void spawn(string itemName)
	{
		Vector3 position = new Vector3(base.transform.position.x, base.transform.position.y, -0.8f);
		GameObject itemObject = null;
		if (this.gc.objectPools)
		{
			itemObject = this.gc.spawnerMain.SpawnItem(position, itemName).gameObject;
		}
		else
		{
			itemObject = UnityEngine.Object.Instantiate<GameObject>(this.loadLevel.itemPrefab, position, Quaternion.Euler(0f, 0f, 0f), this.gc.itemsNest.transform);
		}
		Item item = itemObject.GetComponent<Item>();
		// The sprite is expected two levels down, on the first child of the first child.
		GameObject spriteObject = itemObject.transform.GetChild(0).transform.GetChild(0).gameObject;
		tk2dSprite itemSprite = spriteObject.GetComponent<tk2dSprite>();
		itemObject.name = itemName + " (" + item.UID.ToString() + ")";
		InvItem invItem = new InvItem();
		invItem.invItemName = itemName;
		invItem.invItemCount = this.itemCount;
		// A count of 0 becomes 1, so a spawner never produces an empty stack.
		if (invItem.invItemCount == 0)
		{
			invItem.invItemCount = 1;
		}
		// ItemSetup runs before the sprite is chosen and before canHaveStartingOwner is read
		// below.
		invItem.ItemSetup(false);
		item.invItem = invItem;
		item.itemName = itemName;
		this.gc.spawnerMain.SpawnItemSprite(invItem, itemSprite, item);
		itemSprite.transform.localPosition = Vector3.zero;
		if (item.invItem.canHaveStartingOwner)
		{
			item.startingOwner = this.ownedByID;
		}
		item.startingChunk = this.startingChunk;
		item.startingPosition = base.transform.position;
		item.scenarioChoice = this.scenarioChoice;
		item.important = this.important;
		item.extraVar = this.extraVar;
		if (this.gc.scaledDown)
		{
			item.tr.localScale = new Vector3(0.66f, 0.66f, 1f);
		}
		if (this.gc.multiplayerMode && !this.gc.objectPools)
		{
			// Pooled items skip this registration here.
			NetworkServer.Spawn(itemObject, itemObject.GetComponent<NetworkIdentity>().assetId);
		}
		item.FakeStart();
		this.spawned = true;
		UnityEngine.Object.Destroy(base.gameObject);
	}

	public int itemCount = 1;
}
