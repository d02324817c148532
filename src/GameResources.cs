using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's art and object prefabs, looked up by name: item, object, wall, floor and body
/// sprites, the GUI, minimap and state-indicator sprite sets, and the object prefabs spawnObjectReal
/// instantiates. Created once from the start screen and kept across scene loads. Art that is
/// missing is a blank placeholder sprite, so a lookup never fails for want of a picture.
/// </summary>
public class GameResources : MonoBehaviour
{
	/// <summary>
	/// Sprites by name; a name without a sprite gives the blank placeholder.
	/// </summary>
	public class SpriteDictionary : Dictionary<string, Sprite>
	{
		public Sprite placeholder;

		public new Sprite this[string key]
		{
			get
			{
				Sprite sprite;
				if (key != null && TryGetValue(key, out sprite) && sprite != null)
				{
					return sprite;
				}
				return placeholder;
			}
			set
			{
				base[key] = value;
			}
		}
	}

	// Inspector lists the dictionaries are built from.
	public List<Sprite> itemSprites = new List<Sprite>();

	public List<Sprite> objectSprites = new List<Sprite>();

	public List<Sprite> wallSprites = new List<Sprite>();

	public List<Sprite> floorSprites = new List<Sprite>();

	public List<Sprite> bodySprites = new List<Sprite>();

	public List<GameObject> objectPrefabs = new List<GameObject>();

	// Indexed sprite sets.
	public Sprite[] gui = new Sprite[0];

	public Sprite[] minimapImages = new Sprite[0];

	public Sprite[] stateIndicators = new Sprite[0];

	public SpriteDictionary itemDic = new SpriteDictionary();

	public SpriteDictionary objectDic = new SpriteDictionary();

	public SpriteDictionary wallDic = new SpriteDictionary();

	public SpriteDictionary floorDic = new SpriteDictionary();

	public SpriteDictionary bodyDic = new SpriteDictionary();

	public Dictionary<string, GameObject> objectPrefabDic = new Dictionary<string, GameObject>();

	public Sprite placeholderSprite;

	public void RealAwake()
	{
		Object.DontDestroyOnLoad(base.gameObject);
		if (placeholderSprite == null)
		{
			placeholderSprite = Sprite.Create(new Texture2D(64, 64), new Rect(0f, 0f, 64f, 64f), new Vector2(0.5f, 0.5f), 100f);
			placeholderSprite.name = "Placeholder";
		}
		FillDic(itemDic, itemSprites);
		FillDic(objectDic, objectSprites);
		FillDic(wallDic, wallSprites);
		FillDic(floorDic, floorSprites);
		FillDic(bodyDic, bodySprites);
		for (int i = 0; i < objectPrefabs.Count; i++)
		{
			GameObject prefab = objectPrefabs[i];
			if (prefab != null)
			{
				objectPrefabDic[prefab.name] = prefab;
			}
		}
		// The game reads these sets at fixed indices (gui up to 52, minimap and state icons up to 10).
		gui = FillSet(gui, 60);
		minimapImages = FillSet(minimapImages, 20);
		stateIndicators = FillSet(stateIndicators, 20);
	}

	private void FillDic(SpriteDictionary dic, List<Sprite> sprites)
	{
		dic.placeholder = placeholderSprite;
		for (int i = 0; i < sprites.Count; i++)
		{
			Sprite sprite = sprites[i];
			if (sprite != null)
			{
				dic[sprite.name] = sprite;
			}
		}
	}

	private Sprite[] FillSet(Sprite[] set, int minLength)
	{
		Sprite[] filled = set;
		if (filled == null || filled.Length < minLength)
		{
			filled = new Sprite[minLength];
			if (set != null)
			{
				set.CopyTo(filled, 0);
			}
		}
		for (int i = 0; i < filled.Length; i++)
		{
			if (filled[i] == null)
			{
				filled[i] = placeholderSprite;
			}
		}
		return filled;
	}
}
