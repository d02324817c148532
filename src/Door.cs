using UnityEngine;

/// <summary>
/// A door in a wall's gap. Closed, its collider blocks the way; an agent who walks into it or uses
/// it opens it. A locked door (extraVar 1, 7 or 8, the level editor's locked kinds) opens only
/// once unlocked: by an agent who carries a key, or by a hired thief who picks its lock. The
/// server lists its tile with the level's door positions, which clients clear in their walls.
/// </summary>
public class Door : ObjectReal
{
	public bool open;

	public bool locked
	{
		get
		{
			return ora.bool1;
		}
		set
		{
			ora.bool1 = value;
		}
	}

	protected override void Awake()
	{
		base.Awake();
		isDoor = true;
		noLight = true;
	}

	protected override void Start()
	{
		base.Start();
		if (gc.serverPlayer)
		{
			locked = extraVar == 1 || extraVar == 7 || extraVar == 8;
			if (!gc.tileInfo.doorPositions.Contains(tr.position))
			{
				gc.tileInfo.doorPositions.Add(tr.position);
			}
		}
	}

	/// <summary>
	/// A key opens the lock of the door it is used on (its use glows on a locked door).
	/// </summary>
	public override bool playerHasUsableItem(InvItem myItem)
	{
		return locked && myItem.isKey;
	}

	public override void Interact(Agent agent)
	{
		base.Interact(agent);
		if (locked && agent.inventory.InvItemList.Exists(item => item.isKey))
		{
			Unlock();
		}
		if (locked)
		{
			agent.SayDialogue("CantOpenDoor");
		}
		else
		{
			OpenDoor();
		}
		StopInteraction();
	}

	public override bool UseItemOnObject(InvItem item, int slotNum, string combineType, string useOnType)
	{
		if (!playerHasUsableItem(item))
		{
			return false;
		}
		Unlock();
		OpenDoor();
		StopInteraction();
		return true;
	}

	public override void ObjectCollide(PlayfieldObject collidingObject, bool isTrigger)
	{
		base.ObjectCollide(collidingObject, isTrigger);
		if (!locked && collidingObject.isAgent)
		{
			OpenDoor();
		}
	}

	/// <summary>
	/// The door swings open and no longer blocks the way (a client asks the server).
	/// </summary>
	public void OpenDoor()
	{
		if (open)
		{
			return;
		}
		open = true;
		objectCollider.enabled = false;
		if (!gc.serverPlayer)
		{
			gc.playerAgent.objectMult.ObjectAction(objectNetID, "Open");
		}
	}

	/// <summary>
	/// The lock is open: with a key, or picked by a hired thief (a client asks the server).
	/// </summary>
	public void Unlock()
	{
		locked = false;
		if (!gc.serverPlayer)
		{
			gc.playerAgent.objectMult.ObjectAction(objectNetID, "Unlock");
		}
	}

	public override void ObjectAction(string myAction, string extraString, float extraFloat, Agent causerAgent, PlayfieldObject extraObject)
	{
		base.ObjectAction(myAction, extraString, extraFloat, causerAgent, extraObject);
		if (!noMoreObjectActions)
		{
			if (myAction == "Unlock")
			{
				Unlock();
			}
			else if (myAction == "Open")
			{
				OpenDoor();
			}
		}
		noMoreObjectActions = false;
	}
}
