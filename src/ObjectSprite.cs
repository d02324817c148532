using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The visible sprite part of an agent or object (a child of it, tagged AgentSprite or
/// ObjectRealSprite). Links back to its owner, keeps the highlight state ("shader") the sprite
/// shows (usable-item glow, hover highlight), and applies the tint for it, for being burnt or
/// frozen, for hit flashes, and for the agent's colour when they are marked dirty.
/// </summary>
public partial class ObjectSprite : MonoBehaviour
{
	public GameController gc;
	public Transform tr;
	public GameObject go;
	public PlayfieldObject playFieldObject;
	public Agent agent;
	public ObjectReal objectReal;
	public tk2dSprite sprH;
	public Renderer spriteRenderer;
	public AgentHitbox agentHitbox;

	// Current highlight per slot: [0] the object's own highlight, [1..3] per extra player.
	public string[] curShader = new string[] { "Off", "Off", "Off", "Off" };
	// Glow for "a carried item can be used on this" (B: a key or combination that fits), per
	// player slot, as curShader.
	public bool[] useWithItem = new bool[4];
	public bool[] useWithItemB = new bool[4];
	public bool agentColorDirty;
	public bool mustRefreshColor;
	public bool burnt;
	public bool frozen;
	public bool mouseOver;
	// Hit flash: Flash shows one white flash; flashingRepeatedly keeps flashing (invincibility).
	public bool flashingRepeatedly;
	public float flashTimer;
	public bool flashOn;

	private void Awake()
	{
		this.gc = GameController.gameController;
		this.tr = base.transform;
		this.go = base.gameObject;
		this.sprH = base.GetComponent<tk2dSprite>();
		if (this.sprH == null)
		{
			this.sprH = base.GetComponentInChildren<tk2dSprite>(true);
		}
		this.spriteRenderer = base.GetComponent<Renderer>();
		this.agentHitbox = base.GetComponent<AgentHitbox>();
		if (this.agentHitbox == null)
		{
			this.agentHitbox = base.GetComponentInParent<AgentHitbox>();
		}
		if (this.playFieldObject == null)
		{
			this.playFieldObject = base.GetComponentInParent<PlayfieldObject>();
		}
		if (this.playFieldObject != null)
		{
			this.agent = this.playFieldObject as Agent;
			this.objectReal = this.playFieldObject as ObjectReal;
			if (this.playFieldObject.objectSprite == null)
			{
				this.playFieldObject.objectSprite = this;
			}
		}
	}

	/// <summary>
	/// Pool reuse of an agent: highlight and colour state start clean.
	/// </summary>
	public void RecycleStart()
	{
		for (int i = 0; i < this.curShader.Length; i++)
		{
			this.curShader[i] = "Off";
		}
		this.useWithItem[0] = false;
		this.useWithItem[1] = false;
		this.useWithItemB[0] = false;
		this.useWithItemB[1] = false;
		this.burnt = false;
		this.frozen = false;
		this.mouseOver = false;
		this.flashingRepeatedly = false;
		this.flashTimer = 0f;
		this.flashOn = false;
		this.agentColorDirty = true;
		this.mustRefreshColor = true;
	}

	/// <summary>
	/// Sets the highlight ("Off", "Highlight", "UseWithItem", "UseWithItemB" ...) and applies it.
	/// </summary>
	public void SetRenderer(string shaderType)
	{
		this.curShader[0] = shaderType;
		this.mustRefreshColor = true;
		this.RefreshRenderer();
	}

	/// <summary>
	/// Applies the current highlight and colour state to the sprite.
	/// </summary>
	public void RefreshRenderer()
	{
		this.mustRefreshColor = false;
		this.agentColorDirty = false;
		if (this.sprH == null)
		{
			return;
		}
		Color color = Color.white;
		if (this.burnt)
		{
			color = new Color(0.3f, 0.3f, 0.3f, 1f);
		}
		if (this.frozen)
		{
			color = new Color(0.5f, 0.8f, 1f, 1f);
		}
		switch (this.curShader[0])
		{
			case "Highlight":
				color = new Color(1f, 1f, 0.6f, 1f);
				break;
			case "UseWithItem":
				color = new Color(0.6f, 1f, 0.6f, 1f);
				break;
			case "UseWithItemB":
				color = new Color(0.6f, 0.8f, 1f, 1f);
				break;
		}
		if (this.agent != null && (this.agent.invisible || this.agent.rogueVisionInvisible))
		{
			color.a = 0.3f;
		}
		if (this.flashOn)
		{
			color = new Color(1f, 1f, 1f, 0.3f);
		}
		this.sprH.color = color;
	}

	/// <summary>
	/// One short hit flash.
	/// </summary>
	public void Flash()
	{
		this.flashOn = true;
		this.flashTimer = 0.1f;
		this.RefreshRenderer();
	}

	/// <summary>
	/// Late update: re-applies the look when something marked it dirty this frame.
	/// </summary>
	public void LateUpdateObjectSprite()
	{
		if (this.flashTimer > 0f)
		{
			this.flashTimer -= Time.deltaTime;
			if (this.flashTimer <= 0f)
			{
				this.flashOn = false;
				this.mustRefreshColor = true;
				if (this.flashingRepeatedly)
				{
					this.flashTimer = -0.1f;
				}
			}
		}
		else if (this.flashTimer < 0f)
		{
			// Pause between two flashes of a repeated flash.
			this.flashTimer += Time.deltaTime;
			if (this.flashTimer >= 0f)
			{
				this.flashTimer = 0f;
				if (this.flashingRepeatedly)
				{
					this.Flash();
				}
			}
		}
		else if (this.flashingRepeatedly)
		{
			this.Flash();
		}
		if (this.agentColorDirty || this.mustRefreshColor)
		{
			this.RefreshRenderer();
		}
	}

	/// <summary>
	/// The mouse rests on an agent or object: it is highlighted and player 1 sees its info panel.
	/// </summary>
	public void MouseOverAgent()
	{
		if (this.mouseOver || this.playFieldObject == null || this.gc.playerAgent == null)
		{
			return;
		}
		this.mouseOver = true;
		if (this.curShader[0] == "Off")
		{
			this.SetRenderer("Highlight");
		}
		Agent player = this.gc.playerAgent;
		if (this.playFieldObject != player && (this.agent != null || this.objectReal != null) && this.playFieldObject.objectInfo[player.isPlayer - 1] == null)
		{
			this.gc.spawnerMain.SpawnObjectInfo(this.playFieldObject, player);
		}
	}

	public void MouseExitAgent()
	{
		if (this.gc.playerAgent != null)
		{
			this.MouseOrTargetExit(this.gc.playerAgent);
		}
	}

	/// <summary>
	/// A click on the agent or object: it becomes the target of a follower's order waiting for
	/// one, or with a target item chosen, the item is used on it; a click on the player's own
	/// character opens the player's own menu, the emotes; otherwise it is shown the same way as
	/// hovering does.
	/// </summary>
	public void MouseDownAgent()
	{
		Agent player = this.gc.playerAgent;
		if (player != null && this.playFieldObject != null && AgentInteractions.SecondSelectTarget(player, this.playFieldObject))
		{
			return;
		}
		if (player != null && player.mainGUI != null && player.mainGUI.invInterface != null && player.mainGUI.invInterface.targetItem != null && this.playFieldObject != null)
		{
			player.mainGUI.invInterface.UseTargetItemOn(this.playFieldObject);
			return;
		}
		if (player != null && this.playFieldObject == player)
		{
			player.personalObjectButtonsType = "Emote";
			player.interactingAgent = player;
			player.ShowObjectButtons();
			return;
		}
		this.mouseOver = false;
		this.MouseOverAgent();
	}

	// An object's sprite takes the mouse itself; an agent's comes through its AgentMouseBox.
	private void OnMouseOver()
	{
		if (this.agent == null)
		{
			this.MouseOverAgent();
		}
	}

	private void OnMouseExit()
	{
		if (this.agent == null)
		{
			this.MouseExitAgent();
		}
	}

	private void OnMouseDown()
	{
		if (this.agent == null)
		{
			this.MouseDownAgent();
		}
	}

	/// <summary>
	/// The mouse (or the player's target) left: the highlight goes and that player's info panel is
	/// switched off.
	/// </summary>
	public void MouseOrTargetExit(Agent myAgent)
	{
		this.mouseOver = false;
		if (this.curShader[0] == "Highlight")
		{
			this.SetRenderer("Off");
		}
		if (myAgent != null && myAgent.isPlayer > 0 && this.playFieldObject != null)
		{
			ObjectInfo objectInfo = this.playFieldObject.objectInfo[myAgent.isPlayer - 1];
			if (objectInfo != null)
			{
				objectInfo.isActive = false;
			}
		}
	}
}
