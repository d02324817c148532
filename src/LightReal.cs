/*
 * Sizes and registers a point light from game state. Awake caches the controller, players and
 * components, takes the next light ID from the controller's counter and marks objects whose name
 * contains LightReal2. Start calls StartLight only when the world is not streaming. StartLight
 * applies a preset color to the child light sprite, sets the transform scale from lightSize or
 * from explicit medium-lighting dimensions, and adds the light to the controller's list unless it
 * belongs to an agent. OnDestroy removes it, and RevertAllVars restores the per-placement fields
 * to the defaults Awake sets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Light2D;

public class LightReal : MonoBehaviour
{
    public GameController gc;
    public Transform tr;
    public GameObject go;
    
    public Agent playerAgent;
    public Agent playerAgent2;
    public Agent playerAgent3;
    public Agent playerAgent4;

    public Light myLight;
    public MeshRenderer myMeshRenderer;

    public int lightRange;
    public int lightRealID;
	public LightSprite fancyLight;
	public GameObject fancyLightGo;
    public Sprite pointLightSpecial;
	
	public int startingChunk;
    public Chunk startingChunkReal;
    
    public Color lightReal2Color;
    public int lightSize;
    public int lightSizeMedX;
    public int lightSizeMedY;

    public Color originalColor;
    public Vector2 curPosition;
    public float curPosX;
    public float curPosY;
    public bool agentLight;
    public bool isLightReal2;

    void Awake()
    {
        gc = GameController.gameController;
        go = gameObject;
        tr = transform;
        playerAgent = gc.playerAgent;
        playerAgent2 = gc.playerAgent2;
        playerAgent3 = gc.playerAgent3;
        playerAgent4 = gc.playerAgent4;
        myLight = GetComponent<Light>();
        myMeshRenderer = GetComponent<MeshRenderer>();
        // Post-increment: this light takes the current count as its ID and the controller's
        // counter advances by one, so the first light gets 0.
        lightRealID = gc.lightRealCount++;
		// If no child LightSprite exists, reading its gameObject throws; the empty catch swallows
		// that and leaves fancyLight and fancyLightGo null.
		try
		{
			fancyLight = tr.GetComponentInChildren<LightSprite>();
			fancyLightGo = fancyLight.gameObject;
		}
		catch
		{

		}
        // Black and -1 act as "not set" markers: while they hold, StartLight skips the color and
        // the size-based outdoor scaling.
        lightReal2Color = Color.black;
        lightSize = -1;
        if (name.Contains("LightReal2"))
        {
            isLightReal2 = true;
        }
    }

    void Start()
    {
        if (!gc.streamingWorld)
        {
            StartLight();
        }
    }

    /// <summary>
    /// Restores the same unset markers Awake uses so a reused light starts StartLight from
    /// defaults; the ID and cached components are kept.
    /// </summary>
    public void RevertAllVars()
    {
        startingChunk = 0;
        startingChunkReal = null;
        lightReal2Color = Color.black;
        lightSize = -1;
        lightSizeMedX = 0;
        lightSizeMedY = 0;
        curPosition = Vector2.zero;
        curPosX = 0;
        curPosY = 0;
        agentLight = false;
    }

    public void StartLight()
    {
        // Only a non-black preset color is pushed to the sprite.
        if (lightReal2Color != Color.black)
        {
            fancyLight.Color = lightReal2Color;
        }
        if (gc.lightingType == "Med")
        {
            // Explicit medium sizes win when either is nonzero; otherwise the scale comes from
            // lightSize and whether the position is indoors.
            if (lightSizeMedX == 0 && lightSizeMedY == 0)
            {
                if (gc.tileInfo.IsIndoors(tr.position))
                {
                    string description = "";
                    if (startingChunkReal != null)
                    {
                        description = startingChunkReal.description;
                    }
                    // Greenhouse chunks get larger scales: lightSize 2 gives 9, 1 gives 6, and
                    // other values multiply by 4, so 3 gives 12; other indoor chunks, or no chunk
                    // at all, use 7, 4 or lightSize times 3.
                    if (description == "Greenhouse")
                    {
                        if (lightSize == 2)
                        {
                            tr.localScale = new Vector3(9, 9, 1);
                        }
                        else if (lightSize == 1)
                        {
                            tr.localScale = new Vector3(6, 6, 1);
                        }
                        else
                        {
                            tr.localScale = new Vector3(lightSize * 4, lightSize * 4, 1);
                        }
                    }
                    else
                    {
                        if (lightSize == 2)
                        {
                            tr.localScale = new Vector3(7, 7, 1);
                        }
                        else if (lightSize == 1)
                        {
                            tr.localScale = new Vector3(4, 4, 1);
                        }
                        else
                        {
                            tr.localScale = new Vector3(lightSize * 3, lightSize * 3, 1);
                        }
                    }
                }
                else if (lightSize != -1)
                {
                    tr.localScale = new Vector3(lightSize * 6, lightSize * 6, 1);
                }
            }
            else
            {
                tr.localScale = new Vector3(lightSizeMedX, lightSizeMedY, 1);
            }
        }
        else if (lightSize != -1)
        {
            tr.localScale = new Vector3(lightSize * 6, lightSize * 6, 1);
        }
        // Agent-carried lights are left out of the controller's list.
        if (!agentLight)
        {
            gc.lightRealsList.Add(this);
        }
		// In a streaming world the sprite component is switched off for one frame and back on by
		// LightRefresh.
		if (gc.streamingWorld && fancyLight != null)
		{
			StartCoroutine(LightRefresh());
		}
    }

    IEnumerator LightRefresh()
    {
        fancyLight.enabled = false;
        yield return null;
        fancyLight.enabled = true;
    }

    /// <summary>
    /// List.Remove returns false for agent lights that were never added, so this is harmless for
    /// them.
    /// </summary>
    void OnDestroy()
    {
        gc.lightRealsList.Remove(this);
    }

    /// <summary>
    /// Every 0.2 seconds shows the mesh only within 15 units of the first player; playerAgent is
    /// checked only after each wait.
    /// </summary>
    IEnumerator LightUpWhenClose()
    {
        do
        {
            if (Vector2.Distance(tr.position, playerAgent.tr.position) > 15)
            {
                myMeshRenderer.enabled = false;
            }
            else
            {
                myMeshRenderer.enabled = true;
            }
            yield return new WaitForSeconds(.2f);
        } while (playerAgent != null);
    }
}
