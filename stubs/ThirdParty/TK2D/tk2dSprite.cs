// Stand-in for 2D Toolkit's sprites (tk2dBaseSprite, tk2dSprite, tk2dSpriteCollectionData, tk2dSpriteDefinition):
// a sprite is a collection plus the id of one of its named definitions; nothing is drawn.
using UnityEngine;

public partial class tk2dSpriteDefinition
{
	public string name;
}

public partial class tk2dSpriteCollectionData : MonoBehaviour
{
	public tk2dSpriteDefinition[] spriteDefinitions = new tk2dSpriteDefinition[0];

	// Id of the definition with that name. A name not in the collection gives 0 (the first sprite's id);
	// callers such as LevelEditor.Update.cs:154 read 0 as "no such sprite". Unknown names are not added.
	public int GetSpriteIdByName(string name)
	{
		if (name == null || spriteDefinitions == null)
		{
			return 0;
		}
		for (int i = 0; i < spriteDefinitions.Length; i++)
		{
			if (spriteDefinitions[i] != null && spriteDefinitions[i].name == name)
			{
				return i;
			}
		}
		return 0;
	}
}

public partial class tk2dBaseSprite : MonoBehaviour
{
	tk2dSpriteCollectionData collection;

	int _spriteId;

	public Color color = Color.white;

	public Vector3 scale = Vector3.one;

	public tk2dSpriteCollectionData Collection
	{
		get { return collection; }
		set { collection = value; }
	}

	public int spriteId
	{
		get { return _spriteId; }
		set { _spriteId = value; }
	}

	// The definition shown now, or null when the collection has no sprite with that id.
	public tk2dSpriteDefinition CurrentSprite
	{
		get
		{
			if (collection == null || collection.spriteDefinitions == null || _spriteId < 0 || _spriteId >= collection.spriteDefinitions.Length)
			{
				return null;
			}
			return collection.spriteDefinitions[_spriteId];
		}
	}

	public int GetSpriteIdByName(string name)
	{
		return collection != null ? collection.GetSpriteIdByName(name) : 0;
	}

	public void SetSprite(int newSpriteId)
	{
		_spriteId = newSpriteId;
	}

	public void SetSprite(string spriteName)
	{
		_spriteId = GetSpriteIdByName(spriteName);
	}

	public void SetSprite(tk2dSpriteCollectionData newCollection, int newSpriteId)
	{
		collection = newCollection;
		_spriteId = newSpriteId;
	}

	public void SetSprite(tk2dSpriteCollectionData newCollection, string spriteName)
	{
		collection = newCollection;
		_spriteId = GetSpriteIdByName(spriteName);
	}
}

public partial class tk2dSprite : tk2dBaseSprite
{
}
