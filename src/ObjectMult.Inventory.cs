/*
 * Keeps an agent's inventory in step across a networked game by flattening each InvItem into plain
 * arrays and scalars, sending them through [Command] methods (client to server) or [ClientRpc]
 * methods (server to clients), and rebuilding the item on the receiving side with ReCreateItem.
 * Public wrappers such as AddItem, DropItem, GiveItem and TakeItemFromPlayer do the flattening.
 * They pick the direction from gc.serverPlayer: the host broadcasts with Rpc calls, and a client
 * sends a Cmd. Receivers of Rpc calls mostly return early on the host, and often on the local
 * player too, because those sides have already changed their own inventory. Items are matched
 * across machines by itemNetID or, in the ByName variants, by name. Equip requests are gathered
 * during a frame and sent once at its end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public partial class ObjectMult : ObjectMultPlayfield
{
	/// <summary>
	/// Rebuilds an InvItem from the flattened fields that senders pack into fixed-size arrays of
	/// 10, 25 or 3 slots. Empty or null strings and zero ints are dropped, so the padding in unused
	/// slots never reaches the item. A consequence is that a real chunk or sector value of 0 is
	/// dropped too. puttingBack is accepted but not read here.
	/// </summary>
	public InvItem ReCreateItem(int itemNetID, string itemName, int itemCount, string[] contentsArray, int[] chunksArray, int[] sectorsArray, int slotNumber, bool notNew, bool puttingBack, string itemType, bool isWeapon, int tiedToItemCode, bool identifiedContents, int specificChunk, int specificSector, bool canHaveExtraAmmo)
	{
		List<string> list = new List<string>();
		List<int> list2 = new List<int>();
		List<int> list3 = new List<int>();
		for (int i = 0; i < contentsArray.Length; i++)
		{
			if (contentsArray[i] != "" && contentsArray[i] != null)
			{
				list.Add(contentsArray[i]);
			}
		}
		for (int j = 0; j < chunksArray.Length; j++)
		{
			if (chunksArray[j] != 0)
			{
				list2.Add(chunksArray[j]);
			}
		}
		for (int k = 0; k < sectorsArray.Length; k++)
		{
			if (sectorsArray[k] != 0)
			{
				list3.Add(sectorsArray[k]);
			}
		}
		InvItem invItem = new InvItem();
		invItem.itemNetID = itemNetID;
		invItem.invItemName = itemName;
		invItem.invItemCount = itemCount;
		invItem.contents = list;
		// SetupDetails runs after the name and contents are set but before the other fields are
		// copied. Fields assigned after this call are not overwritten by it.
		invItem.SetupDetails(notNew);
		invItem.canHaveExtraAmmo = canHaveExtraAmmo;
		invItem.chunks = list2;
		invItem.sectors = list3;
		invItem.slotNum = slotNumber;
		invItem.itemType = itemType;
		invItem.isWeapon = isWeapon;
		invItem.tiedToItemCode = tiedToItemCode;
		invItem.identifiedContents = identifiedContents;
		invItem.specificChunk = specificChunk;
		invItem.specificSector = specificSector;
		// Applies the ammo-capacity mod only while initCount still equals maxAmmo. Example:
		// maxAmmo 10 and itemValue 30 become 14 and 42, since (int)(10*1.4f)=14 and
		// (int)(30*1.4f)=42.
		if (invItem.contents.Contains("AmmoCapacityMod") && invItem.initCount == invItem.maxAmmo)
		{
			invItem.maxAmmo = (int)((float)invItem.maxAmmo * 1.4f);
			invItem.itemValue = (int)((float)invItem.itemValue * 1.4f);
		}
		return invItem;
	}

	/// <summary>
	/// Runs on the server. It looks up the world object by its network id and does nothing if the
	/// object is no longer found.
	/// </summary>
	[Command]
	public void CmdDestroyItemFromClient(NetworkInstanceId itemID)
	{
		GameObject gameObject = NetworkServer.FindLocalObject(itemID);
		if (gameObject != null)
		{
			gameObject.GetComponent<Item>().DestroyMe();
		}
	}

	/// <summary>
	/// Runs on remote clients only; the host returns at once. Only the first item whose name
	/// matches is changed, because of the break.
	/// </summary>
	[ClientRpc]
	public void RpcSubtractFromItemCount(string itemName, int amount)
	{
		if (gc.serverPlayer)
		{
			return;
		}
		for (int i = 0; i < agent.inventory.InvItemList.Count; i++)
		{
			InvItem invItem = agent.inventory.InvItemList[i];
			if (invItem.invItemName == itemName)
			{
				if (invItem.hasCharges)
				{
					// A charged item with exactly 1 left is zeroed directly instead of going
					// through SubtractFromItemCount.
					if (invItem.invItemCount == 1)
					{
						invItem.invItemCount = 0;
						break;
					}
					agent.inventory.SubtractFromItemCount(invItem, amount);
				}
				else
				{
					agent.inventory.SubtractFromItemCount(invItem, amount);
				}
				break;
			}
		}
	}

	/// <summary>
	/// Local version of RpcSubtractFromItemCount that matches by itemNetID instead of by name, with
	/// the same rule for a charged item holding 1.
	/// </summary>
	public void SubtractFromItemCount(int itemNetID, int amount)
	{
		for (int i = 0; i < agent.inventory.InvItemList.Count; i++)
		{
			InvItem invItem = agent.inventory.InvItemList[i];
			if (invItem.itemNetID == itemNetID)
			{
				if (invItem.hasCharges)
				{
					if (invItem.invItemCount == 1)
					{
						invItem.invItemCount = 0;
						break;
					}
					agent.inventory.SubtractFromItemCount(invItem, amount);
				}
				else
				{
					agent.inventory.SubtractFromItemCount(invItem, amount);
				}
				break;
			}
		}
	}

	/// <summary>
	/// Runs on a non-host client in multiplayer. It gives every starting item a fresh random
	/// itemNetID from 0 to 9999 and sends the names and ids to the server. The fixed arrays hold at
	/// most 25 entries; unused slots stay null and 0, and the server skips them.
	/// </summary>
	public void AddItemsPlayerStart()
	{
		if (!gc.multiplayerMode || agent.isDummy || gc.serverPlayer)
		{
			return;
		}
		string[] array = new string[25];
		int[] array2 = new int[25];
		for (int i = 0; i < agent.inventory.InvItemList.Count; i++)
		{
			array[i] = agent.inventory.InvItemList[i].invItemName;
			agent.inventory.InvItemList[i].itemNetID = Random.Range(0, 10000);
			array2[i] = agent.inventory.InvItemList[i].itemNetID;
		}
		if (agent.localPlayer)
		{
			// Only the local player's object sends the command. Other client copies still assign
			// new ids locally but do not send them.
			CallCmdAddItemsPlayerStart(array, array2);
		}
	}

	/// <summary>
	/// Server side of AddItemsPlayerStart. Each received item is written to the same index i of
	/// InvItemList, so the server's slot order matches the client's. The count is reset to
	/// initCount, and the item is flagged as a starting item.
	/// </summary>
	[Command]
	public void CmdAddItemsPlayerStart(string[] itemArray, int[] itemNetIDArray)
	{
		if (!agent.inventory.createdInventory)
		{
			agent.inventory.CreateInventory();
		}
		for (int i = 0; i < itemArray.Length; i++)
		{
			if (!(itemArray[i] == "") && itemArray[i] != null)
			{
				InvItem invItem = new InvItem();
				invItem.invItemName = itemArray[i];
				invItem.SetupDetails(false);
				invItem.invItemCount = invItem.initCount;
				invItem.itemNetID = itemNetIDArray[i];
				invItem.startingItem = true;
				agent.inventory.InvItemList[i] = invItem;
			}
		}
	}

	/// <summary>
	/// Sends the client's trait names and the four stat mods to the server for the local player.
	/// The host and dummy agents skip this.
	/// </summary>
	public void AddTraitsPlayerStart()
	{
		if (!gc.multiplayerMode || agent.isDummy || gc.serverPlayer)
		{
			return;
		}
		string[] array = new string[agent.statusEffects.TraitList.Count];
		for (int i = 0; i < agent.statusEffects.TraitList.Count; i++)
		{
			if (!agent.statusEffects.hasStatusEffect(array[i]))
			{
				array[i] = agent.statusEffects.TraitList[i].traitName;
			}
		}
		if (agent.localPlayer)
		{
			CallCmdAddTraitsPlayerStart(array, agent.strengthStatMod, agent.enduranceStatMod, agent.accuracyStatMod, agent.speedStatMod);
		}
	}

	/// <summary>
	/// Server side of AddTraitsPlayerStart. It adds every non-empty trait name, then overwrites the
	/// four stat mods with the client's values.
	/// </summary>
	[Command]
	public void CmdAddTraitsPlayerStart(string[] traitArray, int strength, int endurance, int accuracy, int speed)
	{
		for (int i = 0; i < traitArray.Length; i++)
		{
			if (!(traitArray[i] == "") && traitArray[i] != null)
			{
				agent.statusEffects.AddTrait(traitArray[i]);
			}
		}
		agent.strengthStatMod = strength;
		agent.enduranceStatMod = endurance;
		agent.accuracyStatMod = accuracy;
		agent.speedStatMod = speed;
	}

	/// <summary>
	/// Broadcasts or sends one added item. fromClientOrServer == 1 becomes the fromClient flag of
	/// the Rpc, which makes the local player's copy skip the re-add. Contents, sectors and chunks
	/// are copied into arrays of 10; the call passes contents, chunks, sectors in that order to
	/// match the receiver's parameters.
	/// </summary>
	public void AddItem(InvItem invItem, int fromClientOrServer)
	{
		if (!gc.multiplayerMode || agent.isDummy)
		{
			return;
		}
		bool flag = false;
		if (fromClientOrServer == 1)
		{
			flag = true;
		}
		string[] array = new string[10];
		int[] array2 = new int[10];
		int[] array3 = new int[10];
		int num = 0;
		foreach (string content in invItem.contents)
		{
			array[num] = content;
			num++;
		}
		num = 0;
		foreach (int sector in invItem.sectors)
		{
			array2[num] = sector;
			num++;
		}
		num = 0;
		foreach (int chunk in invItem.chunks)
		{
			array3[num] = chunk;
			num++;
		}
		if (gc.serverPlayer)
		{
			UnityEngine.Debug.Log((object)("RpcAddItem " + invItem.invItemName + " - " + invItem.itemNetID));
			CallRpcAddItem(invItem.itemNetID, invItem.invItemName, invItem.invItemCount, array, array3, array2, invItem.slotNum, true, false, invItem.itemType, invItem.isWeapon, invItem.tiedToItemCode, invItem.identifiedContents, invItem.specificChunk, invItem.specificSector, flag, invItem.canHaveExtraAmmo);
		}
		else
		{
			UnityEngine.Debug.Log((object)("CmdAddItem " + invItem.invItemName + " - " + invItem.itemNetID));
			CallCmdAddItem(invItem.itemNetID, invItem.invItemName, invItem.invItemCount, array, array3, array2, invItem.slotNum, true, false, invItem.itemType, invItem.isWeapon, invItem.tiedToItemCode, invItem.identifiedContents, invItem.specificChunk, invItem.specificSector, invItem.canHaveExtraAmmo);
		}
	}

	/// <summary>
	/// Server side of a client's AddItem. It rebuilds the item and adds it with AddItem(invItem,
	/// 1), then ties it to this agent and its inventory.
	/// </summary>
	[Command]
	public void CmdAddItem(int itemNetID, string itemName, int itemCount, string[] contentsArray, int[] chunksArray, int[] sectorsArray, int slotNumber, bool notNew, bool puttingBack, string itemType, bool isWeapon, int tiedToItemCode, bool identifiedContents, int specificChunk, int specificSector, bool canHaveExtraAmmo)
	{
		InvItem invItem = ReCreateItem(itemNetID, itemName, itemCount, contentsArray, chunksArray, sectorsArray, slotNumber, notNew, puttingBack, itemType, isWeapon, tiedToItemCode, identifiedContents, specificChunk, specificSector, canHaveExtraAmmo);
		UnityEngine.Debug.Log((object)(agent?.ToString() + " ADD ITEM " + invItem.invItemName + " (" + invItem.itemNetID + ")"));
		agent.inventory.AddItem(invItem, 1);
		invItem.agent = agent;
		invItem.database = agent.inventory;
	}

	/// <summary>
	/// Client side of the host's AddItem. The host skips it, and so does the local player when the
	/// add came from a client, because that player already holds the item. Remote copies use
	/// AddItemOrDrop(…, 2) rather than AddItem.
	/// </summary>
	[ClientRpc]
	public void RpcAddItem(int itemNetID, string itemName, int itemCount, string[] contentsArray, int[] chunksArray, int[] sectorsArray, int slotNumber, bool notNew, bool puttingBack, string itemType, bool isWeapon, int tiedToItemCode, bool identifiedContents, int specificChunk, int specificSector, bool fromClient, bool canHaveExtraAmmo)
	{
		if (!gc.serverPlayer && (!fromClient || !agent.localPlayer))
		{
			InvItem invItem = ReCreateItem(itemNetID, itemName, itemCount, contentsArray, chunksArray, sectorsArray, slotNumber, notNew, puttingBack, itemType, isWeapon, tiedToItemCode, identifiedContents, specificChunk, specificSector, canHaveExtraAmmo);
			UnityEngine.Debug.Log((object)(agent?.ToString() + " ADD ITEM " + invItem.invItemName + " (" + invItem.itemNetID + ")"));
			agent.inventory.AddItemOrDrop(invItem, 2);
			invItem.agent = agent;
			invItem.database = agent.inventory;
		}
	}

	/// <summary>
	/// Asks the server to hand this item to otherAgent. amountAfterDrop here is simply the full
	/// current count.
	/// </summary>
	public void GiveItem(InvItem invItem, Agent otherAgent)
	{
		string[] array = new string[10];
		int[] array2 = new int[10];
		int[] array3 = new int[10];
		int num = 0;
		foreach (string content in invItem.contents)
		{
			array[num] = content;
			num++;
		}
		num = 0;
		foreach (int sector in invItem.sectors)
		{
			array2[num] = sector;
			num++;
		}
		num = 0;
		foreach (int chunk in invItem.chunks)
		{
			array3[num] = chunk;
			num++;
		}
		int amountAfterDrop = invItem.invItemCount;
		UnityEngine.Debug.Log((object)("CmdGiveItem (Client): " + invItem.itemNetID + " - " + invItem.invItemName + " - " + amountAfterDrop));
		CallCmdGiveItem(amountAfterDrop, invItem.itemNetID, invItem.invItemName, invItem.invItemCount, array, array3, array2, invItem.slotNum, true, false, invItem.itemType, invItem.isWeapon, invItem.tiedToItemCode, invItem.identifiedContents, invItem.specificChunk, invItem.specificSector, otherAgent.objectNetID, invItem.canHaveExtraAmmo);
	}

	/// <summary>
	/// Runs on the server. The local agent variable is the receiver found by network id, while
	/// this.agent is the giver whose inventory performs the GiveItem. Nothing happens if the
	/// receiver no longer exists.
	/// </summary>
	[Command]
	public void CmdGiveItem(int amountAfterDrop, int itemNetID, string itemName, int itemCount, string[] contentsArray, int[] chunksArray, int[] sectorsArray, int slotNumber, bool notNew, bool puttingBack, string itemType, bool isWeapon, int tiedToItemCode, bool identifiedContents, int specificChunk, int specificSector, NetworkInstanceId otherAgentID, bool canHaveExtraAmmo)
	{
		GameObject gameObject = NetworkServer.FindLocalObject(otherAgentID);
		if (gameObject != null)
		{
			Agent agent = gameObject.GetComponent<Agent>();
			InvItem invItem = ReCreateItem(itemNetID, itemName, itemCount, contentsArray, chunksArray, sectorsArray, slotNumber, notNew, puttingBack, itemType, isWeapon, tiedToItemCode, identifiedContents, specificChunk, specificSector, canHaveExtraAmmo);
			UnityEngine.Debug.Log((object)("CmdGiveItem " + itemName));
			this.agent.inventory.GiveItem(invItem, agent);
		}
	}

	/// <summary>
	/// Moves stoleItemCount units of an item from otherAgent to this agent. The host broadcasts an
	/// Rpc, and a client sends a Cmd to the server.
	/// </summary>
	public void TakeItemFromPlayer(InvItem invItem, int stoleItemCount, Agent otherAgent)
	{
		string[] array = new string[10];
		int[] array2 = new int[10];
		int[] array3 = new int[10];
		int num = 0;
		foreach (string content in invItem.contents)
		{
			array[num] = content;
			num++;
		}
		num = 0;
		foreach (int sector in invItem.sectors)
		{
			array2[num] = sector;
			num++;
		}
		num = 0;
		foreach (int chunk in invItem.chunks)
		{
			array3[num] = chunk;
			num++;
		}
		int amountAfterDrop = invItem.invItemCount;
		if (gc.serverPlayer)
		{
			CallRpcTakeItemFromPlayer(amountAfterDrop, invItem.itemNetID, invItem.invItemName, invItem.invItemCount, array, array3, array2, invItem.slotNum, true, false, invItem.itemType, invItem.isWeapon, invItem.tiedToItemCode, invItem.identifiedContents, invItem.specificChunk, invItem.specificSector, otherAgent.objectNetID, stoleItemCount, invItem.canHaveExtraAmmo);
		}
		else
		{
			UnityEngine.Debug.Log((object)("CmdTakeItemFromPlayer: " + invItem.itemNetID + " - " + invItem.invItemName + " - " + amountAfterDrop));
			CallCmdTakeItemFromPlayer(amountAfterDrop, invItem.itemNetID, invItem.invItemName, invItem.invItemCount, array, array3, array2, invItem.slotNum, true, false, invItem.itemType, invItem.isWeapon, invItem.tiedToItemCode, invItem.identifiedContents, invItem.specificChunk, invItem.specificSector, otherAgent.objectNetID, stoleItemCount, invItem.canHaveExtraAmmo);
		}
	}

	/// <summary>
	/// Runs on the server. The local agent is the victim, who receives the item with count
	/// stoleItemCount and shows the pickup text. this.agent then has the full sent itemCount
	/// subtracted from the first item it finds by name.
	/// </summary>
	[Command]
	public void CmdTakeItemFromPlayer(int amountAfterDrop, int itemNetID, string itemName, int itemCount, string[] contentsArray, int[] chunksArray, int[] sectorsArray, int slotNumber, bool notNew, bool puttingBack, string itemType, bool isWeapon, int tiedToItemCode, bool identifiedContents, int specificChunk, int specificSector, NetworkInstanceId otherAgentID, int stoleItemCount, bool canHaveExtraAmmo)
	{
		GameObject gameObject = NetworkServer.FindLocalObject(otherAgentID);
		if (gameObject != null)
		{
			Agent agent = gameObject.GetComponent<Agent>();
			InvItem invItem = ReCreateItem(itemNetID, itemName, itemCount, contentsArray, chunksArray, sectorsArray, slotNumber, notNew, puttingBack, itemType, isWeapon, tiedToItemCode, identifiedContents, specificChunk, specificSector, canHaveExtraAmmo);
			invItem.invItemCount = stoleItemCount;
			invItem.ShowPickingUpText(agent);
			agent.inventory.AddItem(invItem);
			this.agent.inventory.SubtractFromItemCount(this.agent.inventory.FindItem(itemName), itemCount);
			// Only non-player agents (isPlayer == 0) react. They are marked as being stolen from,
			// and they turn Hateful, with 5 hate added, unless they already are.
			if (agent.isPlayer == 0)
			{
				agent.SetStealingFromAgent(this.agent);
				if (agent.relationships.GetRel(this.agent) != "Hateful")
				{
					agent.relationships.SetRel(this.agent, "Hateful");
					agent.relationships.AddRelHate(this.agent, 5);
				}
			}
		}
	}

	/// <summary>
	/// Server side of a failed theft. The target gets the same stealing mark and Hateful reaction
	/// as after a successful one, but no item moves.
	/// </summary>
	[Command]
	public void CmdTakeItemFromPlayerFail(NetworkInstanceId otherAgentID)
	{
		GameObject gameObject = NetworkServer.FindLocalObject(otherAgentID);
		if (gameObject != null)
		{
			Agent agent = gameObject.GetComponent<Agent>();
			agent.SetStealingFromAgent(this.agent);
			if (agent.relationships.GetRel(this.agent) != "Hateful")
			{
				agent.relationships.SetRel(this.agent, "Hateful");
				agent.relationships.AddRelHate(this.agent, 5);
			}
		}
	}

	/// <summary>
	/// Remote clients repeat the whole transfer on their copies. The host has already done it, so
	/// on the host only the victim's pickup text is shown.
	/// </summary>
	[ClientRpc]
	public void RpcTakeItemFromPlayer(int amountAfterDrop, int itemNetID, string itemName, int itemCount, string[] contentsArray, int[] chunksArray, int[] sectorsArray, int slotNumber, bool notNew, bool puttingBack, string itemType, bool isWeapon, int tiedToItemCode, bool identifiedContents, int specificChunk, int specificSector, NetworkInstanceId otherAgentID, int stoleItemCount, bool canHaveExtraAmmo)
	{
		if (!gc.serverPlayer)
		{
			GameObject gameObject = ClientScene.FindLocalObject(otherAgentID);
			if (gameObject != null)
			{
				Agent agent = gameObject.GetComponent<Agent>();
				InvItem invItem = ReCreateItem(itemNetID, itemName, itemCount, contentsArray, chunksArray, sectorsArray, slotNumber, notNew, puttingBack, itemType, isWeapon, tiedToItemCode, identifiedContents, specificChunk, specificSector, canHaveExtraAmmo);
				invItem.invItemCount = stoleItemCount;
				invItem.ShowPickingUpText(agent);
				agent.inventory.AddItem(invItem);
				this.agent.inventory.SubtractFromItemCount(this.agent.inventory.FindItem(itemName), itemCount);
				if (agent.isPlayer == 0)
				{
					agent.SetStealingFromAgent(this.agent);
					if (agent.relationships.GetRel(this.agent) != "Hateful")
					{
						agent.relationships.SetRel(this.agent, "Hateful");
						agent.relationships.AddRelHate(this.agent, 5);
					}
				}
			}
			return;
		}
		GameObject gameObject2 = NetworkServer.FindLocalObject(otherAgentID);
		if (gameObject2 != null)
		{
			Agent agent2 = gameObject2.GetComponent<Agent>();
			InvItem invItem2 = ReCreateItem(itemNetID, itemName, itemCount, contentsArray, chunksArray, sectorsArray, slotNumber, notNew, puttingBack, itemType, isWeapon, tiedToItemCode, identifiedContents, specificChunk, specificSector, canHaveExtraAmmo);
			invItem2.invItemCount = stoleItemCount;
			invItem2.ShowPickingUpText(agent2);
		}
	}

	/// <summary>
	/// Asks the server to drop amountToDrop units of the item. Example: count 5 and amountToDrop 2
	/// send amountAfterDrop 3. An amountToDrop of 0 means drop the whole stack.
	/// </summary>
	public void DropItem(InvItem invItem, int amountToDrop, bool actionsAfterDrop, Vector2 teleportingItemLocation)
	{
		string[] array = new string[10];
		int[] array2 = new int[10];
		int[] array3 = new int[10];
		int num = 0;
		foreach (string content in invItem.contents)
		{
			array[num] = content;
			num++;
		}
		num = 0;
		foreach (int sector in invItem.sectors)
		{
			array2[num] = sector;
			num++;
		}
		num = 0;
		foreach (int chunk in invItem.chunks)
		{
			array3[num] = chunk;
			num++;
		}
		int amountAfterDrop = invItem.invItemCount - amountToDrop;
		UnityEngine.Debug.Log((object)("CmdDropItem (Client): " + invItem.itemNetID + " - " + invItem.invItemName + " - " + amountToDrop + " - " + amountAfterDrop));
		CallCmdDropItem(amountToDrop, amountAfterDrop, actionsAfterDrop, invItem.itemNetID, invItem.invItemName, invItem.invItemCount, array, array3, array2, invItem.slotNum, true, false, invItem.itemType, invItem.isWeapon, invItem.tiedToItemCode, invItem.identifiedContents, invItem.specificChunk, invItem.specificSector, teleportingItemLocation, invItem.canHaveExtraAmmo);
	}

	/// <summary>
	/// Server side of DropItem. The inventory entry is destroyed when the whole stack goes, meaning
	/// amountToDrop is 0, or when nothing is left, meaning amountAfterDrop is 0 or less. In either
	/// case the rebuilt copy is used to spawn the world item. Example: count 3 and drop 3 gives
	/// amountAfterDrop 0, so the entry is destroyed before DropItemAmount runs.
	/// </summary>
	[Command]
	public void CmdDropItem(int amountToDrop, int amountAfterDrop, bool actionsAfterDrop, int itemNetID, string itemName, int itemCount, string[] contentsArray, int[] chunksArray, int[] sectorsArray, int slotNumber, bool notNew, bool puttingBack, string itemType, bool isWeapon, int tiedToItemCode, bool identifiedContents, int specificChunk, int specificSector, Vector2 teleportingItemLocation, bool canHaveExtraAmmo)
	{
		InvItem invItem = ReCreateItem(itemNetID, itemName, itemCount, contentsArray, chunksArray, sectorsArray, slotNumber, notNew, puttingBack, itemType, isWeapon, tiedToItemCode, identifiedContents, specificChunk, specificSector, canHaveExtraAmmo);
		Item item = null;
		UnityEngine.Debug.Log((object)"CmdDropItem");
		if (amountToDrop == 0)
		{
			DestroyItem(itemNetID);
			item = agent.inventory.DropItem(invItem, actionsAfterDrop, teleportingItemLocation);
			UnityEngine.Debug.Log((object)("Item: " + itemNetID + " - " + item.itemName));
		}
		else
		{
			if (amountAfterDrop <= 0)
			{
				DestroyItem(itemNetID);
			}
			item = agent.inventory.DropItemAmount(invItem, amountToDrop, actionsAfterDrop, teleportingItemLocation);
			UnityEngine.Debug.Log((object)("Item: " + itemNetID + " - " + item.itemName + " - " + amountToDrop));
		}
	}

	/// <summary>
	/// Asks the server to spill the whole item at this agent's feet. Contents, chunks and sectors
	/// go in arrays of 10, as in AddItem.
	/// </summary>
	public void SpillItem(InvItem invItem)
	{
		string[] array = new string[10];
		int[] array2 = new int[10];
		int[] array3 = new int[10];
		int num = 0;
		foreach (string content in invItem.contents)
		{
			array[num] = content;
			num++;
		}
		num = 0;
		foreach (int sector in invItem.sectors)
		{
			array2[num] = sector;
			num++;
		}
		num = 0;
		foreach (int chunk in invItem.chunks)
		{
			array3[num] = chunk;
			num++;
		}
		UnityEngine.Debug.Log((object)("CmdDropItem (Client): " + invItem.itemNetID + " - " + invItem.invItemName));
		CallCmdSpillItem(invItem.itemNetID, invItem.invItemName, invItem.invItemCount, array, array3, array2, invItem.slotNum, true, false, invItem.itemType, invItem.isWeapon, invItem.tiedToItemCode, invItem.identifiedContents, invItem.specificChunk, invItem.specificSector, invItem.canHaveExtraAmmo);
	}

	/// <summary>
	/// Packs up to 25 items into parallel arrays, one slot per item, for a single spill command.
	/// Only the first three contents are sent, split into three string arrays. Sectors and chunks
	/// share flat 250-slot arrays with 10 slots per item, starting at i*10. Example: item 2's third
	/// chunk lands at index 22.
	/// </summary>
	public void SpillMultipleItems(List<InvItem> invItemList)
	{
		int[] array = new int[25];
		string[] array2 = new string[25];
		int[] array3 = new int[25];
		int[] array4 = new int[25];
		string[] array5 = new string[25];
		bool[] array6 = new bool[25];
		int[] array7 = new int[25];
		bool[] array8 = new bool[25];
		int[] array9 = new int[25];
		int[] array10 = new int[25];
		bool[] array11 = new bool[25];
		string[] array12 = new string[25];
		string[] array13 = new string[25];
		string[] array14 = new string[25];
		int[] array15 = new int[250];
		int[] array16 = new int[250];
		for (int i = 0; i < invItemList.Count; i++)
		{
			int num = 0;
			num = 0;
			foreach (int sector in invItemList[i].sectors)
			{
				array15[i * 10 + num] = sector;
				num++;
			}
			num = 0;
			foreach (int chunk in invItemList[i].chunks)
			{
				array16[i * 10 + num] = chunk;
				num++;
			}
			if (invItemList[i].contents.Count > 0)
			{
				array12[i] = invItemList[i].contents[0];
			}
			if (invItemList[i].contents.Count > 1)
			{
				array13[i] = invItemList[i].contents[1];
			}
			if (invItemList[i].contents.Count > 2)
			{
				array14[i] = invItemList[i].contents[2];
			}
			array[i] = invItemList[i].itemNetID;
			array2[i] = invItemList[i].invItemName;
			array3[i] = invItemList[i].invItemCount;
			array4[i] = invItemList[i].slotNum;
			array5[i] = invItemList[i].itemType;
			array6[i] = invItemList[i].isWeapon;
			array7[i] = invItemList[i].tiedToItemCode;
			array8[i] = invItemList[i].identifiedContents;
			array9[i] = invItemList[i].specificChunk;
			array10[i] = invItemList[i].specificSector;
			array11[i] = invItemList[i].canHaveExtraAmmo;
		}
		CallCmdSpillMultipleItems(array, array2, array3, array12, array13, array14, array16, array15, array4, true, false, array5, array6, array7, array8, array9, array10, array11);
	}

	/// <summary>
	/// Server side of SpillItem. The inventory entry is removed by net id first, and then the world
	/// item is spawned.
	/// </summary>
	[Command]
	public void CmdSpillItem(int itemNetID, string itemName, int itemCount, string[] contentsArray, int[] chunksArray, int[] sectorsArray, int slotNumber, bool notNew, bool puttingBack, string itemType, bool isWeapon, int tiedToItemCode, bool identifiedContents, int specificChunk, int specificSector, bool canHaveExtraAmmo)
	{
		InvItem invItem = ReCreateItem(itemNetID, itemName, itemCount, contentsArray, chunksArray, sectorsArray, slotNumber, notNew, puttingBack, itemType, isWeapon, tiedToItemCode, identifiedContents, specificChunk, specificSector, canHaveExtraAmmo);
		UnityEngine.Debug.Log((object)("CmdSpillItem " + itemName));
		DestroyItem(itemNetID);
		Vector2 vector = agent.tr.position;
		// An agent that fell into a hole spills near its last land position rather than over the
		// hole.
		if (agent.FellInHole())
		{
			vector = gc.tileInfo.FindLocationNearLocation(agent.mostRecentLandPos2);
		}
		// Items with no name, or that CantDrop reports as undroppable, are removed from the
		// inventory but not spawned.
		if (invItem.invItemName != "" && invItem.invItemName != null && !invItem.CantDrop(agent))
		{
			Item item = gc.spawnerMain.SpillItem(vector, invItem);
			item.SetCantPickUp(false);
			item.source = agent;
		}
	}

	/// <summary>
	/// Server side of SpillMultipleItems. It loops over all received slots and rebuilds each item
	/// from its own three content strings. Slots past the real list carry null names, so nothing is
	/// spawned for them.
	/// </summary>
	[Command]
	public void CmdSpillMultipleItems(int[] itemNetID, string[] itemName, int[] itemCount, string[] contentsArray, string[] contentsArray2, string[] contentsArray3, int[] chunksArray, int[] sectorsArray, int[] slotNumber, bool notNew, bool puttingBack, string[] itemType, bool[] isWeapon, int[] tiedToItemCode, bool[] identifiedContents, int[] specificChunk, int[] specificSector, bool[] canHaveExtraAmmo)
	{
		for (int i = 0; i < itemNetID.Length; i++)
		{
			string[] array = new string[3];
			array[0] = contentsArray[i];
			array[1] = contentsArray2[i];
			array[2] = contentsArray3[i];
			InvItem invItem = ReCreateItem(i, itemNetID[i], itemName[i], itemCount[i], array, chunksArray, sectorsArray, slotNumber[i], notNew, puttingBack, itemType[i], isWeapon[i], tiedToItemCode[i], identifiedContents[i], specificChunk[i], specificSector[i], canHaveExtraAmmo[i]);
			DestroyItem(itemNetID[i]);
			Vector2 vector = agent.tr.position;
			if (agent.FellInHole())
			{
				vector = gc.tileInfo.FindLocationNearLocation(agent.mostRecentLandPos2);
			}
			if (invItem.invItemName != "" && invItem.invItemName != null && !invItem.CantDrop(agent))
			{
				Item item = gc.spawnerMain.SpillItem(vector, invItem);
				item.SetCantPickUp(false);
				item.source = agent;
				// Items spilled together are marked dontStealFromGround.
				item.dontStealFromGround = true;
			}
		}
	}

	/// <summary>
	/// Removes an item by net id on the other side of the connection. The host broadcasts it, and
	/// only the local player's client sends it to the server. Outside multiplayer this does
	/// nothing.
	/// </summary>
	public void DestroyInvItem(InvItem myItem)
	{
		if (gc.multiplayerMode)
		{
			if (gc.serverPlayer)
			{
				CallRpcDestroyInvItem(myItem.itemNetID);
			}
			else if (agent.localPlayer)
			{
				CallCmdDestroyInvItem(myItem.itemNetID);
			}
		}
	}

	/// <summary>
	/// Destroys the first inventory item whose itemNetID matches. It returns quietly if there is no
	/// inventory or list, or if no id matches.
	/// </summary>
	public void DestroyItem(int itemNetID)
	{
		if (!(agent.inventory != null) || agent.inventory.InvItemList == null)
		{
			return;
		}
		for (int i = 0; i < agent.inventory.InvItemList.Count; i++)
		{
			if (agent.inventory.InvItemList[i].itemNetID == itemNetID)
			{
				agent.inventory.DestroyItem(agent.inventory.InvItemList[i]);
				break;
			}
		}
	}

	[Command]
	public void CmdDestroyInvItem(int itemNetID)
	{
		DestroyItem(itemNetID);
	}

	/// <summary>
	/// Remote clients only: the host and the local player already removed the item themselves.
	/// </summary>
	[ClientRpc]
	public void RpcDestroyInvItem(int itemNetID)
	{
		if (!gc.serverPlayer && !agent.localPlayer)
		{
			DestroyItem(itemNetID);
		}
	}

	/// <summary>
	/// Same routing as DestroyInvItem, but the match is by name, for items whose net id is not
	/// relied on.
	/// </summary>
	public void DestroyInvItemByName(InvItem myItem)
	{
		if (gc.multiplayerMode)
		{
			if (gc.serverPlayer)
			{
				CallRpcDestroyInvItemByName(myItem.invItemName);
			}
			else if (agent.localPlayer)
			{
				CallCmdDestroyInvItemByName(myItem.invItemName);
			}
		}
	}

	/// <summary>
	/// The flag makes sure only the first item with that name is destroyed, even if the list holds
	/// several.
	/// </summary>
	[Command]
	public void CmdDestroyInvItemByName(string invItemName)
	{
		bool flag = false;
		for (int i = 0; i < agent.inventory.InvItemList.Count; i++)
		{
			InvItem invItem = agent.inventory.InvItemList[i];
			if (invItem.invItemName == invItemName && !flag)
			{
				flag = true;
				agent.inventory.DestroyItem(invItem);
			}
		}
	}

	/// <summary>
	/// The host skips this, but unlike RpcDestroyInvItem the local player does not, so it also
	/// removes its first item with that name.
	/// </summary>
	[ClientRpc]
	public void RpcDestroyInvItemByName(string invItemName)
	{
		if (gc.serverPlayer)
		{
			return;
		}
		bool flag = false;
		for (int i = 0; i < agent.inventory.InvItemList.Count; i++)
		{
			InvItem invItem = agent.inventory.InvItemList[i];
			if (invItem.invItemName == invItemName && !flag)
			{
				flag = true;
				agent.inventory.DestroyItem(invItem);
			}
		}
	}

	/// <summary>
	/// Gathers equip requests until the end of the frame, keeping one pending item each for weapon,
	/// body armor and head armor. The coroutine starts only when all three are empty, that is, on
	/// the first request of a frame. Later requests in the same frame replace the pending item of
	/// their kind, and the last sfx value wins. Sound is forced off until gc.loadComplete.
	/// </summary>
	public void EquipItem(InvItem invItem, bool sfx)
	{
		if (gc.multiplayerMode)
		{
			equipSfx = sfx;
			if (!gc.loadComplete)
			{
				equipSfx = false;
			}
			if (endOfFrameWeapon == null && endOfFrameArmor == null && endOfFrameArmorHead == null)
			{
				StartCoroutine(EquipItemB());
			}
			if (invItem.isWeapon)
			{
				endOfFrameWeapon = invItem;
			}
			else if (invItem.isArmor)
			{
				endOfFrameArmor = invItem;
			}
			else if (invItem.isArmorHead)
			{
				endOfFrameArmorHead = invItem;
			}
		}
	}

	/// <summary>
	/// At the end of the frame this sends the last item of each kind in a fixed order: weapon,
	/// armor, then head armor. It then clears all three, which lets the next EquipItem start a new
	/// coroutine.
	/// </summary>
	private IEnumerator EquipItemB()
	{
		yield return new WaitForEndOfFrame();
		if (endOfFrameWeapon != null)
		{
			EquipItemC(endOfFrameWeapon);
		}
		if (endOfFrameArmor != null)
		{
			EquipItemC(endOfFrameArmor);
		}
		if (endOfFrameArmorHead != null)
		{
			EquipItemC(endOfFrameArmorHead);
		}
		endOfFrameWeapon = null;
		endOfFrameArmor = null;
		endOfFrameArmorHead = null;
	}

	/// <summary>
	/// Sends one equip by name, ignoring TossItem. An item with no contents uses the plain equip
	/// call. Otherwise up to 10 contents are copied into an array, and the call that carries them
	/// is used.
	/// </summary>
	public void EquipItemC(InvItem invItem)
	{
		if (!(invItem.invItemName == "TossItem"))
		{
			if (invItem.contents.Count == 0)
			{
				if (gc.serverPlayer)
				{
					// On the host, another player's equip is broadcast only after loading is
					// complete, but the local player's equip always is.
					if (agent.localPlayer || gc.loadComplete)
					{
						CallRpcEquipItem(invItem.invItemName, equipSfx);
					}
				}
				else if (agent.localPlayer)
				{
					CallCmdEquipItem(invItem.invItemName, equipSfx);
				}
				return;
			}
			string[] array = new string[10];
			int num = 0;
			foreach (string content in invItem.contents)
			{
				array[num] = content;
				num++;
			}
			if (gc.serverPlayer)
			{
				CallRpcEquipItemWithContent(invItem.invItemName, array, equipSfx);
			}
			else if (agent.localPlayer)
			{
				UnityEngine.Debug.Log((object)("CmdEquipItemWithContents " + invItem.invItemName + " - " + agent));
				CallCmdEquipItemWithContent(invItem.invItemName, array, equipSfx);
			}
		}
	}
}
