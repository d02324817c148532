using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The body of an agent on the sprite container: the body-part animators and sprites, the
/// looks (hair, skin, clothes and eye colours), the whole-body states (tripped, getting up,
/// knocked out, dead) with their timing, wading in water, and the body hitting another agent
/// (a Charge).
/// </summary>
public class AgentHitbox : MonoBehaviour
{
	public static Color32 white = new Color32(255, 255, 255, 255);

	public GameController gc;
	public Agent agent;
	public Animator headAnim;
	public Animator bodyAnim;
	public Animator armsAnim;
	public Animator legsAnim;
	public Animator wholeBodyAnim;
	public tk2dSprite bodyH;
	public tk2dSprite shadow;
	public GameObject shadowGO;
	public tk2dSprite attachmentImage;
	public tk2dSprite footwear1;
	public tk2dSprite footwear2;
	public tk2dSprite footwear1WB;
	public tk2dSprite footwear2WB;
	public GameObject eyesWBGO;
	public List<tk2dSprite> agentSpriteList = new List<tk2dSprite>();
	// The body-part renderers in prefab order (Updater reads 4 head, 6 and 7 arms, 10 and 11 legs).
	public List<Renderer> agentSpriteRendererList = new List<Renderer>();
	// Things a flying body already hit (cleared when it comes to rest).
	public List<GameObject> objectList = new List<GameObject>();

	// 0: the separate body parts; 1: getting up (after a revival); 2: tripped.
	public int wholeBodyMode;
	// A body knocked flying does not hit items until it slows down.
	public bool dontHitItems;
	// Set when the body must be redrawn even off camera (Updater calls UpdateAnim then).
	public bool mustRefresh;
	public bool hasSetup;
	public string prevDir = "";
	public bool gotRollerSkating;
	public bool canHaveFacialHair = true;
	public bool cantShowHairUnderHeadPiece;
	public bool shirtless;
	public bool pantsless;

	public Color32 skinColor = AgentHitbox.white;
	public string skinColorName = "";
	public Color32 hairColor = AgentHitbox.white;
	public string hairColorName = "";
	public Color32 facialHairColor = AgentHitbox.white;
	public string facialHairColorName = "";
	public Color32 bodyColor = AgentHitbox.white;
	public Color32 legsColor = AgentHitbox.white;
	public Color32 eyesColor = AgentHitbox.white;
	public string hairType = "";
	public string facialHairType = "";
	public string headPieceType = "";
	public string footwear = "";

	// How long a trip, the getting up and a jump last.
	public float tripTime = 1.5f;
	public float getUpTime = 0.5f;
	public float jumpTime = 0.6f;
	private float stateTimer;
	private int timedMode = -1;
	private bool timingJump;
	private string curAnim = "";

	private void Awake()
	{
		this.gc = GameController.gameController;
		this.agent = base.GetComponentInParent<Agent>();
		if (this.agentSpriteList.Count == 0)
		{
			this.agentSpriteList.AddRange(base.GetComponentsInChildren<tk2dSprite>(true));
		}
		if (this.shadowGO == null && this.shadow != null)
		{
			this.shadowGO = this.shadow.gameObject;
		}
	}

	public void MustRefresh()
	{
		this.mustRefresh = true;
	}

	/// <summary>
	/// Redraws the body for its state: lying (dead, knocked out, tripped, getting up) shows the
	/// whole-body sprite, otherwise the parts walk or stand facing the agent's direction. It
	/// also times the trip, the getting up and the jump, and keeps itself refreshed while one
	/// runs.
	/// </summary>
	public void UpdateAnim()
	{
		if (this.agent == null)
		{
			return;
		}
		bool keepRefreshing = this.TimeStates();
		bool lying = this.agent.dead || this.wholeBodyMode != 0 || this.agent.KnockedOut();
		if (this.agent.wholeBody != null && this.agent.wholeBody.gameObject.activeSelf != lying)
		{
			this.agent.wholeBody.gameObject.SetActive(lying);
		}
		string anim;
		if (lying)
		{
			if (this.agent.dead)
			{
				anim = "Dead";
			}
			else if (this.wholeBodyMode == 2)
			{
				anim = "Tripped";
			}
			else if (this.wholeBodyMode == 1)
			{
				anim = "GetUp";
			}
			else
			{
				anim = "KnockedOut";
			}
			this.PlayWholeBodyAnim(anim);
		}
		else
		{
			anim = (this.agent.walking ? "Walk" : "Idle") + this.agent.playerDir;
			if (anim != this.curAnim || this.prevDir != this.agent.playerDir)
			{
				PlayIfThere(this.headAnim, "Head" + this.agent.playerDir);
				PlayIfThere(this.bodyAnim, "Body" + anim);
				PlayIfThere(this.armsAnim, "Arms" + anim);
				PlayIfThere(this.legsAnim, "Legs" + anim);
			}
		}
		this.curAnim = anim;
		this.prevDir = this.agent.playerDir;
		this.mustRefresh = keepRefreshing;
	}

