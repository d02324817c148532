/*
 * Pushes items and agents in one compass direction while they overlap the belt's trigger, and
 * animates the belt by stepping through eight sprite frames per image. Start registers the belt in
 * gc.conveyorBeltList, chooses mall or standard sprites, lets only the first belt registered in a
 * chunk start ambience, and derives moveDir, myForce, reverseDir and meshRendererList from
 * direction and imageList. Trigger enter and exit pass through EnterRange and ExitRange, which
 * keep the on-belt lists and over-hole flags, while OnTriggerStay2D applies myForce every physics
 * step. In multiplayer only the server moves items and agents move only where MovedHere allows;
 * TurnOff halts pushing and animation by clearing functional.
 */
using System.Collections.Generic;
using UnityEngine;

public class ConveyorBelt : PlayfieldObject
{
    /// <summary>
    /// Kept by EnterRange (add) and ExitRange (remove), with one entry added per trigger enter;
    /// clients never add items, though they still run the removal.
    /// </summary>
    public List<Agent> agentsOnBelt = new List<Agent>();
    public List<Item> itemsOnBelt = new List<Item>();

    public List<Agent> removeAgentList = new List<Agent>();
    public List<Item> removeItemList = new List<Item>();

    public TileInfo tileInfo;

    public PlayfieldObject playfieldObject;

    public int agentsInHole;

    /// <summary>
    /// Optional; TurnOff disables it when assigned.
    /// </summary>
    public BoxCollider2D noWalkZone;

    /// <summary>
    /// Expected to be "N", "S", "E" or "W"; any other value leaves moveDir zero, so myForce and the
    /// exit push are zero and the animation runs forward.
    /// </summary>
    public string direction;

    /// <summary>
    /// Overwritten with 4 in Start, so a value set in the inspector has no effect once Start has
    /// run.
    /// </summary>
    public float beltSpeed;

    public Vector2 moveDir;
    public Vector2 myForce;

    /// <summary>
    /// True for "S" and "E"; FixedUpdate then plays the eight frames from 7 down to 0 instead of
    /// from 0 up to 7.
    /// </summary>
    public bool reverseDir;

    public float minX;
    public float maxX;
    public float minY;
    public float maxY;

    /// <summary>
    /// Holds eight renderers per image in child order, so frame f of image i sits at index i * 8 +
    /// f, which is how FixedUpdate reads it.
    /// </summary>
    public List<MeshRenderer> meshRendererList = new List<MeshRenderer>();

    /// <summary>
    /// Each image needs at least eight children carrying both a MeshRenderer and a tk2dSprite, or
    /// Start throws.
    /// </summary>
    public List<GameObject> imageList = new List<GameObject>();

    public tk2dSpriteCollectionData conveyorBeltSprites;
    public tk2dSpriteCollectionData conveyorBeltMallSprites;

    /// <summary>
    /// Seconds since the last frame step; reset to 0 at each step.
    /// </summary>
    public float animTimer;
    /// <summary>
    /// Current animation step, 0 to 7, wrapping to 0 after 7.
    /// </summary>
    public int myFrame;


    protected override void Awake()
    {
        base.Awake();
    }


