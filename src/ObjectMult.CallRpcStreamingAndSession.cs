/*
 * Sends remote calls from the server to clients for this multiplayer object: chunk streaming
 * updates, session flags and strings, disconnect and reconnect notices, host, client and ending
 * events, and per-client level-load snapshots. Each method first refuses to run unless this
 * process is an active server, logging an error and returning. It then builds the message by hand
 * in one fixed layout: two header shorts, the packed id of the remote method, this object's
 * network id, then each argument in parameter order. Rpc methods pass the finished writer to
 * SendRPCInternal to reach clients. Target methods also reject a client-to-server connection and
 * send to one given connection through SendTargetRPCInternal.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Rewired;
using Pathfinding;
using UnityEngine.Networking.NetworkSystem;
using UnityEngine.SceneManagement;

public partial class ObjectMult : ObjectMultPlayfield
{

    /// <summary>
    /// Sends one chunk's agent records as three parallel arrays plus the chunk's grid position and
    /// id.
    /// </summary>
    public void CallRpcStreamingLoadChunkWorldDataAgent(int chunkPosX, int chunkPosY, int chunkID, int[] xArray, int[] yArray, bool[] deadArray)
    {
        // Only the server may originate these calls; on a client the method logs and sends
        // nothing, so nothing is serialized or transmitted.
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcStreamingLoadChunkWorldDataAgent called on client.");
            return;
        }

        // A fresh writer per call keeps messages from sharing buffers, so two calls in a row
        // produce two independent messages.
        NetworkWriter writer = new NetworkWriter();
        // The leading zero short fills the slot that UNET message framing uses for the length, and
        // the following 2 is the UNET Rpc message type. Both header shorts must stay first and in
        // this order for the message to be routed.
        writer.Write((short)0);
        writer.Write((short)2);
        // The constant identifies which remote method receivers run; the string name passed at the
        // end only labels the message.
        writer.WritePackedUInt32((uint)kRpcRpcStreamingLoadChunkWorldDataAgent);
        // The network id tells receivers which spawned object runs the call. GetComponent runs on
        // every call, and without a NetworkIdentity on this object it returns null and the call
        // throws here.
        writer.Write(GetComponent<NetworkIdentity>().netId);
        // Ints are cast to uint for packed encoding, so small non-negative values take few bytes.
        // A position of -1 becomes 4294967295 and takes the longest form, and the reader must cast
        // back to int to get -1 again.
        writer.WritePackedUInt32((uint)chunkPosX);
        writer.WritePackedUInt32((uint)chunkPosY);
        writer.WritePackedUInt32((uint)chunkID);
        // Each array is written with its own length, independently of the others, so the caller
        // has to keep x, y and dead entries aligned by index.
        Unity.GeneratedNetworkCode._WriteArrayInt32_None(writer, xArray);
        Unity.GeneratedNetworkCode._WriteArrayInt32_None(writer, yArray);
        Unity.GeneratedNetworkCode._WriteArrayBoolean_None(writer, deadArray);
        // Channel 0 selects the first configured transport channel. The field order written above
        // is the wire contract, so reordering or retyping any write breaks decoding on the
        // receiving side.
        SendRPCInternal(writer, 0, "RpcStreamingLoadChunkWorldDataAgent");
    }

    /// <summary>
    /// Same chunk header as the agent variant, but positions travel as float arrays and each item
    /// is identified by a string name.
    /// </summary>
    public void CallRpcStreamingLoadChunkWorldDataItem(int chunkPosX, int chunkPosY, int chunkID, float[] xArray, float[] yArray, string[] itemNameArray)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcStreamingLoadChunkWorldDataItem called on client.");
            return;
        }

        NetworkWriter writer = new NetworkWriter();
        writer.Write((short)0);
        writer.Write((short)2);
        writer.WritePackedUInt32((uint)kRpcRpcStreamingLoadChunkWorldDataItem);
        writer.Write(GetComponent<NetworkIdentity>().netId);
        writer.WritePackedUInt32((uint)chunkPosX);
        writer.WritePackedUInt32((uint)chunkPosY);
        writer.WritePackedUInt32((uint)chunkID);
        // Floats are written at full width, not packed, so fractional positions survive the trip
        // unchanged.
        Unity.GeneratedNetworkCode._WriteArraySingle_None(writer, xArray);
        Unity.GeneratedNetworkCode._WriteArraySingle_None(writer, yArray);
        Unity.GeneratedNetworkCode._WriteArrayString_None(writer, itemNameArray);
        SendRPCInternal(writer, 0, "RpcStreamingLoadChunkWorldDataItem");
    }

    /// <summary>
    /// Layout is identical to the agent variant (int x, int y, bool flag), and the two are told
    /// apart only by the method id.
    /// </summary>
    public void CallRpcStreamingLoadChunkWorldDataLight(int chunkPosX, int chunkPosY, int chunkID, int[] xArray, int[] yArray, bool[] destroyedArray)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcStreamingLoadChunkWorldDataLight called on client.");
            return;
        }

        NetworkWriter writer = new NetworkWriter();
        writer.Write((short)0);
        writer.Write((short)2);
        writer.WritePackedUInt32((uint)kRpcRpcStreamingLoadChunkWorldDataLight);
        writer.Write(GetComponent<NetworkIdentity>().netId);
        writer.WritePackedUInt32((uint)chunkPosX);
        writer.WritePackedUInt32((uint)chunkPosY);
        writer.WritePackedUInt32((uint)chunkID);
        Unity.GeneratedNetworkCode._WriteArrayInt32_None(writer, xArray);
        Unity.GeneratedNetworkCode._WriteArrayInt32_None(writer, yArray);
        Unity.GeneratedNetworkCode._WriteArrayBoolean_None(writer, destroyedArray);
        SendRPCInternal(writer, 0, "RpcStreamingLoadChunkWorldDataLight");
    }

    /// <summary>
    /// Carries only the chunk position and id with no arrays. Receivers can tell this message from
    /// the data-bearing ones only by its method id.
    /// </summary>
    public void CallRpcStreamingLoadChunkWorldDataUnmodified(int chunkPosX, int chunkPosY, int chunkID)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcStreamingLoadChunkWorldDataUnmodified called on client.");
            return;
        }

        NetworkWriter writer = new NetworkWriter();
        writer.Write((short)0);
        writer.Write((short)2);
        writer.WritePackedUInt32((uint)kRpcRpcStreamingLoadChunkWorldDataUnmodified);
        writer.Write(GetComponent<NetworkIdentity>().netId);
        writer.WritePackedUInt32((uint)chunkPosX);
        writer.WritePackedUInt32((uint)chunkPosY);
        writer.WritePackedUInt32((uint)chunkID);
        SendRPCInternal(writer, 0, "RpcStreamingLoadChunkWorldDataUnmodified");
    }

    /// <summary>
    /// The world position is a Vector2 written as two raw floats after the packed chunk id.
    /// </summary>
    public void CallRpcStreamingLoadedChunk(int chunkID, Vector2 chunkWorldPos)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcStreamingLoadedChunk called on client.");
            return;
        }

        NetworkWriter writer = new NetworkWriter();
        writer.Write((short)0);
        writer.Write((short)2);
        writer.WritePackedUInt32((uint)kRpcRpcStreamingLoadedChunk);
        writer.Write(GetComponent<NetworkIdentity>().netId);
        writer.WritePackedUInt32((uint)chunkID);
        writer.Write(chunkWorldPos);
        SendRPCInternal(writer, 0, "RpcStreamingLoadedChunk");
    }

    /// <summary>
    /// Byte for byte the same layout as CallRpcStreamingLoadedChunk; only the method id differs, so
    /// the two must not share a constant.
    /// </summary>
    public void CallRpcStreamingDestroyedChunk(int chunkID, Vector2 chunkWorldPos)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcStreamingDestroyedChunk called on client.");
            return;
        }

        NetworkWriter writer = new NetworkWriter();
        writer.Write((short)0);
        writer.Write((short)2);
        writer.WritePackedUInt32((uint)kRpcRpcStreamingDestroyedChunk);
        writer.Write(GetComponent<NetworkIdentity>().netId);
        writer.WritePackedUInt32((uint)chunkID);
        writer.Write(chunkWorldPos);
        SendRPCInternal(writer, 0, "RpcStreamingDestroyedChunk");
    }

    /// <summary>
    /// Targets one streamed object by id and sets the bool chosen by valueCode. A negative id or
    /// code is still sent, through the uint cast, in its long packed form.
    /// </summary>
    public void CallRpcModifyStreamingObjectRealBool(int streamingChunkObjectID, int valueCode, bool newVal)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcModifyStreamingObjectRealBool called on client.");
            return;
        }

        NetworkWriter writer = new NetworkWriter();
        writer.Write((short)0);
        writer.Write((short)2);
        writer.WritePackedUInt32((uint)kRpcRpcModifyStreamingObjectRealBool);
        writer.Write(GetComponent<NetworkIdentity>().netId);
        writer.WritePackedUInt32((uint)streamingChunkObjectID);
        writer.WritePackedUInt32((uint)valueCode);
        writer.Write(newVal);
        SendRPCInternal(writer, 0, "RpcModifyStreamingObjectRealBool");
    }

    /// <summary>
    /// The bool goes before the string; the string write carries its own length so the reader knows
    /// where it ends.
    /// </summary>
    public void CallRpcCantPressGameplayButtons(bool cantPress, string myType)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcCantPressGameplayButtons called on client.");
            return;
        }

        NetworkWriter writer = new NetworkWriter();
        writer.Write((short)0);
        writer.Write((short)2);
        writer.WritePackedUInt32((uint)kRpcRpcCantPressGameplayButtons);
        writer.Write(GetComponent<NetworkIdentity>().netId);
        writer.Write(cantPress);
        writer.Write(myType);
        SendRPCInternal(writer, 0, "RpcCantPressGameplayButtons");
    }

    /// <summary>
    /// The player color is sent as a packed int, so a small color index costs a single byte.
    /// </summary>
    public void CallRpcClearPlayerData(int playerColor)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcClearPlayerData called on client.");
            return;
        }

        NetworkWriter writer = new NetworkWriter();
        writer.Write((short)0);
        writer.Write((short)2);
        writer.WritePackedUInt32((uint)kRpcRpcClearPlayerData);
        writer.Write(GetComponent<NetworkIdentity>().netId);
        writer.WritePackedUInt32((uint)playerColor);
        SendRPCInternal(writer, 0, "RpcClearPlayerData");
    }

    /// <summary>
    /// The byte selector widens to uint for packing. Values 0 to 240 fit in one packed byte, and
    /// 241 to 255 need two.
    /// </summary>
    public void CallRpcSetBool(byte boolType, bool setting)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcSetBool called on client.");
            return;
        }

        NetworkWriter writer = new NetworkWriter();
        writer.Write((short)0);
        writer.Write((short)2);
        writer.WritePackedUInt32((uint)kRpcRpcSetBool);
        writer.Write(GetComponent<NetworkIdentity>().netId);
        // The selector is written before the value; receivers read them back in that order.
        writer.WritePackedUInt32((uint)boolType);
        writer.Write(setting);
        SendRPCInternal(writer, 0, "RpcSetBool");
    }

    /// <summary>
    /// Same selector scheme as CallRpcSetBool but with a string payload that may have any length.
    /// </summary>
    public void CallRpcSetString(byte stringType, string setting)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcSetString called on client.");
            return;
        }

        NetworkWriter writer = new NetworkWriter();
        writer.Write((short)0);
        writer.Write((short)2);
        writer.WritePackedUInt32((uint)kRpcRpcSetString);
        writer.Write(GetComponent<NetworkIdentity>().netId);
        writer.WritePackedUInt32((uint)stringType);
        writer.Write(setting);
        SendRPCInternal(writer, 0, "RpcSetString");
    }

    /// <summary>
    /// Carries only a player id string after the header; CallRpcDisconnectNotify2 has the same
    /// layout and is told apart only by its method id.
    /// </summary>
    public void CallRpcDisconnectNotify(string playerUniqueID)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcDisconnectNotify called on client.");
            return;
        }

        NetworkWriter writer = new NetworkWriter();
        writer.Write((short)0);
        writer.Write((short)2);
        writer.WritePackedUInt32((uint)kRpcRpcDisconnectNotify);
        writer.Write(GetComponent<NetworkIdentity>().netId);
        writer.Write(playerUniqueID);
        SendRPCInternal(writer, 0, "RpcDisconnectNotify");
    }

    /// <summary>
    /// Second disconnect notice with the same single-string layout, so receivers rely entirely on
    /// the method id to choose the handler.
    /// </summary>
    public void CallRpcDisconnectNotify2(string playerUniqueID)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcDisconnectNotify2 called on client.");
            return;
        }

        NetworkWriter writer = new NetworkWriter();
        writer.Write((short)0);
        writer.Write((short)2);
        writer.WritePackedUInt32((uint)kRpcRpcDisconnectNotify2);
        writer.Write(GetComponent<NetworkIdentity>().netId);
        writer.Write(playerUniqueID);
        SendRPCInternal(writer, 0, "RpcDisconnectNotify2");
    }

    /// <summary>
    /// The id string is written before the packed int, the reverse of the parameter-type order used
    /// in the chunk calls.
    /// </summary>
    public void CallRpcSuccessfulReconnect(string playerUniqueID, int methodUsed)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcSuccessfulReconnect called on client.");
            return;
        }

        NetworkWriter writer = new NetworkWriter();
        writer.Write((short)0);
        writer.Write((short)2);
        writer.WritePackedUInt32((uint)kRpcRpcSuccessfulReconnect);
        writer.Write(GetComponent<NetworkIdentity>().netId);
        writer.Write(playerUniqueID);
        writer.WritePackedUInt32((uint)methodUsed);
        SendRPCInternal(writer, 0, "RpcSuccessfulReconnect");
    }

    /// <summary>
    /// No arguments: the message is just the header, the method id and the network id.
    /// </summary>
    public void CallRpcServerQuit()
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcServerQuit called on client.");
            return;
        }

        NetworkWriter writer = new NetworkWriter();
        writer.Write((short)0);
        writer.Write((short)2);
        writer.WritePackedUInt32((uint)kRpcRpcServerQuit);
        writer.Write(GetComponent<NetworkIdentity>().netId);
        SendRPCInternal(writer, 0, "RpcServerQuit");
    }

    /// <summary>
    /// Argument-free event; its twin CallRpcStartEndingCinematic2 differs only by method id.
    /// </summary>
    public void CallRpcStartEndingCinematic()
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcStartEndingCinematic called on client.");
            return;
        }

        NetworkWriter writer = new NetworkWriter();
        writer.Write((short)0);
        writer.Write((short)2);
        writer.WritePackedUInt32((uint)kRpcRpcStartEndingCinematic);
        writer.Write(GetComponent<NetworkIdentity>().netId);
        SendRPCInternal(writer, 0, "RpcStartEndingCinematic");
    }

    /// <summary>
    /// Same empty payload as the first ending call.
    /// </summary>
    public void CallRpcStartEndingCinematic2()
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcStartEndingCinematic2 called on client.");
            return;
        }

        NetworkWriter writer = new NetworkWriter();
        writer.Write((short)0);
        writer.Write((short)2);
        writer.WritePackedUInt32((uint)kRpcRpcStartEndingCinematic2);
        writer.Write(GetComponent<NetworkIdentity>().netId);
        SendRPCInternal(writer, 0, "RpcStartEndingCinematic2");
    }

    /// <summary>
    /// Argument-free, like the quit and ending calls.
    /// </summary>
    public void CallRpcDoOnStartHost()
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcDoOnStartHost called on client.");
            return;
        }

        NetworkWriter writer = new NetworkWriter();
        writer.Write((short)0);
        writer.Write((short)2);
        writer.WritePackedUInt32((uint)kRpcRpcDoOnStartHost);
        writer.Write(GetComponent<NetworkIdentity>().netId);
        SendRPCInternal(writer, 0, "RpcDoOnStartHost");
    }

    /// <summary>
    /// A Vector3 is written as three raw floats, so the spawn position arrives at full precision.
    /// </summary>
    public void CallRpcDoOnStartClient(Vector3 spawnPosition)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcDoOnStartClient called on client.");
            return;
        }

        NetworkWriter writer = new NetworkWriter();
        writer.Write((short)0);
        writer.Write((short)2);
        writer.WritePackedUInt32((uint)kRpcRpcDoOnStartClient);
        writer.Write(GetComponent<NetworkIdentity>().netId);
        writer.Write(spawnPosition);
        SendRPCInternal(writer, 0, "RpcDoOnStartClient");
    }

    /// <summary>
    /// Sends the agent id and its array of network ids to one client only, rather than to all
    /// clients.
    /// </summary>
    public void CallTargetRetrieveAllSlaveOwners(NetworkConnection targetConnection, NetworkInstanceId myAgentID, NetworkInstanceId[] slaveOwnerArray)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("TargetRPC Function TargetRetrieveAllSlaveOwners called on client.");
            return;
        }
        // A local client-to-server connection is not a client on the server side, so sending a
        // targeted call through it is refused with an error.
        if (targetConnection is ULocalConnectionToServer)
        {
            Debug.LogError("TargetRPC Function TargetRetrieveAllSlaveOwners called on connection to server");
            return;
        }

        NetworkWriter writer = new NetworkWriter();
        writer.Write((short)0);
        writer.Write((short)2);
        writer.WritePackedUInt32((uint)kTargetRpcTargetRetrieveAllSlaveOwners);
        writer.Write(GetComponent<NetworkIdentity>().netId);
        // NetworkInstanceId is written directly, not through a packed int cast.
        writer.Write(myAgentID);
        Unity.GeneratedNetworkCode._WriteArrayNetworkInstanceId_None(writer, slaveOwnerArray);
        SendTargetRPCInternal(targetConnection, writer, 0, "TargetRetrieveAllSlaveOwners");
    }

    /// <summary>
    /// Same target checks as above; the trait names follow the agent id as a length-prefixed string
    /// array.
    /// </summary>
    public void CallTargetRetrieveTraits(NetworkConnection targetConnection, NetworkInstanceId myAgentID, string[] traitArray)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("TargetRPC Function TargetRetrieveTraits called on client.");
            return;
        }
        if (targetConnection is ULocalConnectionToServer)
        {
            Debug.LogError("TargetRPC Function TargetRetrieveTraits called on connection to server");
            return;
        }

        NetworkWriter writer = new NetworkWriter();
        writer.Write((short)0);
        writer.Write((short)2);
        writer.WritePackedUInt32((uint)kTargetRpcTargetRetrieveTraits);
        writer.Write(GetComponent<NetworkIdentity>().netId);
        writer.Write(myAgentID);
        Unity.GeneratedNetworkCode._WriteArrayString_None(writer, traitArray);
        SendTargetRPCInternal(targetConnection, writer, 0, "TargetRetrieveTraits");
    }

    /// <summary>
    /// Short arrays use their own generated writer, so each entry keeps the 16-bit range of short.
    /// </summary>
    public void CallTargetRetrieveUsedChunks(NetworkConnection targetConnection, short[] usedChunksArray)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("TargetRPC Function TargetRetrieveUsedChunks called on client.");
            return;
        }
        if (targetConnection is ULocalConnectionToServer)
        {
            Debug.LogError("TargetRPC Function TargetRetrieveUsedChunks called on connection to server");
            return;
        }

        NetworkWriter writer = new NetworkWriter();
        writer.Write((short)0);
        writer.Write((short)2);
        writer.WritePackedUInt32((uint)kTargetRpcTargetRetrieveUsedChunks);
        writer.Write(GetComponent<NetworkIdentity>().netId);
        Unity.GeneratedNetworkCode._WriteArrayInt16_None(writer, usedChunksArray);
        SendTargetRPCInternal(targetConnection, writer, 0, "TargetRetrieveUsedChunks");
    }

    /// <summary>
    /// Sends a whole level snapshot to one client in a single message; the split calls 3, 4 and 5
    /// together carry exactly these same fields in this same order.
    /// </summary>
    public void CallTargetRetrieveLoadLevelStuff(NetworkConnection targetConnection, int gameState, Vector2[] destroyedWallArray, Vector2[] lakeArray, Vector2[] lakeLightArray, Vector2[] changedLakeColorArray, byte[] changedLakeColorByteArray, Vector2[] waterArray, Vector2[] oilArray, Vector2[] oozeArray, Vector2[] doorPositionsArray, Vector2[] windowPositionsNSArray, Vector2[] windowPositionsEWArray, string[] simpleObjectArray, Vector2[] simpleObjectPositionArray, Vector2[] bushShakingArray, int[] lightsOffArray, string[] challengesArray, string userSetSeed, bool charactersExceed, float stockPrice, bool hasLakes)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("TargetRPC Function TargetRetrieveLoadLevelStuff called on client.");
            return;
        }
        if (targetConnection is ULocalConnectionToServer)
        {
            Debug.LogError("TargetRPC Function TargetRetrieveLoadLevelStuff called on connection to server");
            return;
        }

        NetworkWriter writer = new NetworkWriter();
        writer.Write((short)0);
        writer.Write((short)2);
        writer.WritePackedUInt32((uint)kTargetRpcTargetRetrieveLoadLevelStuff);
        writer.Write(GetComponent<NetworkIdentity>().netId);
        // The game state is sent as a packed int ahead of all arrays.
        writer.WritePackedUInt32((uint)gameState);
        Unity.GeneratedNetworkCode._WriteArrayVector2_None(writer, destroyedWallArray);
        Unity.GeneratedNetworkCode._WriteArrayVector2_None(writer, lakeArray);
        Unity.GeneratedNetworkCode._WriteArrayVector2_None(writer, lakeLightArray);
        Unity.GeneratedNetworkCode._WriteArrayVector2_None(writer, changedLakeColorArray);
        // The raw byte array is written length-prefixed through WriteBytesFull instead of a
        // generated array writer, unlike every other array in this message.
        writer.WriteBytesFull(changedLakeColorByteArray);
        Unity.GeneratedNetworkCode._WriteArrayVector2_None(writer, waterArray);
        Unity.GeneratedNetworkCode._WriteArrayVector2_None(writer, oilArray);
        Unity.GeneratedNetworkCode._WriteArrayVector2_None(writer, oozeArray);
        Unity.GeneratedNetworkCode._WriteArrayVector2_None(writer, doorPositionsArray);
        Unity.GeneratedNetworkCode._WriteArrayVector2_None(writer, windowPositionsNSArray);
        Unity.GeneratedNetworkCode._WriteArrayVector2_None(writer, windowPositionsEWArray);
        Unity.GeneratedNetworkCode._WriteArrayString_None(writer, simpleObjectArray);
        Unity.GeneratedNetworkCode._WriteArrayVector2_None(writer, simpleObjectPositionArray);
        Unity.GeneratedNetworkCode._WriteArrayVector2_None(writer, bushShakingArray);
        Unity.GeneratedNetworkCode._WriteArrayInt32_None(writer, lightsOffArray);
        Unity.GeneratedNetworkCode._WriteArrayString_None(writer, challengesArray);
        // Scalar fields come last, after the final array, in the order seed, characters flag,
        // price, lakes flag.
        writer.Write(userSetSeed);
        writer.Write(charactersExceed);
        // The stock price is written as a full four-byte float.
        writer.Write(stockPrice);
        writer.Write(hasLakes);
        SendTargetRPCInternal(targetConnection, writer, 0, "TargetRetrieveLoadLevelStuff");
    }

    /// <summary>
    /// First part of the split snapshot, ending with the lake color bytes.
    /// </summary>
    public void CallTargetRetrieveLoadLevelStuff3(NetworkConnection targetConnection, int gameState, Vector2[] destroyedWallArray, Vector2[] lakeArray, Vector2[] lakeLightArray, Vector2[] changedLakeColorArray, byte[] changedLakeColorByteArray)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("TargetRPC Function TargetRetrieveLoadLevelStuff3 called on client.");
            return;
        }
        if (targetConnection is ULocalConnectionToServer)
        {
            Debug.LogError("TargetRPC Function TargetRetrieveLoadLevelStuff3 called on connection to server");
            return;
        }

        NetworkWriter writer = new NetworkWriter();
        writer.Write((short)0);
        writer.Write((short)2);
        writer.WritePackedUInt32((uint)kTargetRpcTargetRetrieveLoadLevelStuff3);
        writer.Write(GetComponent<NetworkIdentity>().netId);
        writer.WritePackedUInt32((uint)gameState);
        Unity.GeneratedNetworkCode._WriteArrayVector2_None(writer, destroyedWallArray);
        Unity.GeneratedNetworkCode._WriteArrayVector2_None(writer, lakeArray);
        Unity.GeneratedNetworkCode._WriteArrayVector2_None(writer, lakeLightArray);
        Unity.GeneratedNetworkCode._WriteArrayVector2_None(writer, changedLakeColorArray);
        // Raw bytes again go length-prefixed through WriteBytesFull.
        writer.WriteBytesFull(changedLakeColorByteArray);
        SendTargetRPCInternal(targetConnection, writer, 0, "TargetRetrieveLoadLevelStuff3");
    }

    /// <summary>
    /// Second part of the split snapshot: only the six position arrays, with no scalars.
    /// </summary>
    public void CallTargetRetrieveLoadLevelStuff4(NetworkConnection targetConnection, Vector2[] waterArray, Vector2[] oilArray, Vector2[] oozeArray, Vector2[] doorPositionsArray, Vector2[] windowPositionsNSArray, Vector2[] windowPositionsEWArray)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("TargetRPC Function TargetRetrieveLoadLevelStuff4 called on client.");
            return;
        }
        if (targetConnection is ULocalConnectionToServer)
        {
            Debug.LogError("TargetRPC Function TargetRetrieveLoadLevelStuff4 called on connection to server");
            return;
        }

        NetworkWriter writer = new NetworkWriter();
        writer.Write((short)0);
        writer.Write((short)2);
        writer.WritePackedUInt32((uint)kTargetRpcTargetRetrieveLoadLevelStuff4);
        writer.Write(GetComponent<NetworkIdentity>().netId);
        Unity.GeneratedNetworkCode._WriteArrayVector2_None(writer, waterArray);
        Unity.GeneratedNetworkCode._WriteArrayVector2_None(writer, oilArray);
        Unity.GeneratedNetworkCode._WriteArrayVector2_None(writer, oozeArray);
        Unity.GeneratedNetworkCode._WriteArrayVector2_None(writer, doorPositionsArray);
        Unity.GeneratedNetworkCode._WriteArrayVector2_None(writer, windowPositionsNSArray);
        Unity.GeneratedNetworkCode._WriteArrayVector2_None(writer, windowPositionsEWArray);
        SendTargetRPCInternal(targetConnection, writer, 0, "TargetRetrieveLoadLevelStuff4");
    }

    /// <summary>
    /// Third part of the split snapshot: object names and positions, bush, lights and challenge
    /// data, then the four trailing scalars.
    /// </summary>
    public void CallTargetRetrieveLoadLevelStuff5(NetworkConnection targetConnection, string[] simpleObjectArray, Vector2[] simpleObjectPositionArray, Vector2[] bushShakingArray, int[] lightsOffArray, string[] challengesArray, string userSetSeed, bool charactersExceed, float stockPrice, bool hasLakes)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("TargetRPC Function TargetRetrieveLoadLevelStuff5 called on client.");
            return;
        }
        if (targetConnection is ULocalConnectionToServer)
        {
            Debug.LogError("TargetRPC Function TargetRetrieveLoadLevelStuff5 called on connection to server");
            return;
        }

        NetworkWriter writer = new NetworkWriter();
        writer.Write((short)0);
        writer.Write((short)2);
        writer.WritePackedUInt32((uint)kTargetRpcTargetRetrieveLoadLevelStuff5);
        writer.Write(GetComponent<NetworkIdentity>().netId);
        Unity.GeneratedNetworkCode._WriteArrayString_None(writer, simpleObjectArray);
        Unity.GeneratedNetworkCode._WriteArrayVector2_None(writer, simpleObjectPositionArray);
        Unity.GeneratedNetworkCode._WriteArrayVector2_None(writer, bushShakingArray);
        Unity.GeneratedNetworkCode._WriteArrayInt32_None(writer, lightsOffArray);
        Unity.GeneratedNetworkCode._WriteArrayString_None(writer, challengesArray);
        writer.Write(userSetSeed);
        writer.Write(charactersExceed);
        writer.Write(stockPrice);
        writer.Write(hasLakes);
        SendTargetRPCInternal(targetConnection, writer, 0, "TargetRetrieveLoadLevelStuff5");
    }

    /// <summary>
    /// Same fields as CallTargetRetrieveLoadLevelStuff5, with chunk ids and world chunk positions
    /// appended after hasLakes, so the shared prefix decodes the same way.
    /// </summary>
    public void CallTargetRetrieveLoadLevelStuff5Streaming(NetworkConnection targetConnection, string[] simpleObjectArray, Vector2[] simpleObjectPositionArray, Vector2[] bushShakingArray, int[] lightsOffArray, string[] challengesArray, string userSetSeed, bool charactersExceed, float stockPrice, bool hasLakes, int[] chunkIDArray, Vector2[] worldChunkPosArray)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("TargetRPC Function TargetRetrieveLoadLevelStuff5Streaming called on client.");
            return;
        }
        if (targetConnection is ULocalConnectionToServer)
        {
            Debug.LogError("TargetRPC Function TargetRetrieveLoadLevelStuff5Streaming called on connection to server");
            return;
        }

        NetworkWriter writer = new NetworkWriter();
        writer.Write((short)0);
        writer.Write((short)2);
        writer.WritePackedUInt32((uint)kTargetRpcTargetRetrieveLoadLevelStuff5Streaming);
        writer.Write(GetComponent<NetworkIdentity>().netId);
        Unity.GeneratedNetworkCode._WriteArrayString_None(writer, simpleObjectArray);
        Unity.GeneratedNetworkCode._WriteArrayVector2_None(writer, simpleObjectPositionArray);
        Unity.GeneratedNetworkCode._WriteArrayVector2_None(writer, bushShakingArray);
        Unity.GeneratedNetworkCode._WriteArrayInt32_None(writer, lightsOffArray);
        Unity.GeneratedNetworkCode._WriteArrayString_None(writer, challengesArray);
        writer.Write(userSetSeed);
        writer.Write(charactersExceed);
        writer.Write(stockPrice);
        writer.Write(hasLakes);
        // Chunk ids and world positions go as separate arrays, so the caller has to keep them
        // aligned by index.
        Unity.GeneratedNetworkCode._WriteArrayInt32_None(writer, chunkIDArray);
        Unity.GeneratedNetworkCode._WriteArrayVector2_None(writer, worldChunkPosArray);
        SendTargetRPCInternal(targetConnection, writer, 0, "TargetRetrieveLoadLevelStuff5Streaming");
    }

    /// <summary>
    /// Carries no payload; reaching the target client is the whole signal, and it passes the same
    /// two server-side checks as the other targeted calls.
    /// </summary>
    public void CallTargetGotAllQuests(NetworkConnection targetConnection)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("TargetRPC Function TargetGotAllQuests called on client.");
            return;
        }
        if (targetConnection is ULocalConnectionToServer)
        {
            Debug.LogError("TargetRPC Function TargetGotAllQuests called on connection to server");
            return;
        }

        NetworkWriter writer = new NetworkWriter();
        writer.Write((short)0);
        writer.Write((short)2);
        writer.WritePackedUInt32((uint)kTargetRpcTargetGotAllQuests);
        writer.Write(GetComponent<NetworkIdentity>().netId);
        SendTargetRPCInternal(targetConnection, writer, 0, "TargetGotAllQuests");
    }


}
