/*
 * Forwards mouse hover, exit and click on an agent's box collider to the agent's ObjectSprite.
 * Awake caches this transform, its parent and the collider. Start then finds the Agent on the
 * parent's parent, moves the parent to the agent's x and y at a fixed z, and may deactivate it.
 */
using UnityEngine;

public class AgentMouseBox : MonoBehaviour
{
	private void Awake()
	{
		this.tr = base.transform;
		this.parentTr = this.tr.parent;
		this.mouseBoxCollider = base.GetComponent<BoxCollider2D>();
	}

	private void Start()
	{
		this.agent = ((Component)((Component)base.transform.parent).transform.parent).GetComponent<Agent>();
		this.objectSprite = this.agent.objectSprite;
		this.parentTr.position = new Vector3(this.agent.tr.position.x, this.agent.tr.position.y, -9.5f);
		if (this.agent.name == "Playerr2" && GameController.gameController.debugMode)
		{
			this.parentTr.position = new Vector3(this.agent.tr.position.x, this.agent.tr.position.y, -10.5f);
		}
		// On console builds the whole parent is deactivated. Otherwise only an object named
		// "MouseBoxDead" is turned off.
		if (this.agent.gc.consoleVersion)
		{
			((Component)this.parentTr).gameObject.SetActive(false);
		}
		else if (base.name == "MouseBoxDead")
		{
			base.gameObject.SetActive(false);
		}
	}

	private void OnMouseEnter()
	{
	}

	private void OnMouseOver()
	{
		this.objectSprite.MouseOverAgent();
	}

	private void OnMouseExit()
	{
		this.objectSprite.MouseExitAgent();
	}

	public virtual void OnMouseDown()
	{
		this.objectSprite.MouseDownAgent();
	}

	private ObjectSprite objectSprite;

	public Transform tr;

	public Transform parentTr;

	public BoxCollider2D mouseBoxCollider;

	public Agent agent;
}
