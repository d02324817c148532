using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Steamworks;

/// <summary>
/// Lets BinaryFormatter build only the types that saved chunks, levels, chunk packs, campaigns and
/// characters hold, so a file made by another player (a download, a Workshop item) can make no
/// other object.
/// </summary>
public class SavedDataBinder : SerializationBinder
{
	private static readonly Type[] savedTypes = new Type[]
	{
		typeof(ChunkData), typeof(LevelData), typeof(CampaignData), typeof(ChunkPackData), typeof(SaveCharacterData),
		typeof(SpawnerBasic), typeof(LevelEditorTileChunk), typeof(PublishedFileId_t), typeof(List<string>),
		typeof(List<ChunkData>), typeof(List<LevelData>), typeof(List<ChunkPackData>), typeof(List<SaveCharacterData>),
		typeof(List<SpawnerBasic>), typeof(List<LevelEditorTileChunk>)
	};

	public override Type BindToType(string assemblyName, string typeName)
	{
		Type type = Type.GetType(typeName + ", " + assemblyName, false);
		if (type == null || Array.IndexOf(savedTypes, type) < 0)
		{
			throw new SerializationException("Not a saved data type: " + typeName);
		}
		return type;
	}
}
