/*
 * Gets a lazily created shared instance from MonoBehaviourSingleton and declares no members of its
 * own.
 */
using UnityEngine;

public class SceImeDialogManager : MonoBehaviourSingleton<SceImeDialogManager>
{
}
