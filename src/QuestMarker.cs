using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// A marker over a quest object (a quest giver, target or item, or a big-quest object), made by
/// Quests.CreateQuestMarker. It follows its object, and lists itself in gc.questMarkerList.
/// </summary>
public class QuestMarker : MonoBehaviour
{
	public GameController gc;
	public Transform tr;
	public GameObject go;
	public Quest quest;
	public PlayfieldObject myObject;
	public NetworkInstanceId myObjectIDSaved;
	public string markerType = "";
	public string homeBaseMarkerType = "";
	public bool reallyStarted;
	public bool playerSeen;
	public SpriteRenderer mySprite;
	public QuestMarkerText questMarkerText;

	private void Awake()
	{
		this.gc = GameController.gameController;
		this.tr = base.transform;
		this.go = base.gameObject;
		if (this.mySprite == null)
		{
			Transform spriteTr = this.tr.Find("MarkerSprite");
			if (spriteTr == null)
			{
				GameObject spriteObject = new GameObject("MarkerSprite");
				spriteObject.transform.SetParent(this.tr, false);
				spriteTr = spriteObject.transform;
			}
			this.mySprite = spriteTr.GetComponent<SpriteRenderer>();
			if (this.mySprite == null)
			{
				this.mySprite = spriteTr.gameObject.AddComponent<SpriteRenderer>();
			}
		}
	}

	/// <summary>
	/// Ties the marker to its object and quest; QuestMarkerText waits for reallyStarted.
	/// </summary>
	public void SetupMarker(PlayfieldObject myObject, Quest myQuest, string myMarkerType)
	{
		this.myObject = myObject;
		this.quest = myQuest;
		this.markerType = myMarkerType;
		if (myObject != null)
		{
			this.myObjectIDSaved = myObject.objectNetID;
		}
		if (!this.gc.questMarkerList.Contains(this))
		{
			this.gc.questMarkerList.Add(this);
		}
		this.LateUpdate();
		this.reallyStarted = true;
	}

	private void LateUpdate()
	{
		if (this.myObject == null)
		{
			return;
		}
		Vector3 pos = this.myObject.transform.position;
		this.tr.position = new Vector3(pos.x, pos.y + 0.64f, Consts.zQuestMarker);
	}

	private void OnDestroy()
	{
		if (this.gc != null)
		{
			this.gc.questMarkerList.Remove(this);
		}
		// Its label goes with it.
		if (this.questMarkerText != null)
		{
			UnityEngine.Object.Destroy(this.questMarkerText.gameObject);
		}
	}
}