	private static void PlayIfThere(Animator animator, string stateName)
	{
		if (animator != null && animator.enabled)
		{
			animator.Play(stateName);
		}
	}

	/// <summary>
	/// A trip ends after tripTime, the getting up after getUpTime, a jump lands after jumpTime
	/// (a stomp lands with a stomp blast). Returns true while one is still running.
	/// </summary>
	private bool TimeStates()
	{
		bool running = false;
		if (this.wholeBodyMode != 0 && !this.agent.dead)
		{
			if (this.timedMode != this.wholeBodyMode)
			{
				this.timedMode = this.wholeBodyMode;
				this.stateTimer = (this.wholeBodyMode == 2) ? this.tripTime : this.getUpTime;
			}
			this.stateTimer -= Time.deltaTime;
			if (this.stateTimer <= 0f)
			{
				if (this.wholeBodyMode == 2)
				{
					this.agent.UnTrip();
				}
				this.wholeBodyMode = 0;
				this.timedMode = -1;
			}
			else
			{
				running = true;
			}
		}
		else
		{
			this.timedMode = -1;
		}
		if (this.agent.jumped)
		{
			if (!this.timingJump)
			{
				this.timingJump = true;
				this.stateTimer = this.jumpTime;
			}
			this.stateTimer -= Time.deltaTime;
			if (this.stateTimer <= 0f)
			{
				this.timingJump = false;
				bool stomping = this.agent.stomping;
				this.agent.UnJump();
				this.gc.audioHandler.Play(this.agent, "Land");
				if (stomping && this.gc.serverPlayer)
				{
					this.gc.spawnerMain.SpawnExplosion(this.agent, this.agent.tr.position, "Stomp");
				}
			}
			else
			{
				running = true;
			}
		}
		else
		{
			this.timingJump = false;
		}
		return running;
	}

	/// <summary>
	/// The colour a name stands for, given to the named body part (Eyes, Hair, FacialHair, Skin,
	/// Body or Legs).
	/// </summary>
	public Color32 GetColorFromString(string colorName, string bodyPart)
	{
		Color32 color;
		switch (colorName)
		{
			case "Black":
				color = new Color32(40, 40, 40, 255);
				break;
			case "Grey":
			case "Gray":
				color = new Color32(128, 128, 128, 255);
				break;
			case "Red":
				color = new Color32(220, 30, 30, 255);
				break;
			case "Pink":
				color = new Color32(255, 120, 200, 255);
				break;
			case "Yellow":
				color = new Color32(255, 216, 0, 255);
				break;
			case "Orange":
				color = new Color32(255, 140, 0, 255);
				break;
			case "Green":
				color = new Color32(40, 180, 60, 255);
				break;
			case "Blue":
				color = new Color32(40, 90, 220, 255);
				break;
			case "Purple":
				color = new Color32(140, 60, 200, 255);
				break;
			case "Brown":
				color = new Color32(110, 70, 40, 255);
				break;
			case "Blonde":
				color = new Color32(240, 210, 120, 255);
				break;
			case "Pale":
				color = new Color32(255, 224, 200, 255);
				break;
			case "Tan":
				color = new Color32(210, 160, 110, 255);
				break;
			case "Dark":
				color = new Color32(120, 80, 50, 255);
				break;
			default:
				color = AgentHitbox.white;
				break;
		}
		switch (bodyPart)
		{
			case "Eyes":
				this.eyesColor = color;
				break;
			case "Hair":
				this.hairColor = color;
				this.hairColorName = colorName;
				break;
			case "FacialHair":
				this.facialHairColor = color;
				this.facialHairColorName = colorName;
				break;
			case "Skin":
				this.skinColor = color;
				this.skinColorName = colorName;
				break;
			case "Body":
				this.bodyColor = color;
				break;
			case "Legs":
				this.legsColor = color;
				break;
		}
		this.SetupFeatures();
		return color;
	}

	/// <summary>
	/// Works out the look of a freshly set up (or transformed) body from its fields and draws it.
	/// </summary>
	public void SetupBodyStrings()
	{
		if (this.hairColorName == "" && this.hairType != "")
		{
			this.GetColorFromString("Brown", "Hair");
		}
		if (this.skinColorName == "")
		{
			this.GetColorFromString("Pale", "Skin");
		}
		if (this.agent != null)
		{
			this.SetShirtless(this.agent.shirtless);
			this.SetPantsless(this.agent.pantsless);
		}
		this.hasSetup = true;
		this.SetupFeatures();
	}

