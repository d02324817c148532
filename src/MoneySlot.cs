using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows how much money the player has (on the buff display and in the shop menu).
/// </summary>
public class MoneySlot : MonoBehaviour
{
	public GameController gc;
	public Agent agent;
	public GameObject go;
	public Text moneyText;
	public int shownMoney = -1;

	private void Awake()
	{
		this.gc = GameController.gameController;
		this.go = base.gameObject;
	}

	/// <summary>
	/// Called when the shop menu opens: the slot belongs to the menu's player and shows the amount
	/// at once.
	/// </summary>
	public void RealStart()
	{
		if (this.gc == null)
		{
			this.gc = GameController.gameController;
		}
		this.go = base.gameObject;
		if (this.agent == null)
		{
			this.agent = this.gc.playerAgent;
		}
		this.shownMoney = -1;
		this.LateUpdateMoneySlot();
	}

	public void LateUpdateMoneySlot()
	{
		if (this.agent == null || this.agent.inventory == null || this.agent.inventory.money == null)
		{
			return;
		}
		int money = this.agent.inventory.money.invItemCount;
		if (money != this.shownMoney)
		{
			this.shownMoney = money;
			if (this.moneyText != null)
			{
				this.moneyText.text = "$" + money.ToString();
			}
		}
	}
}
