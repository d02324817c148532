using UnityEngine;

/// <summary>
/// Marks the item made by a factory machine ("FactoryObject"); its Item registers it in
/// gc.factoryItemList so the level teardown can remove it.
/// </summary>
public partial class FactoryItem : MonoBehaviour
{
}
