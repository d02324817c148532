using UnityEngine;

/// <summary>
/// Scene-based singleton: it finds an existing T in the scene instead of creating one, so instance
/// can still be null if none is present.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	public enum DeletionMode
	{
		DeleteCurrent,
		DeleteNew
	}

	/// <summary>
	/// Read from the instance already registered, not from the new object, when a second copy
	/// appears.
	/// </summary>
	public DeletionMode deletionMode = DeletionMode.DeleteNew;
	public bool dontDestroyOnLoad = true;

	public bool createInstanceOnAwake = true;

	protected static T _instance;
		
	public static T instance
	{
		get
		{
			if (_instance == null)
			{
				//CreateInstance once
				CreateInstance ();
			}			
			return _instance;
		}
	}
		
	/// <summary>
	/// Every copy runs CreateInstance on Awake, and that is where duplicates get resolved.
	/// </summary>
	void Awake()
	{
		if (createInstanceOnAwake && _instance != this) 
		{
			CreateInstance ();
		}
	}

	protected static void CreateInstance()
	{
		SingletonMonoBehaviour<T> me = null;
		if (SingletonMonoBehaviour<T>._instance != null)
		{
			me = SingletonMonoBehaviour<T>._instance as SingletonMonoBehaviour<T>;

			DeletionMode mode = me.deletionMode;
			switch (mode)
			{
			// The old instance goes, and the code below registers whichever T FindObjectOfType
			// returns next, which may still be the old one until the end of the frame because
			// Destroy is deferred.
			case DeletionMode.DeleteCurrent:
				{
					//delete current singleton								
					Destroy (SingletonMonoBehaviour<T>._instance.gameObject);
					SingletonMonoBehaviour<T>._instance = null;
				}
				break;
			case DeletionMode.DeleteNew:
				{
					//find instances in scene and delete all of them except _instance
					T[] objectsInScene = GameObject.FindObjectsOfType<T>();
					foreach (T existingObject in objectsInScene)
					{										
						// Keeps the registered instance and queues every other T in the scene,
						// with its whole GameObject, for destruction.
						if (existingObject != SingletonMonoBehaviour<T>._instance)
						{
							Destroy (existingObject.gameObject);
						}
					}
					//exit here and do not set to don't destroy and do not create instance because object already exists
					//and is to be deleted.
					return;
				}
			}
		}
		
		// Picks an arbitrary T in the scene; it is null if there is none, and then nothing is kept
		// across loads.
		SingletonMonoBehaviour<T>._instance = GameObject.FindObjectOfType (typeof(T)) as T;
		me = SingletonMonoBehaviour<T>._instance as SingletonMonoBehaviour<T>;
		if (me != null)
		{
			if (me.dontDestroyOnLoad)
			{
				DontDestroyOnLoad (SingletonMonoBehaviour<T>._instance.gameObject);
			}			
		}
	}
}
