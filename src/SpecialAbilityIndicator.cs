/*
 * Shows a popup icon above a playfield object to mark which special ability applies to it. Awake
 * loads the ability sprites from the shared item dictionary into static fields and starts hidden.
 * ShowIndicator picks the sprite and tint, remembers the target and plays the popup animation, and
 * Revert hides the icon and forgets the target. While the icon is shown, LateUpdate keeps it above
 * the target.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpecialAbilityIndicator : MonoBehaviour
{
	private GameController gc;

	private GameResources gr;

	public PlayfieldObject playfieldObject;

	public tk2dSprite spr;

	public SpriteRenderer spriteRenderer;

	public MeshRenderer meshRenderer;

	public Image image;

	public Transform tr;

	public Canvas canvas;

	public Animator animator;

	/// <summary>
	/// Static, so each instance's Awake reassigns the same sprites for all indicators.
	/// </summary>
	public static Sprite chloroformSpr;

	public static Sprite arrestSpr;

	public static Sprite biteSpr;

	public static Sprite cannibalizeSpr;

	public static Sprite tossSpr;

	public static Sprite possessSpr;

	public static Sprite stealSpr;

	public static Sprite enslaveSpr;

	public static Sprite waterCannonSpr;

	public static Sprite mechTransformSpr;

	private void Awake()
	{
		gc = GameController.gameController;
		gr = gc.gameResources;
		chloroformSpr = gr.itemDic["ChloroformHankie"];
		arrestSpr = gr.itemDic["Handcuffs"];
		biteSpr = gr.itemDic["Bite"];
		cannibalizeSpr = gr.itemDic["Cannibalize"];
		tossSpr = gr.itemDic["Toss"];
		possessSpr = gr.itemDic["Possess"];
		stealSpr = gr.itemDic["StealingGlove"];
		enslaveSpr = gr.itemDic["Enslave"];
		waterCannonSpr = gr.itemDic["WaterCannon"];
		mechTransformSpr = gr.itemDic["MechTransformIndicator"];
		animator = GetComponent<Animator>();
		tr = base.transform;
		image = base.transform.GetChild(0).GetComponent<Image>();
		image.enabled = false;
		animator.enabled = false;
	}

	public void ShowIndicator(PlayfieldObject myObject, string specialAbilityType)
	{
		ShowIndicator(myObject, specialAbilityType, "");
	}

	public void ShowIndicator(PlayfieldObject myObject, string specialAbilityType, string extraInfo)
	{
		// Redraws only when the target changes or the icon is hidden, so repeated calls for the
		// same shown target don't restart the popup animation. An unmatched ability type keeps the
		// previous sprite.
		if (!(playfieldObject == myObject) || !image.enabled)
		{
			switch (specialAbilityType)
			{
			case "Chloroform":
				image.sprite = chloroformSpr;
				break;
			case "Handcuffs":
				image.sprite = arrestSpr;
				break;
			case "Bite":
				image.sprite = biteSpr;
				break;
			case "Cannibalize":
				image.sprite = cannibalizeSpr;
				break;
			case "Toss":
				image.sprite = tossSpr;
				break;
			case "Possess":
				image.sprite = possessSpr;
				break;
			case "Steal":
				image.sprite = stealSpr;
				break;
			case "Enslave":
				image.sprite = enslaveSpr;
				break;
			case "WaterCannon":
				image.sprite = waterCannonSpr;
				break;
			case "MechTransform":
				image.sprite = mechTransformSpr;
				break;
			}
			switch (extraInfo)
			{
			case "Innocent":
				// Innocent tints the icon light red (255, 128, 128); any other value resets it to
				// white.
				image.color = new Color32(byte.MaxValue, 128, 128, byte.MaxValue);
				break;
			case "Guilty":
				image.color = Color.white;
				break;
			default:
				image.color = Color.white;
				break;
			}
			image.enabled = true;
			playfieldObject = myObject;
			animator.enabled = true;
			animator.Play("SpecialAbilityPopup", 0, 0f);
		}
	}

	public void Revert()
	{
		image.enabled = false;
		animator.enabled = false;
		playfieldObject = null;
	}

	private void LateUpdate()
	{
		// Relies on ShowIndicator having set playfieldObject at the same time it enabled the
		// image. Agents get an offset of 0.8 scaled by their sprite's x scale, so a scale of 1.5
		// puts the icon 1.2 above; other objects sit a fixed 0.64 above.
		if (image.enabled)
		{
			if (playfieldObject.playfieldObjectType == "Agent")
			{
				Agent obj = (Agent)playfieldObject;
				tr.position = new Vector3(playfieldObject.tr.position.x, playfieldObject.tr.position.y + 0.8f * obj.agentSpriteTransform.localScale.x, playfieldObject.tr.position.z);
			}
			else
			{
				tr.position = new Vector3(playfieldObject.tr.position.x, playfieldObject.tr.position.y + 0.64f, playfieldObject.tr.position.z);
			}
		}
	}
}
