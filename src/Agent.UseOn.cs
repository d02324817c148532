using UnityEngine;

public partial class Agent : PlayfieldObject
{
	/// <summary>
	/// An item used on this agent: a gadget the player aimed at it, or the item picked in the
	/// inventory one of its buttons opened. AgentInteractions decides what it does.
	/// </summary>
	public override bool UseItemOnObject(InvItem item, int slotNum, string combineType, string useOnType)
	{
		Agent user = item.agent != null ? item.agent : this.interactingAgent;
		if (user == null || user == this || combineType != "Combine")
		{
			return false;
		}
		return this.agentInteractions.UseItemOnAgent(this, user, item, useOnType);
	}

	/// <summary>
	/// A gadget use a client sent to the server (AgentInteractions' Use* forward their name when
	/// not on the server), run here with the client's agent as the user; "UseAmmoStealer2" comes
	/// back to the user's own machine with the stolen share.
	/// </summary>
	public override void ObjectAction(string myAction, string extraString, float extraFloat, Agent causerAgent, PlayfieldObject extraObject)
	{
		base.ObjectAction(myAction, extraString, extraFloat, causerAgent, extraObject);
		if (causerAgent == null)
		{
			return;
		}
		if (myAction == "UseAmmoStealer2")
		{
			if (causerAgent.localPlayer)
			{
				this.agentInteractions.UseAmmoStealer2(causerAgent, this, extraFloat != -999f ? extraFloat : 1f);
			}
			return;
		}
		if (!this.gc.serverPlayer)
		{
			return;
		}
		switch (myAction)
		{
			case "UseHypnotizer":
				this.agentInteractions.UseHypnotizer(this, causerAgent);
				break;
			case "UseHypnotizer2":
				this.agentInteractions.UseHypnotizer2(this, causerAgent);
				break;
			case "UseHaterator":
				this.agentInteractions.UseHaterator(this, causerAgent);
				break;
			case "UseBodySwapper":
				this.agentInteractions.UseBodySwapper(this, causerAgent);
				break;
			case "UseWalkieTalkie":
				this.agentInteractions.UseWalkieTalkie(this, causerAgent);
				break;
			case "UseAmmoStealer":
				this.agentInteractions.UseAmmoStealer(this, causerAgent);
				break;
		}
	}

	/// <summary>
	/// The kinds that sell things get their shop: hasSpecialInvDatabase is set and the shop's
	/// inventory (specialInvDatabase, a part of the prefab) is stocked. Shopkeepers, bartenders,
	/// drug dealers and thieves always sell; a clerk sells in a movie theatre, and soldiers,
	/// gorillas and upper crusters in a mall they keep.
	/// </summary>
	public void SetupSpecialInvDatabase()
	{
		bool sells = false;
		switch (this.agentName)
		{
			case "Shopkeeper":
			case "Bartender":
			case "DrugDealer":
			case "Thief":
				sells = true;
				break;
			case "Clerk":
				sells = this.startingChunkRealDescription == "MovieTheater";
				break;
			case "Soldier":
			case "Gorilla":
			case "UpperCruster":
				sells = this.startingChunkRealDescription == "Mall" && this.ownerID != 0;
				break;
		}
		this.hasSpecialInvDatabase = sells && this.specialInvDatabase != null && this.isPlayer == 0;
		if (this.hasSpecialInvDatabase)
		{
			this.specialInvDatabase.agent = this;
			this.specialInvDatabase.FillSpecialInv();
		}
	}
}
