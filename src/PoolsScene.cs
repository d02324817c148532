using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// The object pools for agents and world objects: pre-made agents and objects are handed out by
/// SpawnAgent / SpawnObjectReal and taken back (recycled) when a level is torn down. The level
/// build waits for poolLoaded.
/// </summary>
public class PoolsScene : MonoBehaviour
{
	public GameController gc;

	public bool poolLoaded;

	// Walls are built without their light obstacles ("no light" walls) when lighting is not Full.
	public bool NLWalls;

	// Asset id pooled agents are spawned on the network with.
	public NetworkHash128 agentAssetId;

	public int agentPoolSize = 40;

	// Everything handed out and not yet taken back.
	public List<Agent> spawnedAgents = new List<Agent>();

	public List<ObjectReal> spawnedObjectReals = new List<ObjectReal>();

	private void Awake()
	{
		gc = GameController.gameController;
		if (gc != null)
		{
			gc.poolsScene = this;
		}
	}

	private void Start()
	{
		StartCoroutine(CreatePools());
	}

	private IEnumerator CreatePools()
	{
		while (gc.spawnerMain == null)
		{
			yield return null;
		}
		GameObject agentPrefab = gc.spawnerMain.agentPrefab;
		if (gc.agentPools && agentPrefab != null)
		{
			agentPrefab.CreatePool(agentPoolSize);
			NetworkIdentity identity = agentPrefab.GetComponent<NetworkIdentity>();
			if (identity != null)
			{
				agentAssetId = identity.assetId;
			}
		}
		poolLoaded = true;
	}

	// Objects handed out before: when one comes out of the pool again, its Awake does not run, so
	// its per-life state is reset instead.
	private HashSet<GameObject> handedOut = new HashSet<GameObject>();

	public GameObject SpawnAgent(string agentName, Vector3 agentPos)
	{
		GameObject prefab = gc.spawnerMain.agentPrefab;
		if (agentName == "ObjectAgent" && gc.spawnerMain.objectAgentPrefab != null)
		{
			prefab = gc.spawnerMain.objectAgentPrefab;
		}
		GameObject agentObject = prefab.Spawn(agentPos);
		agentObject.name = agentName;
		Agent agent = agentObject.GetComponent<Agent>();
		if (agent != null)
		{
			// One made ahead for the pool woke (and was listed) before the level's lists were
			// cleared, so it is listed again like a recycled one; its Start is still to come.
			bool handedOutBefore = !handedOut.Add(agentObject);
			if (handedOutBefore || !gc.agentList.Contains(agent))
			{
				agent.RecycleAwake();
			}
			if (handedOutBefore)
			{
				// Its stats and shop stock are set up again for the kind it now is, without the last
				// one's marks.
				agent.setupStats = false;
				if (agent.specialInvDatabase != null)
				{
					agent.specialInvDatabase.ClearInventory(false);
				}
				agent.enforcer = agent.copBot = agent.butlerBot = agent.killerRobot = agent.hologram = agent.inhuman = false;
				agent.mechEmpty = agent.mechFilled = agent.ghost = agent.zombified = agent.isMayor = agent.firefighter = agent.preventStatusEffects = false;
				agent.RecycleStart();
			}
			if (!spawnedAgents.Contains(agent))
			{
				spawnedAgents.Add(agent);
			}
		}
		return agentObject;
	}

	public GameObject SpawnObjectReal(string objectName, GameObject objectPrefab, Vector3 objectPos)
	{
		GameObject objectRealObject = objectPrefab.Spawn(objectPos);
		objectRealObject.name = objectName;
		ObjectReal objectReal = objectRealObject.GetComponent<ObjectReal>();
		if (objectReal != null)
		{
			if (!handedOut.Add(objectRealObject))
			{
				objectReal.RecycleAwake();
			}
			if (!spawnedObjectReals.Contains(objectReal))
			{
				spawnedObjectReals.Add(objectReal);
			}
		}
		return objectRealObject;
	}

	/// <summary>
	/// The prefab name an object of this type is made from (the type's own name; the streaming world
	/// keeps one prefab per type).
	/// </summary>
	public string GetObjectPrefabName(string objectType, Vector3 objectPos, string direction, int extraVar, WorldDataObject worldDataObject, int elementNum)
	{
		if (gc.gameResources.objectPrefabDic.ContainsKey(objectType))
		{
			return objectType;
		}
		Debug.LogError("No object prefab for " + objectType);
		return objectType;
	}

