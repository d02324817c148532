/*
 * Stays alive across scene loads and logs an error-level message when its Awake runs.
 */
using UnityEngine;
using UnityEngine.Networking.Match;
using UnityEngine.Networking.Types;

using DBTypes;
using UnityEngine.Networking;

public class SwitchFunctions : MonoBehaviour
{
    void Awake()
    {
		Debug.LogError("SWITCHFUNCTIONS AWAKE");
        DontDestroyOnLoad(gameObject);
    }
}
