/*
 * Client-side senders for networked commands on the ObjectMult player object, covering explosion
 * hits, fires, gas, inventory item moves, equipment and armor. Every method follows one pattern.
 * When no client is active it only logs and returns. When this instance is also the server, it
 * calls the matching Cmd method directly in this process. Otherwise it serializes a message and
 * passes it to SendCommandInternal on channel 0. The message holds a fixed two-short header, the
 * command's kCmd value, this object's netId, then each argument in parameter order, so the
 * server-side reader must consume fields in exactly that order and encoding, and any change to a
 * parameter list must change both sides together.
 */
using CustomOutline;
using PigeonCoopToolkit.Effects.Trails;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Networking.NetworkSystem;
using UnityEngine.Networking.Types;

public partial class ObjectMult : ObjectMultPlayfield
{
    /// <summary>
    /// Sends an explosion hit on the object named by objectID, with the knockback target point,
    /// strength, the other object's position and this sender's velocity. The ints explosionNetID
    /// and knockBackStrength are cast to uint and packed. A negative value such as -1 becomes
    /// 4294967295 and still reads back as -1 once the reader casts to int, but it takes more bytes
    /// than a small positive value.
    /// </summary>
    public void CallCmdExplosionHitObject2(NetworkInstanceId objectID, int explosionNetID, Vector3 knockToPosition, int knockBackStrength, Vector3 otherObjectPos, Vector2 myVelocity)
    {
        // NetworkClient.active is false in a process running only as a server, so there nothing is
        // serialized or sent; the call logs and stops. Every sender in this file opens with this
        // same guard.
        if (!NetworkClient.active)
        {
            Debug.LogError("Command function CmdExplosionHitObject2 called on server.");
            return;
        }
        // Reaching here means a client is active and this object is also the server, as on a host.
        // The command body then runs at once, locally, with the caller's own argument objects, and
        // skips serialization and the network round trip entirely.
        if (this.isServer)
        {
            this.CmdExplosionHitObject2(objectID, explosionNetID, knockToPosition, knockBackStrength, otherObjectPos, myVelocity);
            return;
        }
        // Remote-client path. From here the writer is filled in a fixed sequence that the server's
        // reader for this command mirrors field for field. Inserting, removing or reordering a
        // single Write shifts every later field on the reading side.
        NetworkWriter networkWriter = new NetworkWriter();
        // Two constant shorts open the message, written identically by every sender here, ahead of
        // the command identifier and payload.
        networkWriter.Write((short)0);
        networkWriter.Write((short)5);
        // The static kCmd value picks which command handler the server runs for this message. It
        // is packed as an unsigned integer, like the int arguments that follow.
        networkWriter.WritePackedUInt32((uint)ObjectMult.kCmdCmdExplosionHitObject2);
        // The sending object's netId tells the server which ObjectMult instance should handle the
        // command. It is read from the NetworkIdentity on this same GameObject at send time.
        networkWriter.Write(base.GetComponent<NetworkIdentity>().netId);
        networkWriter.Write(objectID);
        networkWriter.WritePackedUInt32((uint)explosionNetID);
        networkWriter.Write(knockToPosition);
        networkWriter.WritePackedUInt32((uint)knockBackStrength);
        networkWriter.Write(otherObjectPos);
        networkWriter.Write(myVelocity);
        // Every sender in this file uses channel 0. The string names the command alongside the
        // serialized data.
        base.SendCommandInternal(networkWriter, 0, "CmdExplosionHitObject2");
    }

