/*
 * Gives T one shared instance. Instance returns the stored component, first creating a GameObject
 * named after T with a T added when none exists. Awake destroys any later duplicate T component,
 * but not its GameObject.
 */
using UnityEngine;

public class MonoBehaviourSingleton<T> : MonoBehaviour where T : MonoBehaviour {

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                var go = new GameObject(typeof(T).Name);
                instance = go.AddComponent(typeof(T)) as T;
            }
            return instance;
        }
    }
    static T instance;

    protected virtual void Awake()
    {
        if (instance == null)
        {
            instance = this.GetComponent<T>();
        }
        else
        {
            DestroyImmediate(this);
        }
    }
}