    void Start()
    {
        // Registered before the scan below, so the scan must skip this entry; belts that register
        // later will see this one.
        gc.conveyorBeltList.Add(this);

        tileInfo = gc.scriptObject.GetComponent<TileInfo>();

        //See if this is the first conveyor belt in the chunk. If so, play ambient audio
        objectName = "ConveyorBelt";
        beltSpeed = 4f;

        // A chunk whose startingChunkRealDescription is "Mall" gets the mall sprite set.
        tk2dSpriteCollectionData mySpriteCollection = startingChunkRealDescription == "Mall" ? conveyorBeltMallSprites : conveyorBeltSprites;

        ObjectMultGeneric omg = GetComponent<ObjectMultGeneric>();
        // Requires an ObjectMultGeneric on the same object; without one this line throws.
        omg.functional = true;

        // Ambience plays only if no other registered belt shares startingChunk. Example: if three
        // belts in one chunk run Start in turn, the first sees only itself and plays, and the
        // second and third find it and stay silent.
        bool needToPlayAmbience = true;
        for (int i = 0; i < gc.conveyorBeltList.Count; i++)
        {
            if (gc.conveyorBeltList[i] != this && gc.conveyorBeltList[i].startingChunk == startingChunk)
            {
                needToPlayAmbience = false;
            }
        }

        if (needToPlayAmbience)
        {
            // Outside malls the chunk gets the conveyor loop; in malls it gets the escalator loop.
            if (startingChunkRealDescription != "Mall")
            {
                ambientAudio = "ConveyorBelt";
                specialCaseAmbient = true;
                StartCoroutine(WaitToStartAmbientAudio()); //Need this delay or else loops will overlap incorrectly
            }
            else
            {
                // Every belt in a mall uses the mall sprites; this belt also plays the mall
                // ambience for the chunk.
                mySpriteCollection = conveyorBeltMallSprites;
                ambientAudio = "EscalatorAmbience";
                specialCaseAmbient = true;
                StartCoroutine(WaitToStartAmbientAudio()); //Need this delay or else loops will overlap incorrectly
            }
        }

        //Create the moveDir vector
        switch (direction)
        {
            case "N":
                // normalized leaves these unit vectors unchanged, so moveDir has length 1.
                moveDir = Vector2.up.normalized;
                break;
            case "S":
                moveDir = Vector2.down.normalized;
                reverseDir = true;
                break;
            case "E":
                moveDir = Vector2.right.normalized;
                reverseDir = true;
                break;
            case "W":
                moveDir = Vector2.left.normalized;
                break;
        }

        // With beltSpeed 4, direction "N" gives myForce (0, 4) and "W" gives (-4, 0).
        myForce = moveDir * beltSpeed;

        //Add mesh renderers and set sprites
        for (int i = 0; i < imageList.Count; i++)
        {
            // Children 0 to 7 of each image become its renderers for frames 0 to 7.
            meshRendererList.Add(imageList[i].transform.GetChild(0).GetComponent<MeshRenderer>());
            meshRendererList.Add(imageList[i].transform.GetChild(1).GetComponent<MeshRenderer>());
            meshRendererList.Add(imageList[i].transform.GetChild(2).GetComponent<MeshRenderer>());
            meshRendererList.Add(imageList[i].transform.GetChild(3).GetComponent<MeshRenderer>());
            meshRendererList.Add(imageList[i].transform.GetChild(4).GetComponent<MeshRenderer>());
            meshRendererList.Add(imageList[i].transform.GetChild(5).GetComponent<MeshRenderer>());
            meshRendererList.Add(imageList[i].transform.GetChild(6).GetComponent<MeshRenderer>());
            meshRendererList.Add(imageList[i].transform.GetChild(7).GetComponent<MeshRenderer>());

            // East–west belts use sprite ids 8 to 15 and north–south belts use ids 0 to 7; child n
            // gets the set's first id plus n.
            if (direction == "E" || direction == "W")
            {
                imageList[i].transform.GetChild(0).GetComponent<tk2dSprite>().SetSprite(mySpriteCollection, 8);
                imageList[i].transform.GetChild(1).GetComponent<tk2dSprite>().SetSprite(mySpriteCollection, 9);
                imageList[i].transform.GetChild(2).GetComponent<tk2dSprite>().SetSprite(mySpriteCollection, 10);
                imageList[i].transform.GetChild(3).GetComponent<tk2dSprite>().SetSprite(mySpriteCollection, 11);
                imageList[i].transform.GetChild(4).GetComponent<tk2dSprite>().SetSprite(mySpriteCollection, 12);
                imageList[i].transform.GetChild(5).GetComponent<tk2dSprite>().SetSprite(mySpriteCollection, 13);
                imageList[i].transform.GetChild(6).GetComponent<tk2dSprite>().SetSprite(mySpriteCollection, 14);
                imageList[i].transform.GetChild(7).GetComponent<tk2dSprite>().SetSprite(mySpriteCollection, 15);
            }
            else
            {
                imageList[i].transform.GetChild(0).GetComponent<tk2dSprite>().SetSprite(mySpriteCollection, 0);
                imageList[i].transform.GetChild(1).GetComponent<tk2dSprite>().SetSprite(mySpriteCollection, 1);
                imageList[i].transform.GetChild(2).GetComponent<tk2dSprite>().SetSprite(mySpriteCollection, 2);
                imageList[i].transform.GetChild(3).GetComponent<tk2dSprite>().SetSprite(mySpriteCollection, 3);
                imageList[i].transform.GetChild(4).GetComponent<tk2dSprite>().SetSprite(mySpriteCollection, 4);
                imageList[i].transform.GetChild(5).GetComponent<tk2dSprite>().SetSprite(mySpriteCollection, 5);
                imageList[i].transform.GetChild(6).GetComponent<tk2dSprite>().SetSprite(mySpriteCollection, 6);
                imageList[i].transform.GetChild(7).GetComponent<tk2dSprite>().SetSprite(mySpriteCollection, 7);
            }
        }

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        EnterRange(other.gameObject);
    }

