/*
 * Shows a status icon above a playfield object, chosen by the state string passed to PlayAnim.
 * PlayAnim sets the Image sprite, color and Animator state, or spawns two dizzy-star children or
 * an electrocution particle effect. One-time setup runs through Awake or RealAwake and caches the
 * GameController and the sprites from its GameResources. Each LateUpdate keeps the icon above its
 * owner's sprite and switches the image and animator on or off as the owner enters or leaves the
 * camera. In multiplayer the server forwards state changes to the owner's network component.
 * StateIndicatorOff tears everything down, clears the owner's reference and recycles the
 * GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StateIndicator : MonoBehaviour
{
    /// <summary>
    /// Assigned only in SetupStateIndicator. TempAwake, PlayAnim and LateUpdate read it, so setup
    /// must run before any of them.
    /// </summary>
    GameController gc;

    public GameObject go;
	public GameResources gr;
	/// <summary>
	/// The owner this icon follows. When it is null, LateUpdate does nothing and PlayAnim always
	/// enables the image; StateIndicatorOff and the Electrocuted case dereference it.
	/// </summary>
	public PlayfieldObject playfieldObject;
	public tk2dSprite spr;
    public SpriteRenderer spriteRenderer;
    public MeshRenderer meshRenderer;
    public Image image;
	public Animator animator;
    public Animation myAnimation;
	public Transform tr;
    public Canvas canvas;
    public CanvasGroup canvasGroup;

    public Sprite startBattleSpr;
    public Sprite searchSpr;
    public Sprite fleeSpr;
    public Sprite sleepSpr;
    public Sprite musicNotesSpr;
    public Sprite highVolumeSpr;
    public Sprite werewolfAwarenessSpr;
    /// <summary>
    /// The last state requested; "NoAnim" and the empty string are both treated as nothing showing.
    /// </summary>
    public string curAnim = "NoAnim";
    public string prevAnim;
    /// <summary>
    /// While set, a request that arrives while "Search" is current becomes "NoAnim". Any request
    /// other than "Search" clears the flag, yet that same request is still replaced: with curAnim
    /// "Search", PlayAnim("Flee") clears the flag and plays NoAnim.
    /// </summary>
    public bool setSearchToNoAnim;
    public bool setupStateIndicator;
    public GameObject dizzyStars1;
    public GameObject dizzyStars2;
    public ParticleEffect particleEffect;
    /// <summary>
    /// Both flags keep LateUpdate positioning the icon even when the owner is off camera; PlayAnim
    /// resets them before each new state.
    /// </summary>
    public bool useDizzyStars;
    public bool useElectrocuted;
    public bool fakeActive;
    /// <summary>
    /// Lets LateUpdate switch the image and animator only when visibility changes, not every frame.
    /// </summary>
    public bool previouslyOnCamera;
    public bool hasSetParent;
    /// <summary>
    /// Set by PlayAnim under the RogueVision challenge so that LateUpdate rechecks visibility every
    /// frame; DoEnable clears it.
    /// </summary>
    public bool rogueVision;

    /// <summary>
    /// Lets RealAwake run once, whether Unity's Awake or an outside caller reaches it first.
    /// </summary>
    bool awoken;
    /// <summary>
    /// True only between the one-frame activation in TempAwake and the deactivation in TempAwake2.
    /// </summary>
    bool doTempAwake;

    void Awake()
    {
        if (!awoken)
        {
            RealAwake();
        }
    }

    public void RealAwake()
	{
        if (awoken)
        {
            return;
        }
        else
        {
            awoken = true;
        }
        go = gameObject;
        SetupStateIndicator();
        TempAwake();
    }

    /// <summary>
    /// Acts only before the game reports loadComplete. The object must be active before
    /// StartCoroutine, because Unity can't start a coroutine on an inactive GameObject.
    /// </summary>
    public void TempAwake()
    {
        if (!gc.loadComplete)
        {
            doTempAwake = true;
            go.SetActive(true);
            StartCoroutine(TempAwake2());
        }
    }

    IEnumerator TempAwake2()
    {
        // Waits one frame, then deactivates the object again.
        yield return null;
        go.SetActive(false);
        doTempAwake = false;
    }

    /// <summary>
    /// Resets the per-use flags and restores full opacity, which undoes an alpha of 0 left by
    /// RogueVisionCheck. It fetches the CanvasGroup itself if setup has not yet run.
    /// </summary>
    public void DoEnable()
    {
        previouslyOnCamera = false;
        rogueVision = false;
        if (!setupStateIndicator)
        {
            canvasGroup = gameObject.GetComponent<CanvasGroup>();
        }
        canvasGroup.alpha = 1;
    }

    void OnDisable()
    {
    }

    /// <summary>
    /// Sets fakeActive and runs the enable reset without changing the GameObject's active state.
    /// </summary>
    public void FakeSetActive()
    {
        fakeActive = true;
        DoEnable();
    }

    public void FakeSetInactive()
    {
        fakeActive = false;
        OnDisable();
    }

    /// <summary>
    /// Runs once. It takes the sprites from fixed slots of gr.stateIndicators, and the icon is the
    /// Image on the first child, which stays hidden until PlayAnim shows it.
    /// </summary>
    public void SetupStateIndicator()
    {
        if (!setupStateIndicator)
        {
            gc = GameController.gameController;
			gr = gc.gameResources;
            animator = gameObject.GetComponent<Animator>();
            startBattleSpr = gr.stateIndicators[1];
            searchSpr = gr.stateIndicators[4];
            fleeSpr = gr.stateIndicators[5];
            sleepSpr = gr.stateIndicators[6];
            musicNotesSpr = gr.stateIndicators[8];
            highVolumeSpr = gr.stateIndicators[7];
            werewolfAwarenessSpr = gr.stateIndicators[9];
            tr = transform;
            image = transform.GetChild(0).GetComponent<Image>();
            canvasGroup = gameObject.GetComponent<CanvasGroup>();

            image.enabled = false;
            setupStateIndicator = true;
        }
    }

	/// <summary>
	/// Resolves the requested state, syncs it in multiplayer, activates the object, clears the
	/// previous dizzy and electrocution setup, then configures the sprite, color, animator or
	/// spawned effects for the new state.
	/// </summary>
	public void PlayAnim(string myAnim)
	{
        if (setSearchToNoAnim)
        {
            if(myAnim != "Search")
            {
                setSearchToNoAnim = false;
            }
            if(curAnim == "Search")
            {
                myAnim = "NoAnim";
            }
        }

        // Initial visibility follows the owner's onCamera; LateUpdate takes over from the next
        // frame.
        if (playfieldObject != null)
        {
            if (playfieldObject.onCamera)
            {
                image.enabled = true;
            }
            else
            {
                image.enabled = false;
            }
        }
        else
        {
            image.enabled = true;
        }

        // Resets the animator before the switch, so a string that matches no case leaves the icon
        // in NoAnim.
        animator.Play("NoAnim", -1, 0f);
		curAnim = myAnim;
		// The server forwards every state except WerewolfAwareness. A client given "NoAnim" tears
		// the indicator down and returns before the rest of the method.
		if (gc.multiplayerMode)
		{
			if (gc.serverPlayer)
			{
                if (myAnim != "WerewolfAwareness")
				playfieldObject.objectMultPlayfield.SpawnStateIndicator(myAnim);
			}
			else if (myAnim == "NoAnim")
			{
				StateIndicatorOff();
				return;
			}
		}
		// Only a real state activates the object; "NoAnim" or an empty string leaves its active
		// state unchanged.
		if (myAnim != "NoAnim" && myAnim != "")
		{
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }
		}

        // These are cleared before every state so a new state never inherits dizzy or
        // electrocution handling. Star objects made earlier are destroyed here before any new
        // ones are made.
        if (dizzyStars1 != null)
        {
            // Every dizzy case assigns both fields together, so checking the first one stands for
            // both.
            Destroy(dizzyStars1);
            Destroy(dizzyStars2);
            dizzyStars1 = null;
            dizzyStars2 = null;
        }
        useDizzyStars = false;
        useElectrocuted = false;
        particleEffect = null;

		// The cases that skip animator.speed (NoAnim, the dizzy cases and Electrocuted) keep
		// whatever speed the previous state set.
		switch (myAnim)
		{
			case "NoAnim":
                animator.Play("NoAnim", -1, 0f);
                break;
			case "StartBattle":
                image.sprite = startBattleSpr;
                image.color = Color.white;
				animator.speed = 2f;
                animator.Play("StartBattle", -1, 0f);
                break;
			case "Flee":
                image.sprite = fleeSpr;
                image.color = Color.white;
                animator.speed = 4f;
                animator.Play("Flee", -1, 0f);
                break;
            case "MusicNotes":
                image.sprite = musicNotesSpr;
                image.color = Color.white;
                animator.speed = 2f;
                // MusicNotes reuses the SleepZAnim clip with its own sprite, at twice Sleep's
                // speed.
                animator.Play("SleepZAnim", -1, 0f);
                break;
            case "HighVolume":
                image.sprite = highVolumeSpr;
                image.color = Color.white;
                animator.speed = 2f;
                animator.Play("HighVolume", -1, 0f);
                break;
            case "HighVolumeRepeating":
                image.sprite = highVolumeSpr;
                image.color = Color.white;
                animator.speed = 2f;
                animator.Play("HighVolumeRepeating", -1, 0f);
                break;
			case "Search":
                image.sprite = searchSpr;
                image.color = Color.white;
                animator.speed = 2f;
                animator.Play("Search", -1, 0f);
                break;
            case "SearchStatic":
                image.sprite = searchSpr;
                image.color = Color.white;
                animator.speed = 2f;
                animator.Play("SearchStatic", -1, 0f);
                break;
			case "Sleep":
                image.sprite = sleepSpr;
                image.color = Color.white;
                animator.speed = 1f;
                animator.Play("SleepZAnim", -1, 0f);
                break;
            // Two star sets are parented to tr at the same offset. The second starts its clip at
            // normalized time 0.25, a quarter cycle behind the first. The first set's children
            // spread ±30 horizontally and the second's ±10 vertically. The High variants sit 10
            // units below instead of 40, and the B variants use dizzyBStarsPrefab.
            case "DizzyStars":
                useDizzyStars = true;
                dizzyStars1 = Instantiate(gc.spawnerMain.dizzyStarsPrefab, tr.position, Quaternion.Euler(0, 0, 0), tr);
                dizzyStars1.transform.localScale = Vector3.one;
                dizzyStars1.transform.localPosition = new Vector3(0, -40, 0);
                dizzyStars1.transform.GetChild(0).localPosition = new Vector3(30, 0, 0);
                dizzyStars1.transform.GetChild(1).localPosition = new Vector3(-30, 0, 0);
                dizzyStars1.GetComponent<Animator>().Play("DizzyStars", -1, 0f);
                dizzyStars2 = Instantiate(gc.spawnerMain.dizzyStarsPrefab, tr.position, Quaternion.Euler(0, 0, 0), tr);
                dizzyStars2.transform.localScale = Vector3.one;
                dizzyStars2.transform.localPosition = new Vector3(0, -40, 0);
                dizzyStars2.GetComponent<Animator>().Play("DizzyStars", -1, 0.25f);
                dizzyStars2.transform.GetChild(0).localPosition = new Vector3(0, 10, 0);
                dizzyStars2.transform.GetChild(1).localPosition = new Vector3(0, -10, 0);
                // Enables the image even if the owner is off camera, overriding the earlier
                // onCamera check.
                image.enabled = true;
                break;
            case "DizzyStarsHigh":
                useDizzyStars = true;
                dizzyStars1 = Instantiate(gc.spawnerMain.dizzyStarsPrefab, tr.position, Quaternion.Euler(0, 0, 0), tr);
                dizzyStars1.transform.localScale = Vector3.one;
                dizzyStars1.transform.localPosition = new Vector3(0, -10, 0);
                dizzyStars1.GetComponent<Animator>().Play("DizzyStars", -1, 0f);
                dizzyStars1.transform.GetChild(0).localPosition = new Vector3(30, 0, 0);
                dizzyStars1.transform.GetChild(1).localPosition = new Vector3(-30, 0, 0);
                dizzyStars2 = Instantiate(gc.spawnerMain.dizzyStarsPrefab, tr.position, Quaternion.Euler(0, 0, 0), tr);
                dizzyStars2.transform.localScale = Vector3.one;
                dizzyStars2.transform.localPosition = new Vector3(0, -10, 0);
                dizzyStars2.GetComponent<Animator>().Play("DizzyStars", -1, 0.25f);
                dizzyStars2.transform.GetChild(0).localPosition = new Vector3(0, 10, 0);
                dizzyStars2.transform.GetChild(1).localPosition = new Vector3(0, -10, 0);
                image.enabled = true;
                break;
            case "DizzyBStars":
                useDizzyStars = true;
                dizzyStars1 = Instantiate(gc.spawnerMain.dizzyBStarsPrefab, tr.position, Quaternion.Euler(0, 0, 0), tr);
                dizzyStars1.transform.localScale = Vector3.one;
                dizzyStars1.transform.localPosition = new Vector3(0, -40, 0);
                dizzyStars1.GetComponent<Animator>().Play("DizzyStars", -1, 0f);
                dizzyStars1.transform.GetChild(0).localPosition = new Vector3(30, 0, 0);
                dizzyStars1.transform.GetChild(1).localPosition = new Vector3(-30, 0, 0);
                dizzyStars2 = Instantiate(gc.spawnerMain.dizzyBStarsPrefab, tr.position, Quaternion.Euler(0, 0, 0), tr);
                dizzyStars2.transform.localScale = Vector3.one;
                dizzyStars2.transform.localPosition = new Vector3(0, -40, 0);
                dizzyStars2.GetComponent<Animator>().Play("DizzyStars", -1, 0.25f);
                dizzyStars2.transform.GetChild(0).localPosition = new Vector3(0, 10, 0);
                dizzyStars2.transform.GetChild(1).localPosition = new Vector3(0, -10, 0);
                image.enabled = true;
                break;
            case "DizzyBStarsHigh":
                useDizzyStars = true;
                dizzyStars1 = Instantiate(gc.spawnerMain.dizzyBStarsPrefab, tr.position, Quaternion.Euler(0, 0, 0), tr);
                dizzyStars1.transform.localScale = Vector3.one;
                dizzyStars1.transform.localPosition = new Vector3(0, -10, 0);
                dizzyStars1.GetComponent<Animator>().Play("DizzyStars", -1, 0f);
                dizzyStars1.transform.GetChild(0).localPosition = new Vector3(30, 0, 0);
                dizzyStars1.transform.GetChild(1).localPosition = new Vector3(-30, 0, 0);
                dizzyStars2 = Instantiate(gc.spawnerMain.dizzyBStarsPrefab, tr.position, Quaternion.Euler(0, 0, 0), tr);
                dizzyStars2.transform.localScale = Vector3.one;
                dizzyStars2.transform.localPosition = new Vector3(0, -10, 0);
                dizzyStars2.GetComponent<Animator>().Play("DizzyStars", -1, 0.25f);
                dizzyStars2.transform.GetChild(0).localPosition = new Vector3(0, 10, 0);
                dizzyStars2.transform.GetChild(1).localPosition = new Vector3(0, -10, 0);
                image.enabled = true;
                break;
            // Reuses the HighVolume clip with its own sprite; on the server this state is never
            // forwarded over the network.
            case "WerewolfAwareness":
                image.sprite = werewolfAwarenessSpr;
                image.color = Color.white;
                animator.speed = 2f;
                animator.Play("HighVolume", -1, 0f);
                break;
            case "Electrocuted":
                useElectrocuted = true;
                // Requires the owner to carry an Agent. The effect spawns 0.1 above the agent, no
                // sprite is set, and LateUpdate keeps the effect following the owner.
                Agent agent = playfieldObject.GetComponent<Agent>();
                particleEffect = agent.SpawnParticleEffect("Electrocution", new Vector3(agent.tr.position.x, agent.tr.position.y + 0.1f, agent.tr.position.z)).GetComponent<ParticleEffect>();
                break;
        }
        // Applies only to agent owners and to states other than NoAnim, empty, Sleep and
        // StartBattle, which are never hidden by RogueVision.
        if (gc.challenges.Contains("RogueVision") && playfieldObject != null && playfieldObject.playfieldObjectAgent != null && curAnim != "NoAnim" && curAnim != "" && curAnim != "Sleep" && curAnim != "StartBattle")
        {
            rogueVision = true;
            RogueVisionCheck();
        }
    }

    /// <summary>
    /// Hides the star sets by alpha without destroying them, and StateIndicatorReappear restores
    /// them. Both need a CanvasGroup on the star prefab.
    /// </summary>
    public void StateIndicatorDisappear()
    {
        if (dizzyStars1 != null)
        {
            dizzyStars1.GetComponent<CanvasGroup>().alpha = 0;
        }
        if(dizzyStars2 != null)
        {
            dizzyStars2.GetComponent<CanvasGroup>().alpha = 0;
        }
    }

    public void StateIndicatorReappear()
    {
        if (dizzyStars1 != null)
        {
            dizzyStars1.GetComponent<CanvasGroup>().alpha = 1;
        }
        if (dizzyStars2 != null)
        {
            dizzyStars2.GetComponent<CanvasGroup>().alpha = 1;
        }
    }

    /// <summary>
    /// Coroutine that runs the full teardown after one second.
    /// </summary>
    public IEnumerator Wait1Second()
    {
        yield return new WaitForSeconds(1.0f);
        StateIndicatorOff();
    }

    /// <summary>
    /// Full teardown that ends by recycling this GameObject, so no field should be used after it
    /// returns. It needs a non-null playfieldObject.
    /// </summary>
    public void StateIndicatorOff()
    {
		image.enabled = false;
		animator.Play("NoAnim", -1, 0f);
		// The owner stops referring to this indicator, which is recycled at the end of this
		// method.
		playfieldObject.stateIndicator = null;
        prevAnim = curAnim;
        curAnim = "NoAnim";
        if (particleEffect != null)
        {
            particleEffect.GetComponent<ParticleSystem>().Stop();
            particleEffect = null;
        }
        if (dizzyStars1 != null)
        {
            Destroy(dizzyStars1);
            Destroy(dizzyStars2);
        }
		// The server tells clients to turn off unless the state just ended was empty, NoAnim,
		// StartBattle, Flee, HighVolume or WerewolfAwareness.
		if (gc.multiplayerMode && gc.serverPlayer && prevAnim != "" && prevAnim != "NoAnim" && prevAnim != "StartBattle" && prevAnim != "Flee" && prevAnim != "HighVolume" && prevAnim != "WerewolfAwareness")
		{
			playfieldObject.objectMultPlayfield.StateIndicatorOff();
		}
        DestroyMe();
	}

    /// <summary>
    /// Sets group alpha to 0 while the owner's agent is rogueVisionInvisible and to 1 otherwise,
    /// writing only when the value changes.
    /// </summary>
    public void RogueVisionCheck()
    {
        if (playfieldObject.playfieldObjectAgent.rogueVisionInvisible)
        {
            if (canvasGroup.alpha == 1)
            {
                canvasGroup.alpha = 0;
            }
        }
        else
        {
            if (canvasGroup.alpha == 0)
            {
                canvasGroup.alpha = 1;
            }
        }
    }

    /// <summary>
    /// Calls Recycle rather than Destroy; DoEnable and the clearing block in PlayAnim reset per-use
    /// state for a later use.
    /// </summary>
    public void DestroyMe()
    {
        gameObject.Recycle();
    }

    /// <summary>
    /// Runs after all Update calls, so the icon follows the owner's position from this frame. The
    /// icon counts as visible while the owner is on camera or a dizzy or electrocution effect is
    /// active.
    /// </summary>
    void LateUpdate()
	{
		if (playfieldObject == null)
		{
			return;
		}
        if (playfieldObject.onCamera || useDizzyStars || useElectrocuted)
        {
            if (!previouslyOnCamera)
            {
                // In the electrocuted state the Image and Animator are left as they are, and only
                // the particle effect is tracked.
                if (!useElectrocuted)
                {
                    image.enabled = true;
                    animator.enabled = true;
                }
                previouslyOnCamera = true;
            }
            if (useElectrocuted)
            {
                if (particleEffect != null)
                {
                    particleEffect.tr.position = new Vector3(playfieldObject.objectSprite.tr.position.x, playfieldObject.tr.position.y, 0);
                }
            }
            // X follows the sprite, and Y sits above the object by 0.64 times the sprite's X
            // scale: scale 1 gives 0.64 and scale 1.5 gives 0.96.
            tr.position = new Vector3(playfieldObject.objectSprite.tr.position.x, playfieldObject.tr.position.y + 0.64f * playfieldObject.objectSprite.tr.localScale.x, playfieldObject.tr.position.z);
            if(gc.fourPlayerMode && gc.splitScreen)
            {
                // Shrinks the icon to 0.8 in four-player split screen.
                tr.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            }
            else
            {
                tr.localScale = new Vector3(1f, 1f, 1f);
            }
        }
        else
        {
            // Disables the image and animator once, on the frame the owner leaves view.
            if (previouslyOnCamera)
            {
                image.enabled = false;
                animator.enabled = false;
                previouslyOnCamera = false;
            }
        }
        if (rogueVision)
        {
            RogueVisionCheck();
        }
	}
}
