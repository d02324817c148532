/*
 * Creates the light for a light spawner according to the current lighting type. A Med-size light's
 * width and height are swapped when the chunk's rotation turns it sideways. The light object comes
 * from a reusable list in a streaming world, or from a new prefab copy otherwise, and
 * spawnerMain.SetLightRealDetails then configures it. GetInfo fills the cached references and a
 * set of Color32 fields and has to run before Spawn.
 */
using System;
using System.Runtime.CompilerServices;
using Rewired;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class BasicLight : MonoBehaviour
{
    /// <summary>
    /// Where a color field is assigned more than once below, only the last assignment remains.
    /// </summary>
    public void GetInfo()
    {
        this.gc = GameController.gameController;
        this.gr = this.gc.gameResources;
        this.rnd = this.gc.scriptObject.GetComponent<RandomSelection>();
        this.loadLevel = this.gc.scriptObject.GetComponent<LoadLevel>();
        this.tileInfo = this.gc.scriptObject.GetComponent<TileInfo>();
        this.tilemapWalls = this.tileInfo.tilemapWalls;
        this.defaultColor = new Color32(161, 161, 161, 105);
        this.labColor = new Color32(0, 213, byte.MaxValue, 105);
        this.labColor = new Color32(0, 213, byte.MaxValue, 64);
        this.labColor = new Color32(64, 224, byte.MaxValue, 180);
        this.homeColor = new Color32(129, 67, 0, 149);
        this.homeColor = new Color32(227, 163, 23, 149);
        this.homeColor = new Color32(199, 174, 120, 60);
        this.homeColor = new Color32(199, 174, 120, 160);
        this.whiteColor = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, 120);
        this.redColor = new Color32(159, 0, 0, 200);
        this.pinkColor = new Color32(159, 0, 148, 200);
        this.pinkWhiteColor = new Color32(208, 163, byte.MaxValue, 120);
        this.purpleColor = new Color32(111, 0, 159, 200);
        this.blueColor = new Color32(62, 62, byte.MaxValue, 200);
        this.cyanColor = new Color32(0, 113, 159, 200);
        this.greenColor = new Color32(0, 159, 60, 200);
        this.cyanGreenColor = new Color32(0, 180, 143, 200);
        this.poolColor = new Color32(0, 213, byte.MaxValue, 85);
        this.zooColor = new Color32(0, byte.MaxValue, 181, 85);
        this.lightBlueColor = new Color32(124, 151, 189, 180);
        this.homeColorUptown = new Color32(205, 173, 219, 85);
        this.fireStationColor = new Color32(125, 87, 248, 111);
    }

    /// <summary>
    /// On the server, a light is skipped and spawned is left unset when the spawner is limited to
    /// the other lighting level: onlyFull under Med, or onlyMed under Full. For any lighting type
    /// other than Full or Med, no light is made but the spawner is still marked spawned.
    /// </summary>
    public void Spawn(SpawnerBasic spawner, string lightRealName, Vector2 myPos, Vector2 myScale, Chunk startingChunkReal)
    {
        // Clients mark the spawner spawned first. They still create the light locally unless
        // startedSetupMore is set and the world is not streaming.
        bool flag = !this.gc.serverPlayer;
        if (flag)
        {
            spawner.spawned = true;
            bool flag2 = this.gc.loadLevel.startedSetupMore && !this.gc.streamingWorld;
            if (flag2)
            {
                return;
            }
        }
        bool streamingWorld = this.gc.streamingWorld;
        if (streamingWorld)
        {
            // Applies the same one-tile streaming offset as items and floors.
            myPos = new Vector2(myPos.x - 0.64f, myPos.y - 0.64f);
        }
        Chunk chunk = startingChunkReal;
        Vector3 vector = new Vector3(myPos.x, myPos.y, -0.5f);
        GameObject gameObject = null;
        bool flag3 = this.gc.lightingType == "Med" && spawner.onlyFull;
        if (!flag3)
        {
            bool flag4 = this.gc.lightingType == "Full" && spawner.onlyMed;
            if (!flag4)
            {
                // Med-size lights with both sizes set may need their sizes swapped in a rotated
                // chunk. The direction always starts at N: the X mirror leaves it N and the Y
                // mirror can only turn it to S. Only the rotation step can make it E or W, so the
                // swap happens exactly when chunkRotate is 1 and skipRotations is false.
                bool flag5 = this.gc.lightingType == "Med" && spawner.lightSizeMedX != 0 && spawner.lightSizeMedY != 0;
                if (flag5)
                {
                    string text = "N";
                    // These mappings match the conveyor belt code in BasicFloor: X swaps E and W,
                    // Y swaps N and S, and the rotation maps N to W and S to E.
                    bool flag6 = chunk.chunkDirX == "Reverse" && !spawner.skipRotations;
                    if (flag6)
                    {
                        string text2 = text;
                        string text3 = text2;
                        if (text3 != null)
                        {
                            if (!(text3 == "N"))
                            {
                                if (!(text3 == "S"))
                                {
                                    if (!(text3 == "E"))
                                    {
                                        if (text3 == "W")
                                        {
                                            text = "E";
                                        }
                                    }
                                    else
                                    {
                                        text = "W";
                                    }
                                }
                                else
                                {
                                    text = "S";
                                }
                            }
                            else
                            {
                                text = "N";
                            }
                        }
                    }
                    bool flag7 = chunk.chunkDirY == "Reverse" && !spawner.skipRotations;
                    if (flag7)
                    {
                        string text4 = text;
                        string text5 = text4;
                        if (text5 != null)
                        {
                            if (!(text5 == "N"))
                            {
                                if (!(text5 == "S"))
                                {
                                    if (!(text5 == "E"))
                                    {
                                        if (text5 == "W")
                                        {
                                            text = "W";
                                        }
                                    }
                                    else
                                    {
                                        text = "E";
                                    }
                                }
                                else
                                {
                                    text = "N";
                                }
                            }
                            else
                            {
                                text = "S";
                            }
                        }
                    }
                    bool flag8 = chunk.chunkRotate == 1 && !spawner.skipRotations;
                    if (flag8)
                    {
                        string text6 = text;
                        string text7 = text6;
                        if (text7 != null)
                        {
                            if (!(text7 == "N"))
                            {
                                if (!(text7 == "S"))
                                {
                                    if (!(text7 == "E"))
                                    {
                                        if (text7 == "W")
                                        {
                                            text = "S";
                                        }
                                    }
                                    else
                                    {
                                        text = "N";
                                    }
                                }
                                else
                                {
                                    text = "E";
                                }
                            }
                            else
                            {
                                text = "W";
                            }
                        }
                    }
                    // E or W means the light lies sideways, so its Med width and height are
                    // exchanged on the spawner itself, which is what SetLightRealDetails receives.
                    // Example: 3 by 1 becomes 1 by 3.
                    bool flag9 = text == "E" || text == "W";
                    if (flag9)
                    {
                        int lightSizeMedX = spawner.lightSizeMedX;
                        spawner.lightSizeMedX = spawner.lightSizeMedY;
                        spawner.lightSizeMedY = lightSizeMedX;
                    }
                }
                bool flag10 = this.gc.lightingType == "Full" || this.gc.lightingType == "Med";
                if (flag10)
                {
                    bool streamingWorld2 = this.gc.streamingWorld;
                    if (streamingWorld2)
                    {
                        // Streaming worlds reuse light objects. lightReal2Iterator points at the
                        // next entry of lightReal2List, and the list grows by one new prefab copy
                        // when the iterator has reached lightReal2Count. The growth has to come
                        // first, or the indexing below would run past the end of the list.
                        bool flag11 = this.gc.streamingWorldController.lightReal2Iterator >= this.gc.streamingWorldController.lightReal2Count;
                        if (flag11)
                        {
                            gameObject = UnityEngine.Object.Instantiate<GameObject>(this.gc.spawnerMain.lightReal2Prefab, vector, Quaternion.Euler(0f, 0f, 0f));
                            this.gc.streamingWorldController.lightReal2List.Add(gameObject);
                            this.gc.streamingWorldController.lightReal2Count++;
                        }
                        this.gc.streamingWorldController.lightReal2List[this.gc.streamingWorldController.lightReal2Iterator].SetActive(true);
                        gameObject = this.gc.streamingWorldController.lightReal2List[this.gc.streamingWorldController.lightReal2Iterator];
                        // Moves the reused light only when its position differs.
                        bool flag12 = gameObject.transform.position != vector;
                        if (flag12)
                        {
                            gameObject.transform.position = vector;
                        }
                        this.gc.streamingWorldController.lightReal2Iterator++;
                    }
                    else
                    {
                        gameObject = UnityEngine.Object.Instantiate<GameObject>(this.gc.spawnerMain.lightReal2Prefab, vector, Quaternion.Euler(0f, 0f, 0f));
                    }
                    LightReal component = gameObject.GetComponent<LightReal>();
                    // Passes both chunks, the full size, the possibly swapped Med sizes and the
                    // name to spawnerMain for configuration.
                    this.gc.spawnerMain.SetLightRealDetails(component, gameObject, spawner.startingChunk, chunk, spawner.lightSize, spawner.lightSizeMedX, spawner.lightSizeMedY, lightRealName);
                    bool streamingWorld3 = this.gc.streamingWorld;
                    // Only streamed lights are started here.
                    if (streamingWorld3)
                    {
                        component.StartLight();
                    }
                }
                // Reached for every lighting type once the onlyFull and onlyMed checks pass.
                spawner.spawned = true;
            }
        }
    }

    /// <summary>
    /// Set by GetInfo and used throughout Spawn.
    /// </summary>
    private GameController gc;

    private GameResources gr;

    public RandomSelection rnd;

    public GameObject chunkPrefab;

    public LoadLevel loadLevel;

    public TileInfo tileInfo;

    public tk2dTileMap tilemapWalls;

    private Color32 defaultColor;

    private Color32 labColor;

    private Color32 homeColor;

    private Color32 whiteColor;

    private Color32 redColor;

    private Color32 pinkColor;

    private Color32 pinkWhiteColor;

    private Color32 purpleColor;

    private Color32 blueColor;

    private Color32 cyanColor;

    private Color32 greenColor;

    private Color32 cyanGreenColor;

    private Color32 poolColor;

    private Color32 zooColor;

    private Color32 lightBlueColor;

    private Color32 homeColorUptown;

    private Color32 fireStationColor;
}
