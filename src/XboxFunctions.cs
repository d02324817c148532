/*
 * Persists across scene loads once awake, and logs an error-level message as its Awake runs.
 */
using UnityEngine;
using UnityEngine.Networking.Match;
using UnityEngine.Networking.Types;

using DBTypes;
using UnityEngine.Networking;

using XGamingRuntime;

public class XboxFunctions : MonoBehaviour
{
    void Awake()
    {
		Debug.LogError("XBOXFUNCTIONS AWAKE");
        DontDestroyOnLoad(gameObject);
    }
}