    void OnTriggerStay2D(Collider2D other)
    {
        // Once the belt is off, stays stop pushing, but EnterRange and ExitRange still update the
        // lists and over-hole flags.
        if (!functional)
        {
            return;
        }

        if (other.CompareTag("Item"))
        {
            // Clients leave item physics to the server.
            if (gc.multiplayerMode == true && gc.serverPlayer == false)
            {
                return;
            }
            ItemMove(other.GetComponent<Item>());
        }
        else if (other.CompareTag("Agent"))
        {
            Agent agent = other.GetComponent<Agent>();
            // Agents owned by another machine are skipped, so only one side applies force to each
            // agent.
            if (!MovedHere(agent))
            {
                return;
            }
            // Runs on every physics step the agent stays in the trigger, so the push and the run
            // state last for the whole overlap.
            AgentMove(agent);
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        ExitRange(other.gameObject);
    }



    public void EnterRange(GameObject myObject)
    {
        // Objects that enter before gc.loadComplete are not tracked or flagged, but their later
        // exit still runs ExitRange, where Remove on an absent entry just returns false.
        if (gc.loadComplete == false)
        {
            return;
        }

        if (myObject.CompareTag("Item"))
        {
            Item item = myObject.GetComponent<Item>();

            // Clients do not track items at all.
            if (gc.multiplayerMode == true && gc.serverPlayer == false)
            {
                return;
            }

            item.overHole = true;
            itemsOnBelt.Add(item);
        }

        else if (myObject.CompareTag("Agent"))
        {
            Agent agent = myObject.GetComponent<Agent>();
            if (!MovedHere(agent))
            {
                return;
            }

            // Flags the agent as over a hole while it is on the belt; ExitRange clears the flag.
            agent.SetOverHole(true);
            agentsOnBelt.Add(agent);
        }
    }

    // In multiplayer the server skips remote players, and clients skip every agent that is not
    // local, so each agent is moved only by the machine that owns it.
    private bool MovedHere(Agent agent)
    {
        if (gc.multiplayerMode == true)
        {
            // On the server, an agent whose isPlayer is 0 passes even when localPlayer is false.
            if (gc.serverPlayer == true && agent.isPlayer != 0 && agent.localPlayer == false)
            {
                return false;
            }
            if (gc.serverPlayer == false && agent.localPlayer == false)
            {
                return false;
            }
        }
        return true;
    }

    public void ExitRange(GameObject myObject)
    {
        if (myObject.CompareTag("Item"))
        {
            Item item = myObject.GetComponent<Item>();

            // Removal and flag clearing also run on clients, before the client return below,
            // unlike EnterRange, which stops clients before adding.
            itemsOnBelt.Remove(item);

            item.overHole = false;

            if (gc.multiplayerMode == true && gc.serverPlayer == false)
            {
                return;
            }

            // Picks a unit vector from direction; an unknown value keeps (0, 0) and gives no push.
            Vector2 addForce = new Vector2(0, 0);
            switch (direction)
            {
                case "N":
                    addForce = Vector2.up;
                    break;
                case "S":
                    addForce = Vector2.down;
                    break;
                case "E":
                    addForce = Vector2.right;
                    break;
                case "W":
                    addForce = Vector2.left;
                    break;
            }
            // One-off push on leaving: 4 * 24 = 96 along the belt, using AddForce's default Force
            // mode.
            item.rb.AddForce(addForce.normalized * (beltSpeed * 24));
        }
        else if (myObject.CompareTag("Agent"))
        {
            Agent agent = myObject.GetComponent<Agent>();

            agentsOnBelt.Remove(agent);

            agent.SetOverHole(false);
            // Ends the temporary run that AgentMove keeps setting; agents get no exit push.
            agent.SetTempRun(false, 0);
        }
    }

    public void AgentMove(Agent myAgent)
    {
        myAgent.rb.AddForce(myForce);
        // Reapplied on every step so that the run state holds for the whole stay.
        myAgent.SetTempRun(true, 0);
    }

    public void ItemMove(Item myItem)
    {
        myItem.rb.AddForce(myForce);
    }

    public void TurnOff()
    {
        // Stops both the OnTriggerStay2D pushing and the FixedUpdate animation, leaving the
        // current frame shown.
        functional = false;

        // Removes this object's danger when one is set.
        if(danger != null)
        {
            danger.DestroyMe(true);
        }

        if (noWalkZone != null)
        {
            noWalkZone.enabled = false;
        }
    }

    void FixedUpdate()
    {
        if (functional == false)
        {
            return;
        }

        // Time.deltaTime inside FixedUpdate is the fixed step. With a 0.02 s step, the timer
        // reaches 0.06 on the third step and passes 0.05, so the frame advances every third step.
        animTimer += Time.deltaTime;
        if (animTimer > 0.05f)
        {
            // Forward play shows renderer f and hides f - 1, with frame 0 hiding 7, so each step
            // moves the visible frame one place up in every image.
            if (reverseDir == false)
            {
                for (int i = 0; i < imageList.Count; i++)
                {
                    switch (myFrame)
                    {
                        case 0:
                            meshRendererList[i * 8 + 0].enabled = true;
                            meshRendererList[i * 8 + 7].enabled = false;
                            break;
                        case 1:
                            meshRendererList[i * 8 + 0].enabled = false;
                            meshRendererList[i * 8 + 1].enabled = true;
                            break;
                        case 2:
                            meshRendererList[i * 8 + 1].enabled = false;
                            meshRendererList[i * 8 + 2].enabled = true;
                            break;
                        case 3:
                            meshRendererList[i * 8 + 2].enabled = false;
                            meshRendererList[i * 8 + 3].enabled = true;
                            break;
                        case 4:
                            meshRendererList[i * 8 + 3].enabled = false;
                            meshRendererList[i * 8 + 4].enabled = true;
                            break;
                        case 5:
                            meshRendererList[i * 8 + 4].enabled = false;
                            meshRendererList[i * 8 + 5].enabled = true;
                            break;
                        case 6:
                            meshRendererList[i * 8 + 5].enabled = false;
                            meshRendererList[i * 8 + 6].enabled = true;
                            break;
                        case 7:
                            meshRendererList[i * 8 + 6].enabled = false;
                            meshRendererList[i * 8 + 7].enabled = true;
                            break;
                    }
                }
            }
            else
            {
                // Reverse play: step 0 shows 7 and hides 0, step 1 shows 6 and hides 7, and so on
                // down to step 7, which shows 0 and hides 1, so the visible frame moves one place
                // down.
                for (int i = 0; i < imageList.Count; i++)
                {
                    switch (myFrame)
                    {
                        case 0:
                            meshRendererList[i * 8 + 0].enabled = false;
                            meshRendererList[i * 8 + 7].enabled = true;
                            break;
                        case 1:
                            meshRendererList[i * 8 + 6].enabled = true;
                            meshRendererList[i * 8 + 7].enabled = false;
                            break;
                        case 2:
                            meshRendererList[i * 8 + 5].enabled = true;
                            meshRendererList[i * 8 + 6].enabled = false;
                            break;
                        case 3:
                            meshRendererList[i * 8 + 4].enabled = true;
                            meshRendererList[i * 8 + 5].enabled = false;
                            break;
                        case 4:
                            meshRendererList[i * 8 + 3].enabled = true;
                            meshRendererList[i * 8 + 4].enabled = false;
                            break;
                        case 5:
                            meshRendererList[i * 8 + 2].enabled = true;
                            meshRendererList[i * 8 + 3].enabled = false;
                            break;
                        case 6:
                            meshRendererList[i * 8 + 1].enabled = true;
                            meshRendererList[i * 8 + 2].enabled = false;
                            break;
                        case 7:
                            meshRendererList[i * 8 + 0].enabled = true;
                            meshRendererList[i * 8 + 1].enabled = false;
                            break;
                    }
                }
            }
            if (myFrame == 7)
            {
                myFrame = 0;
            }
            else
            {
                myFrame++;
            }
            // Reset to 0 rather than reduced by 0.05, so leftover time (0.01 in the example above)
            // is dropped.
            animTimer = 0;
        }
    }
}