	/// <summary>
	/// Colours the body-part sprites (found by their object names) with the look's colours.
	/// </summary>
	public void SetupFeatures()
	{
		for (int i = 0; i < this.agentSpriteList.Count; i++)
		{
			tk2dSprite sprite = this.agentSpriteList[i];
			if (sprite == null)
			{
				continue;
			}
			string partName = sprite.gameObject.name;
			if (partName.Contains("FacialHair"))
			{
				sprite.color = this.facialHairColor;
			}
			else if (partName.Contains("Hair"))
			{
				sprite.color = this.hairColor;
			}
			else if (partName.Contains("Eyes"))
			{
				sprite.color = this.eyesColor;
			}
			else if (partName.Contains("Head") || partName.Contains("Arm") || partName.Contains("Hand"))
			{
				sprite.color = this.skinColor;
			}
			else if (partName.Contains("Body"))
			{
				sprite.color = this.bodyColor;
			}
			else if (partName.Contains("Leg"))
			{
				sprite.color = this.legsColor;
			}
		}
		this.MustRefresh();
	}

	/// <summary>
	/// The whole-body sprites follow the same look.
	/// </summary>
	public void SetWBSprites()
	{
		this.SetupFeatures();
	}

	/// <summary>
	/// Without a shirt the body shows skin.
	/// </summary>
	public void SetShirtless(bool isShirtless)
	{
		this.shirtless = isShirtless;
		if (this.agent != null)
		{
			this.agent.shirtless = isShirtless;
		}
		if (isShirtless)
		{
			this.bodyColor = this.skinColor;
		}
		this.MustRefresh();
	}

	/// <summary>
	/// Without pants the legs show skin.
	/// </summary>
	public void SetPantsless(bool isPantsless)
	{
		this.pantsless = isPantsless;
		if (this.agent != null)
		{
			this.agent.pantsless = isPantsless;
		}
		if (isPantsless)
		{
			this.legsColor = this.skinColor;
		}
		this.MustRefresh();
	}

	public void PlayWholeBodyAnim(string animName)
	{
		if (this.agent != null && this.agent.wholeBody != null && !this.agent.wholeBody.gameObject.activeSelf)
		{
			this.agent.wholeBody.gameObject.SetActive(true);
		}
		if (this.wholeBodyAnim != null && this.curAnim != animName)
		{
			this.wholeBodyAnim.gameObject.SetActive(true);
			this.wholeBodyAnim.Play(animName);
		}
		this.curAnim = animName;
	}

	/// <summary>
	/// The agent wades into water: the lower body is masked and the shadow hidden.
	/// </summary>
	public void EnterWater(bool playSound = true)
	{
		if (this.agent == null)
		{
			return;
		}
		if (this.agent.depthMask != null)
		{
			this.agent.depthMask.SetActive(true);
		}
		if (this.shadowGO != null)
		{
			this.shadowGO.SetActive(false);
		}
		if (playSound && !this.agent.dead)
		{
			this.gc.audioHandler.Play(this.agent, "JumpIntoWater");
		}
		this.MustRefresh();
	}

	/// <summary>
	/// The agent steps out of the water.
	/// </summary>
	public void ExitWater(bool playSound = true)
	{
		if (this.agent == null)
		{
			return;
		}
		if (this.agent.depthMask != null)
		{
			this.agent.depthMask.SetActive(false);
		}
		if (this.shadowGO != null && !this.agent.oma.hidden)
		{
			this.shadowGO.SetActive(true);
		}
		if (playSound && !this.agent.dead)
		{
			this.gc.audioHandler.Play(this.agent, "JumpOutWater");
		}
		this.MustRefresh();
	}

	/// <summary>
	/// This agent's body runs into another agent (the game object of its hit collider): a
	/// Charge knocks it away hard and hurts it, and the charge is over.
	/// </summary>
	public void HitAgent(GameObject hitObject, bool fromClient)
	{
		if (this.agent == null || hitObject == null)
		{
			return;
		}
		Agent otherAgent = hitObject.GetComponentInParent<Agent>();
		if (otherAgent == null || otherAgent == this.agent || otherAgent.ghost || otherAgent.objectAgent)
		{
			return;
		}
		bool applyHit = !this.gc.multiplayerMode || this.gc.serverPlayer || fromClient;
		if (this.agent.chargingForward)
		{
			if (applyHit && this.agent.DontHitAlignedCheck(otherAgent))
			{
				int damage = Mathf.Max(1, Mathf.RoundToInt(10f * (0.75f + 0.25f * (float)this.agent.strengthStatMod)));
				Vector2 dir = (Vector2)otherAgent.tr.position - (Vector2)this.agent.tr.position;
				MeleeHitbox.DamageAgent(otherAgent, this.agent, this.agent, damage, "Charge", "", dir, 400f);
			}
			this.gc.audioHandler.Play(otherAgent, "MeleeHitAgentLarge");
			this.agent.movement.StopChargingForward();
		}
	}
}