    /// <summary>
    /// Reports a damage count, myTimes, for the fire identified by fireID. The count travels as a
    /// packed uint after the fire's NetworkInstanceId, so the reader must use the matching packed
    /// read and cast back to int.
    /// </summary>
    public void CallCmdFireAddTimesDamaged(NetworkInstanceId fireID, int myTimes)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("Command function CmdFireAddTimesDamaged called on server.");
            return;
        }
        if (this.isServer)
        {
            this.CmdFireAddTimesDamaged(fireID, myTimes);
            return;
        }
        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)5);
        networkWriter.WritePackedUInt32((uint)ObjectMult.kCmdCmdFireAddTimesDamaged);
        networkWriter.Write(base.GetComponent<NetworkIdentity>().netId);
        networkWriter.Write(fireID);
        networkWriter.WritePackedUInt32((uint)myTimes);
        base.SendCommandInternal(networkWriter, 0, "CmdFireAddTimesDamaged");
    }

    /// <summary>
    /// Asks the server to remove the fire identified by fireID. The puttingOut flag follows the id
    /// as a single bool, and it is the only other data in the message.
    /// </summary>
    public void CallCmdDestroyFire(NetworkInstanceId fireID, bool puttingOut)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("Command function CmdDestroyFire called on server.");
            return;
        }
        if (this.isServer)
        {
            this.CmdDestroyFire(fireID, puttingOut);
            return;
        }
        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)5);
        networkWriter.WritePackedUInt32((uint)ObjectMult.kCmdCmdDestroyFire);
        networkWriter.Write(base.GetComponent<NetworkIdentity>().netId);
        networkWriter.Write(fireID);
        networkWriter.Write(puttingOut);
        base.SendCommandInternal(networkWriter, 0, "CmdDestroyFire");
    }

    /// <summary>
    /// Requests a new fire at firePos with its own fireNetID and the oilFire and neverGoOut flags.
    /// burningObjectID is written whether or not noObject is set, so the message has the same
    /// layout and field count in both cases.
    /// </summary>
    public void CallCmdSpawnFire(Vector2 firePos, NetworkInstanceId burningObjectID, bool noObject, int fireNetID, bool oilFire, bool neverGoOut)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("Command function CmdSpawnFire called on server.");
            return;
        }
        if (this.isServer)
        {
            this.CmdSpawnFire(firePos, burningObjectID, noObject, fireNetID, oilFire, neverGoOut);
            return;
        }
        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)5);
        networkWriter.WritePackedUInt32((uint)ObjectMult.kCmdCmdSpawnFire);
        networkWriter.Write(base.GetComponent<NetworkIdentity>().netId);
        // The Vector2 position goes out as its float components, ahead of the burning object's id.
        networkWriter.Write(firePos);
        networkWriter.Write(burningObjectID);
        networkWriter.Write(noObject);
        networkWriter.WritePackedUInt32((uint)fireNetID);
        networkWriter.Write(oilFire);
        networkWriter.Write(neverGoOut);
        base.SendCommandInternal(networkWriter, 0, "CmdSpawnFire");
    }

    /// <summary>
    /// Shorter fire request carrying only a position and fireNetID, with no burning object or
    /// flags. Its own kCmd value lets the server tell it apart from the full request.
    /// </summary>
    public void CallCmdSpawnFireSimple(Vector2 firePos, int fireNetID)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("Command function CmdSpawnFireSimple called on server.");
            return;
        }
        if (this.isServer)
        {
            this.CmdSpawnFireSimple(firePos, fireNetID);
            return;
        }
        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)5);
        networkWriter.WritePackedUInt32((uint)ObjectMult.kCmdCmdSpawnFireSimple);
        networkWriter.Write(base.GetComponent<NetworkIdentity>().netId);
        networkWriter.Write(firePos);
        networkWriter.WritePackedUInt32((uint)fireNetID);
        base.SendCommandInternal(networkWriter, 0, "CmdSpawnFireSimple");
    }

    /// <summary>
    /// Requests gas at gasPos, tied to the object gasObjectID, with a list of content strings. The
    /// id and position are written before the array.
    /// </summary>
    public void CallCmdSpawnGas(NetworkInstanceId gasObjectID, Vector2 gasPos, string[] gasContentsArray)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("Command function CmdSpawnGas called on server.");
            return;
        }
        if (this.isServer)
        {
            this.CmdSpawnGas(gasObjectID, gasPos, gasContentsArray);
            return;
        }
        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)5);
        networkWriter.WritePackedUInt32((uint)ObjectMult.kCmdCmdSpawnGas);
        networkWriter.Write(base.GetComponent<NetworkIdentity>().netId);
        networkWriter.Write(gasObjectID);
        networkWriter.Write(gasPos);
        // The string array goes through a generated helper. Each sender in this file calls its own
        // numbered helper, so the reader for this command must use the helper generated to match
        // it.
        Unity.GeneratedNetworkCode.WriteStringArray1(networkWriter, gasContentsArray);
        base.SendCommandInternal(networkWriter, 0, "CmdSpawnGas");
    }

    /// <summary>
    /// Asks the server to act on a single object by id. Nothing follows the object's
    /// NetworkInstanceId in the payload.
    /// </summary>
    public void CallCmdMakeNonFunctional(NetworkInstanceId objectID)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("Command function CmdMakeNonFunctional called on server.");
            return;
        }
        if (this.isServer)
        {
            this.CmdMakeNonFunctional(objectID);
            return;
        }
        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)5);
        networkWriter.WritePackedUInt32((uint)ObjectMult.kCmdCmdMakeNonFunctional);
        networkWriter.Write(base.GetComponent<NetworkIdentity>().netId);
        networkWriter.Write(objectID);
        base.SendCommandInternal(networkWriter, 0, "CmdMakeNonFunctional");
    }

    /// <summary>
    /// Here the item is named by its NetworkInstanceId. CallCmdDestroyInvItem below names an item
    /// by a packed int net id instead, so the two are not interchangeable.
    /// </summary>
    public void CallCmdDestroyItemFromClient(NetworkInstanceId itemID)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("Command function CmdDestroyItemFromClient called on server.");
            return;
        }
        if (this.isServer)
        {
            this.CmdDestroyItemFromClient(itemID);
            return;
        }
        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)5);
        networkWriter.WritePackedUInt32((uint)ObjectMult.kCmdCmdDestroyItemFromClient);
        networkWriter.Write(base.GetComponent<NetworkIdentity>().netId);
        networkWriter.Write(itemID);
        base.SendCommandInternal(networkWriter, 0, "CmdDestroyItemFromClient");
    }

    /// <summary>
    /// Sends starting items as two parallel arrays, names and int net ids, each through its own
    /// generated helper. Nothing here checks that their lengths match. Three names with two ids go
    /// out exactly as given.
    /// </summary>
    public void CallCmdAddItemsPlayerStart(string[] itemArray, int[] itemNetIDArray)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("Command function CmdAddItemsPlayerStart called on server.");
            return;
        }
        if (this.isServer)
        {
            this.CmdAddItemsPlayerStart(itemArray, itemNetIDArray);
            return;
        }
        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)5);
        networkWriter.WritePackedUInt32((uint)ObjectMult.kCmdCmdAddItemsPlayerStart);
        networkWriter.Write(base.GetComponent<NetworkIdentity>().netId);
        Unity.GeneratedNetworkCode.WriteStringArray2(networkWriter, itemArray);
        Unity.GeneratedNetworkCode.WriteIntArray1(networkWriter, itemNetIDArray);
        base.SendCommandInternal(networkWriter, 0, "CmdAddItemsPlayerStart");
    }

    /// <summary>
    /// Sends starting trait names followed by four stat values. Each stat is a packed uint in the
    /// fixed order strength, endurance, accuracy, speed, and the reader must take them in that same
    /// order.
    /// </summary>
    public void CallCmdAddTraitsPlayerStart(string[] traitArray, int strength, int endurance, int accuracy, int speed)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("Command function CmdAddTraitsPlayerStart called on server.");
            return;
        }
        if (this.isServer)
        {
            this.CmdAddTraitsPlayerStart(traitArray, strength, endurance, accuracy, speed);
            return;
        }
        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)5);
        networkWriter.WritePackedUInt32((uint)ObjectMult.kCmdCmdAddTraitsPlayerStart);
        networkWriter.Write(base.GetComponent<NetworkIdentity>().netId);
        Unity.GeneratedNetworkCode.WriteStringArray3(networkWriter, traitArray);
        networkWriter.WritePackedUInt32((uint)strength);
        networkWriter.WritePackedUInt32((uint)endurance);
        networkWriter.WritePackedUInt32((uint)accuracy);
        networkWriter.WritePackedUInt32((uint)speed);
        base.SendCommandInternal(networkWriter, 0, "CmdAddTraitsPlayerStart");
    }

    /// <summary>
    /// Sends the full description of one inventory item. The same field sequence recurs in
    /// GiveItem, TakeItemFromPlayer, DropItem and SpillItem: net id, name, count, the contents,
    /// chunks and sectors arrays, slot, notNew, puttingBack, type, isWeapon, tiedToItemCode,
    /// identifiedContents, specificChunk, specificSector and canHaveExtraAmmo. Those commands
    /// insert extra fields at their own points.
    /// </summary>
    public void CallCmdAddItem(int itemNetID, string itemName, int itemCount, string[] contentsArray, int[] chunksArray, int[] sectorsArray, int slotNumber, bool notNew, bool puttingBack, string itemType, bool isWeapon, int tiedToItemCode, bool identifiedContents, int specificChunk, int specificSector, bool canHaveExtraAmmo)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("Command function CmdAddItem called on server.");
            return;
        }
        if (this.isServer)
        {
            this.CmdAddItem(itemNetID, itemName, itemCount, contentsArray, chunksArray, sectorsArray, slotNumber, notNew, puttingBack, itemType, isWeapon, tiedToItemCode, identifiedContents, specificChunk, specificSector, canHaveExtraAmmo);
            return;
        }
        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)5);
        networkWriter.WritePackedUInt32((uint)ObjectMult.kCmdCmdAddItem);
        networkWriter.Write(base.GetComponent<NetworkIdentity>().netId);
        networkWriter.WritePackedUInt32((uint)itemNetID);
        // itemName and, further down, itemType are written with the writer's plain string
        // encoding. The counts and indices use packed uints.
        networkWriter.Write(itemName);
        networkWriter.WritePackedUInt32((uint)itemCount);
        // The contents, chunks and sectors arrays are written one after another, each by its own
        // generated helper. Their lengths are not compared against each other or against
        // itemCount.
        Unity.GeneratedNetworkCode.WriteStringArray4(networkWriter, contentsArray);
        Unity.GeneratedNetworkCode.WriteIntArray2(networkWriter, chunksArray);
        Unity.GeneratedNetworkCode.WriteIntArray3(networkWriter, sectorsArray);
        // slotNumber, tiedToItemCode, specificChunk and specificSector are ints cast to uint.
        // Negative values survive the round trip only because the reader casts back to int.
        networkWriter.WritePackedUInt32((uint)slotNumber);
        networkWriter.Write(notNew);
        networkWriter.Write(puttingBack);
        networkWriter.Write(itemType);
        networkWriter.Write(isWeapon);
        networkWriter.WritePackedUInt32((uint)tiedToItemCode);
        networkWriter.Write(identifiedContents);
        networkWriter.WritePackedUInt32((uint)specificChunk);
        networkWriter.WritePackedUInt32((uint)specificSector);
        networkWriter.Write(canHaveExtraAmmo);
        base.SendCommandInternal(networkWriter, 0, "CmdAddItem");
    }

    /// <summary>
    /// Same item layout as CallCmdAddItem with two additions. amountAfterDrop is written first,
    /// right after the netId. otherAgentID is written between specificSector and canHaveExtraAmmo.
    /// A reader built from AddItem's order would misread every field from the first one.
    /// </summary>
    public void CallCmdGiveItem(int amountAfterDrop, int itemNetID, string itemName, int itemCount, string[] contentsArray, int[] chunksArray, int[] sectorsArray, int slotNumber, bool notNew, bool puttingBack, string itemType, bool isWeapon, int tiedToItemCode, bool identifiedContents, int specificChunk, int specificSector, NetworkInstanceId otherAgentID, bool canHaveExtraAmmo)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("Command function CmdGiveItem called on server.");
            return;
        }
        if (this.isServer)
        {
            this.CmdGiveItem(amountAfterDrop, itemNetID, itemName, itemCount, contentsArray, chunksArray, sectorsArray, slotNumber, notNew, puttingBack, itemType, isWeapon, tiedToItemCode, identifiedContents, specificChunk, specificSector, otherAgentID, canHaveExtraAmmo);
            return;
        }
        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)5);
        networkWriter.WritePackedUInt32((uint)ObjectMult.kCmdCmdGiveItem);
        networkWriter.Write(base.GetComponent<NetworkIdentity>().netId);
        networkWriter.WritePackedUInt32((uint)amountAfterDrop);
        networkWriter.WritePackedUInt32((uint)itemNetID);
        networkWriter.Write(itemName);
        networkWriter.WritePackedUInt32((uint)itemCount);
        Unity.GeneratedNetworkCode.WriteStringArray5(networkWriter, contentsArray);
        Unity.GeneratedNetworkCode.WriteIntArray4(networkWriter, chunksArray);
        Unity.GeneratedNetworkCode.WriteIntArray5(networkWriter, sectorsArray);
        networkWriter.WritePackedUInt32((uint)slotNumber);
        networkWriter.Write(notNew);
        networkWriter.Write(puttingBack);
        networkWriter.Write(itemType);
        networkWriter.Write(isWeapon);
        networkWriter.WritePackedUInt32((uint)tiedToItemCode);
        networkWriter.Write(identifiedContents);
        networkWriter.WritePackedUInt32((uint)specificChunk);
        networkWriter.WritePackedUInt32((uint)specificSector);
        // The other agent's NetworkInstanceId sits between the packed specificSector and the final
        // bool. It is not placed with the leading fields.
        networkWriter.Write(otherAgentID);
        networkWriter.Write(canHaveExtraAmmo);
        base.SendCommandInternal(networkWriter, 0, "CmdGiveItem");
    }

    /// <summary>
    /// Layout matches CallCmdGiveItem, plus stoleItemCount packed right after otherAgentID and
    /// before canHaveExtraAmmo. The two readers differ only at that point, which makes them easy to
    /// confuse.
    /// </summary>
    public void CallCmdTakeItemFromPlayer(int amountAfterDrop, int itemNetID, string itemName, int itemCount, string[] contentsArray, int[] chunksArray, int[] sectorsArray, int slotNumber, bool notNew, bool puttingBack, string itemType, bool isWeapon, int tiedToItemCode, bool identifiedContents, int specificChunk, int specificSector, NetworkInstanceId otherAgentID, int stoleItemCount, bool canHaveExtraAmmo)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("Command function CmdTakeItemFromPlayer called on server.");
            return;
        }
        if (this.isServer)
        {
            this.CmdTakeItemFromPlayer(amountAfterDrop, itemNetID, itemName, itemCount, contentsArray, chunksArray, sectorsArray, slotNumber, notNew, puttingBack, itemType, isWeapon, tiedToItemCode, identifiedContents, specificChunk, specificSector, otherAgentID, stoleItemCount, canHaveExtraAmmo);
            return;
        }
        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)5);
        networkWriter.WritePackedUInt32((uint)ObjectMult.kCmdCmdTakeItemFromPlayer);
        networkWriter.Write(base.GetComponent<NetworkIdentity>().netId);
        networkWriter.WritePackedUInt32((uint)amountAfterDrop);
        networkWriter.WritePackedUInt32((uint)itemNetID);
        networkWriter.Write(itemName);
        networkWriter.WritePackedUInt32((uint)itemCount);
        Unity.GeneratedNetworkCode.WriteStringArray6(networkWriter, contentsArray);
        Unity.GeneratedNetworkCode.WriteIntArray6(networkWriter, chunksArray);
        Unity.GeneratedNetworkCode.WriteIntArray7(networkWriter, sectorsArray);
        networkWriter.WritePackedUInt32((uint)slotNumber);
        networkWriter.Write(notNew);
        networkWriter.Write(puttingBack);
        networkWriter.Write(itemType);
        networkWriter.Write(isWeapon);
        networkWriter.WritePackedUInt32((uint)tiedToItemCode);
        networkWriter.Write(identifiedContents);
        networkWriter.WritePackedUInt32((uint)specificChunk);
        networkWriter.WritePackedUInt32((uint)specificSector);
        networkWriter.Write(otherAgentID);
        // stoleItemCount goes out as a packed uint, so a reader must take it after the agent id
        // and before the final bool.
        networkWriter.WritePackedUInt32((uint)stoleItemCount);
        networkWriter.Write(canHaveExtraAmmo);
        base.SendCommandInternal(networkWriter, 0, "CmdTakeItemFromPlayer");
    }

    /// <summary>
    /// Sends only the other agent's id. It is the counterpart message to the full take-item
    /// request.
    /// </summary>
    public void CallCmdTakeItemFromPlayerFail(NetworkInstanceId otherAgentID)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("Command function CmdTakeItemFromPlayerFail called on server.");
            return;
        }
        if (this.isServer)
        {
            this.CmdTakeItemFromPlayerFail(otherAgentID);
            return;
        }
        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)5);
        networkWriter.WritePackedUInt32((uint)ObjectMult.kCmdCmdTakeItemFromPlayerFail);
        networkWriter.Write(base.GetComponent<NetworkIdentity>().netId);
        networkWriter.Write(otherAgentID);
        base.SendCommandInternal(networkWriter, 0, "CmdTakeItemFromPlayerFail");
    }

    /// <summary>
    /// Item layout with three leading fields before the shared sequence: amountToDrop,
    /// amountAfterDrop and the actionsAfterDrop flag. teleportingItemLocation is also written just
    /// before canHaveExtraAmmo.
    /// </summary>
    public void CallCmdDropItem(int amountToDrop, int amountAfterDrop, bool actionsAfterDrop, int itemNetID, string itemName, int itemCount, string[] contentsArray, int[] chunksArray, int[] sectorsArray, int slotNumber, bool notNew, bool puttingBack, string itemType, bool isWeapon, int tiedToItemCode, bool identifiedContents, int specificChunk, int specificSector, Vector2 teleportingItemLocation, bool canHaveExtraAmmo)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("Command function CmdDropItem called on server.");
            return;
        }
        if (this.isServer)
        {
            this.CmdDropItem(amountToDrop, amountAfterDrop, actionsAfterDrop, itemNetID, itemName, itemCount, contentsArray, chunksArray, sectorsArray, slotNumber, notNew, puttingBack, itemType, isWeapon, tiedToItemCode, identifiedContents, specificChunk, specificSector, teleportingItemLocation, canHaveExtraAmmo);
            return;
        }
        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)5);
        networkWriter.WritePackedUInt32((uint)ObjectMult.kCmdCmdDropItem);
        networkWriter.Write(base.GetComponent<NetworkIdentity>().netId);
        networkWriter.WritePackedUInt32((uint)amountToDrop);
        networkWriter.WritePackedUInt32((uint)amountAfterDrop);
        networkWriter.Write(actionsAfterDrop);
        networkWriter.WritePackedUInt32((uint)itemNetID);
        networkWriter.Write(itemName);
        networkWriter.WritePackedUInt32((uint)itemCount);
        Unity.GeneratedNetworkCode.WriteStringArray7(networkWriter, contentsArray);
        Unity.GeneratedNetworkCode.WriteIntArray8(networkWriter, chunksArray);
        Unity.GeneratedNetworkCode.WriteIntArray9(networkWriter, sectorsArray);
        networkWriter.WritePackedUInt32((uint)slotNumber);
        networkWriter.Write(notNew);
        networkWriter.Write(puttingBack);
        networkWriter.Write(itemType);
        networkWriter.Write(isWeapon);
        networkWriter.WritePackedUInt32((uint)tiedToItemCode);
        networkWriter.Write(identifiedContents);
        networkWriter.WritePackedUInt32((uint)specificChunk);
        networkWriter.WritePackedUInt32((uint)specificSector);
        // teleportingItemLocation is always written as a Vector2, whatever its value, so the field
        // count never changes between drops.
        networkWriter.Write(teleportingItemLocation);
        networkWriter.Write(canHaveExtraAmmo);
        base.SendCommandInternal(networkWriter, 0, "CmdDropItem");
    }

    /// <summary>
    /// Same field order as CallCmdAddItem, under its own kCmd value and with its own numbered array
    /// helpers. Only the command identity tells the server to handle it differently.
    /// </summary>
    public void CallCmdSpillItem(int itemNetID, string itemName, int itemCount, string[] contentsArray, int[] chunksArray, int[] sectorsArray, int slotNumber, bool notNew, bool puttingBack, string itemType, bool isWeapon, int tiedToItemCode, bool identifiedContents, int specificChunk, int specificSector, bool canHaveExtraAmmo)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("Command function CmdSpillItem called on server.");
            return;
        }
        if (this.isServer)
        {
            this.CmdSpillItem(itemNetID, itemName, itemCount, contentsArray, chunksArray, sectorsArray, slotNumber, notNew, puttingBack, itemType, isWeapon, tiedToItemCode, identifiedContents, specificChunk, specificSector, canHaveExtraAmmo);
            return;
        }
        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)5);
        networkWriter.WritePackedUInt32((uint)ObjectMult.kCmdCmdSpillItem);
        networkWriter.Write(base.GetComponent<NetworkIdentity>().netId);
        networkWriter.WritePackedUInt32((uint)itemNetID);
        networkWriter.Write(itemName);
        networkWriter.WritePackedUInt32((uint)itemCount);
        Unity.GeneratedNetworkCode.WriteStringArray8(networkWriter, contentsArray);
        Unity.GeneratedNetworkCode.WriteIntArray10(networkWriter, chunksArray);
        Unity.GeneratedNetworkCode.WriteIntArray11(networkWriter, sectorsArray);
        networkWriter.WritePackedUInt32((uint)slotNumber);
        networkWriter.Write(notNew);
        networkWriter.Write(puttingBack);
        networkWriter.Write(itemType);
        networkWriter.Write(isWeapon);
        networkWriter.WritePackedUInt32((uint)tiedToItemCode);
        networkWriter.Write(identifiedContents);
        networkWriter.WritePackedUInt32((uint)specificChunk);
        networkWriter.WritePackedUInt32((uint)specificSector);
        networkWriter.Write(canHaveExtraAmmo);
        base.SendCommandInternal(networkWriter, 0, "CmdSpillItem");
    }

    /// <summary>
    /// Batched form of the spill request. Each per-item property travels as a separate array, and
    /// there are three separate contents arrays. notNew and puttingBack are single bools shared by
    /// the whole batch, not per-item arrays.
    /// </summary>
    public void CallCmdSpillMultipleItems(int[] itemNetID, string[] itemName, int[] itemCount, string[] contentsArray, string[] contentsArray2, string[] contentsArray3, int[] chunksArray, int[] sectorsArray, int[] slotNumber, bool notNew, bool puttingBack, string[] itemType, bool[] isWeapon, int[] tiedToItemCode, bool[] identifiedContents, int[] specificChunk, int[] specificSector, bool[] canHaveExtraAmmo)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("Command function CmdSpillMultipleItems called on server.");
            return;
        }
        if (this.isServer)
        {
            this.CmdSpillMultipleItems(itemNetID, itemName, itemCount, contentsArray, contentsArray2, contentsArray3, chunksArray, sectorsArray, slotNumber, notNew, puttingBack, itemType, isWeapon, tiedToItemCode, identifiedContents, specificChunk, specificSector, canHaveExtraAmmo);
            return;
        }
        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)5);
        networkWriter.WritePackedUInt32((uint)ObjectMult.kCmdCmdSpillMultipleItems);
        networkWriter.Write(base.GetComponent<NetworkIdentity>().netId);
        // Each array is written independently. Nothing here ensures that itemNetID, itemName,
        // itemCount and the rest have equal lengths. An itemNetID of length 2 beside an itemName
        // of length 3 goes out unchanged.
        Unity.GeneratedNetworkCode.WriteIntArray12(networkWriter, itemNetID);
        Unity.GeneratedNetworkCode.WriteStringArray9(networkWriter, itemName);
        Unity.GeneratedNetworkCode.WriteIntArray13(networkWriter, itemCount);
        Unity.GeneratedNetworkCode.WriteStringArray10(networkWriter, contentsArray);
        Unity.GeneratedNetworkCode.WriteStringArray11(networkWriter, contentsArray2);
        Unity.GeneratedNetworkCode.WriteStringArray12(networkWriter, contentsArray3);
        Unity.GeneratedNetworkCode.WriteIntArray14(networkWriter, chunksArray);
        Unity.GeneratedNetworkCode.WriteIntArray15(networkWriter, sectorsArray);
        Unity.GeneratedNetworkCode.WriteIntArray16(networkWriter, slotNumber);
        // The two shared bools sit between slotNumber and itemType. The reader must switch from
        // array reads to plain bool reads at exactly this point.
        networkWriter.Write(notNew);
        networkWriter.Write(puttingBack);
        Unity.GeneratedNetworkCode.WriteStringArray13(networkWriter, itemType);
        // Bool arrays use their own generated helpers, separate from the int and string array
        // helpers above.
        Unity.GeneratedNetworkCode.WriteBoolArray1(networkWriter, isWeapon);
        Unity.GeneratedNetworkCode.WriteIntArray17(networkWriter, tiedToItemCode);
        Unity.GeneratedNetworkCode.WriteBoolArray2(networkWriter, identifiedContents);
        Unity.GeneratedNetworkCode.WriteIntArray18(networkWriter, specificChunk);
        Unity.GeneratedNetworkCode.WriteIntArray19(networkWriter, specificSector);
        Unity.GeneratedNetworkCode.WriteBoolArray3(networkWriter, canHaveExtraAmmo);
        base.SendCommandInternal(networkWriter, 0, "CmdSpillMultipleItems");
    }

    /// <summary>
    /// Names the inventory item by a packed int net id. That int is the only payload after the
    /// netId.
    /// </summary>
    public void CallCmdDestroyInvItem(int itemNetID)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("Command function CmdDestroyInvItem called on server.");
            return;
        }
        if (this.isServer)
        {
            this.CmdDestroyInvItem(itemNetID);
            return;
        }
        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)5);
        networkWriter.WritePackedUInt32((uint)ObjectMult.kCmdCmdDestroyInvItem);
        networkWriter.Write(base.GetComponent<NetworkIdentity>().netId);
        networkWriter.WritePackedUInt32((uint)itemNetID);
        base.SendCommandInternal(networkWriter, 0, "CmdDestroyInvItem");
    }

    /// <summary>
    /// Names the inventory item by its string name instead of by id. The payload is that single
    /// string.
    /// </summary>
    public void CallCmdDestroyInvItemByName(string invItemName)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("Command function CmdDestroyInvItemByName called on server.");
            return;
        }
        if (this.isServer)
        {
            this.CmdDestroyInvItemByName(invItemName);
            return;
        }
        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)5);
        networkWriter.WritePackedUInt32((uint)ObjectMult.kCmdCmdDestroyInvItemByName);
        networkWriter.Write(base.GetComponent<NetworkIdentity>().netId);
        networkWriter.Write(invItemName);
        base.SendCommandInternal(networkWriter, 0, "CmdDestroyInvItemByName");
    }

    /// <summary>
    /// Sends an agent's NetworkInstanceId and an amount. The amount is packed as a uint after the
    /// id.
    /// </summary>
    public void CallCmdDepleteMelee(NetworkInstanceId agentID, int amount)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("Command function CmdDepleteMelee called on server.");
            return;
        }
        if (this.isServer)
        {
            this.CmdDepleteMelee(agentID, amount);
            return;
        }
        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)5);
        networkWriter.WritePackedUInt32((uint)ObjectMult.kCmdCmdDepleteMelee);
        networkWriter.Write(base.GetComponent<NetworkIdentity>().netId);
        networkWriter.Write(agentID);
        networkWriter.WritePackedUInt32((uint)amount);
        base.SendCommandInternal(networkWriter, 0, "CmdDepleteMelee");
    }

    /// <summary>
    /// Sends the item name and an sfx bool, in that order.
    /// </summary>
    public void CallCmdEquipItem(string itemName, bool sfx)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("Command function CmdEquipItem called on server.");
            return;
        }
        if (this.isServer)
        {
            this.CmdEquipItem(itemName, sfx);
            return;
        }
        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)5);
        networkWriter.WritePackedUInt32((uint)ObjectMult.kCmdCmdEquipItem);
        networkWriter.Write(base.GetComponent<NetworkIdentity>().netId);
        networkWriter.Write(itemName);
        networkWriter.Write(sfx);
        base.SendCommandInternal(networkWriter, 0, "CmdEquipItem");
    }

    /// <summary>
    /// Like CallCmdEquipItem, with a string array of contents written between the name and the sfx
    /// flag. The reader's order is therefore name, array, bool.
    /// </summary>
    public void CallCmdEquipItemWithContent(string itemName, string[] itemContent, bool sfx)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("Command function CmdEquipItemWithContent called on server.");
            return;
        }
        if (this.isServer)
        {
            this.CmdEquipItemWithContent(itemName, itemContent, sfx);
            return;
        }
        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)5);
        networkWriter.WritePackedUInt32((uint)ObjectMult.kCmdCmdEquipItemWithContent);
        networkWriter.Write(base.GetComponent<NetworkIdentity>().netId);
        networkWriter.Write(itemName);
        Unity.GeneratedNetworkCode.WriteStringArray14(networkWriter, itemContent);
        networkWriter.Write(sfx);
        base.SendCommandInternal(networkWriter, 0, "CmdEquipItemWithContent");
    }

    /// <summary>
    /// Sends two strings, the item name then the sprite name, followed by hoistingObjectID. Both
    /// strings use the same encoding, so the reader relies on their order alone to tell them apart.
    /// </summary>
    public void CallCmdEquipTossItem(string itemName, string spriteName, NetworkInstanceId hoistingObjectID)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("Command function CmdEquipTossItem called on server.");
            return;
        }
        if (this.isServer)
        {
            this.CmdEquipTossItem(itemName, spriteName, hoistingObjectID);
            return;
        }
        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)5);
        networkWriter.WritePackedUInt32((uint)ObjectMult.kCmdCmdEquipTossItem);
        networkWriter.Write(base.GetComponent<NetworkIdentity>().netId);
        networkWriter.Write(itemName);
        networkWriter.Write(spriteName);
        networkWriter.Write(hoistingObjectID);
        base.SendCommandInternal(networkWriter, 0, "CmdEquipTossItem");
    }

    /// <summary>
    /// Takes no arguments. The message is just the header, the kCmd value and the sender's netId,
    /// so the sending object's identity is the only data the server receives.
    /// </summary>
    public void CallCmdUnequipArmor()
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("Command function CmdUnequipArmor called on server.");
            return;
        }
        if (this.isServer)
        {
            this.CmdUnequipArmor();
            return;
        }
        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)5);
        networkWriter.WritePackedUInt32((uint)ObjectMult.kCmdCmdUnequipArmor);
        networkWriter.Write(base.GetComponent<NetworkIdentity>().netId);
        base.SendCommandInternal(networkWriter, 0, "CmdUnequipArmor");
    }

    /// <summary>
    /// Same empty payload as CallCmdUnequipArmor. Only the kCmd value separates the two commands on
    /// the wire.
    /// </summary>
    public void CallCmdUnequipArmorHead()
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("Command function CmdUnequipArmorHead called on server.");
            return;
        }
        if (this.isServer)
        {
            this.CmdUnequipArmorHead();
            return;
        }
        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)5);
        networkWriter.WritePackedUInt32((uint)ObjectMult.kCmdCmdUnequipArmorHead);
        networkWriter.Write(base.GetComponent<NetworkIdentity>().netId);
        base.SendCommandInternal(networkWriter, 0, "CmdUnequipArmorHead");
    }
}