	/// <summary>
	/// One agent goes back to the pool.
	/// </summary>
	public void ResetAgent(Agent agent)
	{
		spawnedAgents.Remove(agent);
		if (agent != null)
		{
			// A networked player's agent stays registered with the server: it waits, inactive, for
			// the network manager to seat it again on the next floor (NetworkManagerUWP.OnServerAddPlayer3).
			if (gc.multiplayerMode && gc.networkManagerB != null && gc.networkManagerB.agentListSolid.Contains(agent))
			{
				agent.gameObject.SetActive(false);
				return;
			}
			agent.gameObject.Recycle();
		}
	}

	/// <summary>
	/// Every pooled agent goes back.
	/// </summary>
	public void ResetPoolAgent()
	{
		List<Agent> agents = new List<Agent>(spawnedAgents);
		for (int i = 0; i < agents.Count; i++)
		{
			ResetAgent(agents[i]);
		}
		spawnedAgents.Clear();
	}

	/// <summary>
	/// The pooled agents this game made itself go back; other players' characters stay.
	/// </summary>
	public void ResetLocalPoolAgent()
	{
		List<Agent> agents = new List<Agent>(spawnedAgents);
		for (int i = 0; i < agents.Count; i++)
		{
			Agent agent = agents[i];
			if (agent == null || agent.isPlayer == 0 || agent.localPlayer)
			{
				ResetAgent(agent);
			}
		}
	}

	/// <summary>
	/// Every pooled object goes back, except the ones that must stay or must be destroyed.
	/// </summary>
	public void ResetPoolObjectReal()
	{
		List<ObjectReal> objectReals = new List<ObjectReal>(spawnedObjectReals);
		spawnedObjectReals.Clear();
		for (int i = 0; i < objectReals.Count; i++)
		{
			ObjectReal objectReal = objectReals[i];
			if (objectReal == null)
			{
				continue;
			}
			if (objectReal.mustDestroyNotRecycle)
			{
				Object.Destroy(objectReal.gameObject);
			}
			else if (objectReal.dontRecycleOrDestroy)
			{
				spawnedObjectReals.Add(objectReal);
			}
			else
			{
				objectReal.gameObject.Recycle();
			}
		}
	}

	/// <summary>
	/// On a client only the objects it made itself (simple objects) are its own to take back; the
	/// host's objects leave through the network.
	/// </summary>
	public void ResetPoolObjectRealClient()
	{
		List<ObjectReal> objectReals = new List<ObjectReal>(spawnedObjectReals);
		for (int i = 0; i < objectReals.Count; i++)
		{
			ObjectReal objectReal = objectReals[i];
			if (objectReal == null)
			{
				spawnedObjectReals.Remove(objectReal);
			}
			else if (objectReal.simpleObject && !objectReal.dontRecycleOrDestroy)
			{
				spawnedObjectReals.Remove(objectReal);
				objectReal.gameObject.Recycle();
			}
		}
	}

	/// <summary>
	/// The level's wall objects go away.
	/// </summary>
	public void ResetPool()
	{
		for (int i = 0; i < gc.wallsList.Count; i++)
		{
			if (gc.wallsList[i] != null)
			{
				gc.wallsList[i].Recycle();
			}
		}
		gc.wallsList.Clear();
	}

	/// <summary>
	/// Removes an object at the end of the frame: back to its pool or destroyed.
	/// </summary>
	public void RemoveObjectLateGeneral(PlayfieldObject playfieldObject)
	{
		StartCoroutine(RemoveObjectLate(playfieldObject));
	}

	private IEnumerator RemoveObjectLate(PlayfieldObject playfieldObject)
	{
		yield return new WaitForEndOfFrame();
		if (playfieldObject == null)
		{
			yield break;
		}
		ObjectReal objectReal = playfieldObject as ObjectReal;
		Agent agent = playfieldObject as Agent;
		if (objectReal != null && spawnedObjectReals.Contains(objectReal))
		{
			spawnedObjectReals.Remove(objectReal);
			objectReal.gameObject.Recycle();
		}
		else if (agent != null && spawnedAgents.Contains(agent))
		{
			ResetAgent(agent);
		}
		else
		{
			Object.Destroy(playfieldObject.gameObject);
		}
	}
}
