/*
 * Connects ObjectMult to UNet's RPC messaging in both directions. The static InvokeRpc… handlers
 * run on the receiving client. Each one checks that a client is active, reads its arguments off
 * the NetworkReader in a fixed order, and passes them to the matching instance method on the
 * ObjectMult behind obj. The CallRpc… methods run on the server. Each one builds a fresh
 * NetworkWriter holding a message header, a method hash and this object's netId, appends its
 * arguments, and gives the writer to SendRPCInternal on channel 0. Sender and receiver share
 * nothing but the wire layout, so the field order written for an RPC must equal the order read for
 * it.
 */
using UnityEngine;
using UnityEngine.Networking;
using Unity;

public partial class ObjectMult : ObjectMultPlayfield
{
    /// <summary>
    /// Reads one string and forwards it. The (NetworkBehaviour, NetworkReader) signature is the
    /// shape UNet's NetworkBehaviour uses for incoming-call delegates. obj is cast straight to
    /// ObjectMult, so any other NetworkBehaviour type arriving here throws InvalidCastException
    /// instead of being skipped.
    /// </summary>
    protected static void InvokeRpcRpcDisconnectNotify(NetworkBehaviour obj, NetworkReader reader)
    {
        // NetworkClient.active is false only when no client runs in this process, as on a
        // dedicated server. On a host it is true, so the handler also runs there. Returning before
        // any read leaves the reader unconsumed.
        if (!NetworkClient.active)
        {
            Debug.LogError("RPC RpcDisconnectNotify called on server.");
            return;
        }
        ((ObjectMult)obj).RpcDisconnectNotify(reader.ReadString());
    }

    /// <summary>
    /// Same layout as RpcDisconnectNotify, exactly one string, so the two differ only in which
    /// instance method receives it.
    /// </summary>
    protected static void InvokeRpcRpcDisconnectNotify2(NetworkBehaviour obj, NetworkReader reader)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("RPC RpcDisconnectNotify2 called on server.");
            return;
        }
        ((ObjectMult)obj).RpcDisconnectNotify2(reader.ReadString());
    }

    /// <summary>
    /// C# evaluates arguments left to right, so the string is read before the packed integer,
    /// matching the parameter order. The packed value comes back as uint and is cast to int,
    /// unchecked by default. A sender's -1 travels as 4294967295 and returns as -1, while 7 stays
    /// 7.
    /// </summary>
    protected static void InvokeRpcRpcSuccessfulReconnect(NetworkBehaviour obj, NetworkReader reader)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("RPC RpcSuccessfulReconnect called on server.");
            return;
        }
        ((ObjectMult)obj).RpcSuccessfulReconnect(reader.ReadString(), (int)reader.ReadPackedUInt32());
    }

    /// <summary>
    /// Carries no payload; the reader is never touched.
    /// </summary>
    protected static void InvokeRpcRpcServerQuit(NetworkBehaviour obj, NetworkReader reader)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("RPC RpcServerQuit called on server.");
            return;
        }
        ((ObjectMult)obj).RpcServerQuit();
    }

    /// <summary>
    /// Payload-free like RpcServerQuit; only the client-active check runs before the call.
    /// </summary>
    protected static void InvokeRpcRpcStartEndingCinematic(NetworkBehaviour obj, NetworkReader reader)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("RPC RpcStartEndingCinematic called on server.");
            return;
        }
        ((ObjectMult)obj).RpcStartEndingCinematic();
    }

    /// <summary>
    /// A separate entry point with the same empty payload as RpcStartEndingCinematic.
    /// </summary>
    protected static void InvokeRpcRpcStartEndingCinematic2(NetworkBehaviour obj, NetworkReader reader)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("RPC RpcStartEndingCinematic2 called on server.");
            return;
        }
        ((ObjectMult)obj).RpcStartEndingCinematic2();
    }

    /// <summary>
    /// No arguments are read; the handler just forwards to RpcDoOnStartHost on a live client.
    /// </summary>
    protected static void InvokeRpcRpcDoOnStartHost(NetworkBehaviour obj, NetworkReader reader)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("RPC RpcDoOnStartHost called on server.");
            return;
        }
        ((ObjectMult)obj).RpcDoOnStartHost();
    }

    /// <summary>
    /// Reads a single Vector3, three floats in UNet's reader, before calling RpcDoOnStartClient.
    /// </summary>
    protected static void InvokeRpcRpcDoOnStartClient(NetworkBehaviour obj, NetworkReader reader)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("RPC RpcDoOnStartClient called on server.");
            return;
        }
        ((ObjectMult)obj).RpcDoOnStartClient(reader.ReadVector3());
    }

    /// <summary>
    /// Target RPCs address one connection, so the first argument is not read from the stream.
    /// ClientScene.readyConnection, the local client's connection, is passed in its place. The
    /// payload is one NetworkInstanceId followed by an instance-id array read through a
    /// GeneratedNetworkCode helper.
    /// </summary>
    protected static void InvokeRpcTargetRetrieveAllSlaveOwners(NetworkBehaviour obj, NetworkReader reader)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("TargetRPC TargetRetrieveAllSlaveOwners called on server.");
            return;
        }
        ((ObjectMult)obj).TargetRetrieveAllSlaveOwners(ClientScene.readyConnection, reader.ReadNetworkId(), GeneratedNetworkCode._ReadArrayNetworkInstanceId_None(reader));
    }

    /// <summary>
    /// Reads a NetworkInstanceId, then a string array, in that order.
    /// </summary>
    protected static void InvokeRpcTargetRetrieveTraits(NetworkBehaviour obj, NetworkReader reader)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("TargetRPC TargetRetrieveTraits called on server.");
            return;
        }
        ((ObjectMult)obj).TargetRetrieveTraits(ClientScene.readyConnection, reader.ReadNetworkId(), GeneratedNetworkCode._ReadArrayString_None(reader));
    }

    /// <summary>
    /// The only payload is an Int16 (short) array; the connection again comes from
    /// ClientScene.readyConnection.
    /// </summary>
    protected static void InvokeRpcTargetRetrieveUsedChunks(NetworkBehaviour obj, NetworkReader reader)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("TargetRPC TargetRetrieveUsedChunks called on server.");
            return;
        }
        ((ObjectMult)obj).TargetRetrieveUsedChunks(ClientScene.readyConnection, GeneratedNetworkCode._ReadArrayInt16_None(reader));
    }

    /// <summary>
    /// Largest payload here, with 21 values read in this exact sequence. First a packed int, four
    /// Vector2 arrays, a length-prefixed byte array and six more Vector2 arrays. Then a string
    /// array, two Vector2 arrays, an int array and a string array. Last come a string, a bool, a
    /// float and a bool. Any reordered or inserted field on either side shifts every later read and
    /// corrupts the rest of the call.
    /// </summary>
    protected static void InvokeRpcTargetRetrieveLoadLevelStuff(NetworkBehaviour obj, NetworkReader reader)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("TargetRPC TargetRetrieveLoadLevelStuff called on server.");
            return;
        }
        ((ObjectMult)obj).TargetRetrieveLoadLevelStuff(ClientScene.readyConnection, (int)reader.ReadPackedUInt32(), GeneratedNetworkCode._ReadArrayVector2_None(reader), GeneratedNetworkCode._ReadArrayVector2_None(reader), GeneratedNetworkCode._ReadArrayVector2_None(reader), GeneratedNetworkCode._ReadArrayVector2_None(reader), reader.ReadBytesAndSize(), GeneratedNetworkCode._ReadArrayVector2_None(reader), GeneratedNetworkCode._ReadArrayVector2_None(reader), GeneratedNetworkCode._ReadArrayVector2_None(reader), GeneratedNetworkCode._ReadArrayVector2_None(reader), GeneratedNetworkCode._ReadArrayVector2_None(reader), GeneratedNetworkCode._ReadArrayVector2_None(reader), GeneratedNetworkCode._ReadArrayString_None(reader), GeneratedNetworkCode._ReadArrayVector2_None(reader), GeneratedNetworkCode._ReadArrayVector2_None(reader), GeneratedNetworkCode._ReadArrayInt32_None(reader), GeneratedNetworkCode._ReadArrayString_None(reader), reader.ReadString(), reader.ReadBoolean(), (float)reader.ReadSingle(), reader.ReadBoolean());
    }

    /// <summary>
    /// Reads the same types as the first six values of TargetRetrieveLoadLevelStuff: a packed int,
    /// four Vector2 arrays and the byte array.
    /// </summary>
    protected static void InvokeRpcTargetRetrieveLoadLevelStuff3(NetworkBehaviour obj, NetworkReader reader)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("TargetRPC TargetRetrieveLoadLevelStuff3 called on server.");
            return;
        }
        ((ObjectMult)obj).TargetRetrieveLoadLevelStuff3(ClientScene.readyConnection, (int)reader.ReadPackedUInt32(), GeneratedNetworkCode._ReadArrayVector2_None(reader), GeneratedNetworkCode._ReadArrayVector2_None(reader), GeneratedNetworkCode._ReadArrayVector2_None(reader), GeneratedNetworkCode._ReadArrayVector2_None(reader), reader.ReadBytesAndSize());
    }

    /// <summary>
    /// Six Vector2 arrays and nothing else. Their types match positions seven through twelve of
    /// TargetRetrieveLoadLevelStuff.
    /// </summary>
    protected static void InvokeRpcTargetRetrieveLoadLevelStuff4(NetworkBehaviour obj, NetworkReader reader)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("TargetRPC TargetRetrieveLoadLevelStuff4 called on server.");
            return;
        }
        ((ObjectMult)obj).TargetRetrieveLoadLevelStuff4(ClientScene.readyConnection, GeneratedNetworkCode._ReadArrayVector2_None(reader), GeneratedNetworkCode._ReadArrayVector2_None(reader), GeneratedNetworkCode._ReadArrayVector2_None(reader), GeneratedNetworkCode._ReadArrayVector2_None(reader), GeneratedNetworkCode._ReadArrayVector2_None(reader), GeneratedNetworkCode._ReadArrayVector2_None(reader));
    }

    /// <summary>
    /// Nine values whose types equal the final nine of TargetRetrieveLoadLevelStuff. Read one after
    /// another, Stuff3, Stuff4 and Stuff5 therefore cover the same 6 + 6 + 9 = 21 typed fields as
    /// the single large call.
    /// </summary>
    protected static void InvokeRpcTargetRetrieveLoadLevelStuff5(NetworkBehaviour obj, NetworkReader reader)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("TargetRPC TargetRetrieveLoadLevelStuff5 called on server.");
            return;
        }
        ((ObjectMult)obj).TargetRetrieveLoadLevelStuff5(ClientScene.readyConnection, GeneratedNetworkCode._ReadArrayString_None(reader), GeneratedNetworkCode._ReadArrayVector2_None(reader), GeneratedNetworkCode._ReadArrayVector2_None(reader), GeneratedNetworkCode._ReadArrayInt32_None(reader), GeneratedNetworkCode._ReadArrayString_None(reader), reader.ReadString(), reader.ReadBoolean(), (float)reader.ReadSingle(), reader.ReadBoolean());
    }

    /// <summary>
    /// Same first nine reads as TargetRetrieveLoadLevelStuff5, then two more, an int array and a
    /// Vector2 array, for eleven values in all.
    /// </summary>
    protected static void InvokeRpcTargetRetrieveLoadLevelStuff5Streaming(NetworkBehaviour obj, NetworkReader reader)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("TargetRPC TargetRetrieveLoadLevelStuff5Streaming called on server.");
            return;
        }
        ((ObjectMult)obj).TargetRetrieveLoadLevelStuff5Streaming(ClientScene.readyConnection, GeneratedNetworkCode._ReadArrayString_None(reader), GeneratedNetworkCode._ReadArrayVector2_None(reader), GeneratedNetworkCode._ReadArrayVector2_None(reader), GeneratedNetworkCode._ReadArrayInt32_None(reader), GeneratedNetworkCode._ReadArrayString_None(reader), reader.ReadString(), reader.ReadBoolean(), (float)reader.ReadSingle(), reader.ReadBoolean(), GeneratedNetworkCode._ReadArrayInt32_None(reader), GeneratedNetworkCode._ReadArrayVector2_None(reader));
    }

    /// <summary>
    /// Pure signal with no payload; the target connection is supplied locally.
    /// </summary>
    protected static void InvokeRpcTargetGotAllQuests(NetworkBehaviour obj, NetworkReader reader)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("TargetRPC TargetGotAllQuests called on server.");
            return;
        }
        ((ObjectMult)obj).TargetGotAllQuests(ClientScene.readyConnection);
    }

    /// <summary>
    /// Fixed 20-value layout read left to right: a packed int, a string, five NetworkInstanceIds,
    /// six strings, then seven packed ints. Each packed int is cast back from uint to int, so a
    /// negative count sent as its uint bit pattern round-trips unchanged.
    /// </summary>
    protected static void InvokeRpcTargetRetrieveQuests(NetworkBehaviour obj, NetworkReader reader)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("TargetRPC TargetRetrieveQuests called on server.");
            return;
        }
        ((ObjectMult)obj).TargetRetrieveQuests(ClientScene.readyConnection, (int)reader.ReadPackedUInt32(), reader.ReadString(), reader.ReadNetworkId(), reader.ReadNetworkId(), reader.ReadNetworkId(), reader.ReadNetworkId(), reader.ReadNetworkId(), reader.ReadString(), reader.ReadString(), reader.ReadString(), reader.ReadString(), reader.ReadString(), reader.ReadString(), (int)reader.ReadPackedUInt32(), (int)reader.ReadPackedUInt32(), (int)reader.ReadPackedUInt32(), (int)reader.ReadPackedUInt32(), (int)reader.ReadPackedUInt32(), (int)reader.ReadPackedUInt32(), (int)reader.ReadPackedUInt32());
    }

    /// <summary>
    /// No payload; only the local ready connection is passed through.
    /// </summary>
    protected static void InvokeRpcTargetCheckIfOnHomeBaseCharacterSelect(NetworkBehaviour obj, NetworkReader reader)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("TargetRPC TargetCheckIfOnHomeBaseCharacterSelect called on server.");
            return;
        }
        ((ObjectMult)obj).TargetCheckIfOnHomeBaseCharacterSelect(ClientScene.readyConnection);
    }

    /// <summary>
    /// Empty payload; the call is reached only when a client is active.
    /// </summary>
    protected static void InvokeRpcTargetPlayerReady(NetworkBehaviour obj, NetworkReader reader)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("TargetRPC TargetPlayerReady called on server.");
            return;
        }
        ((ObjectMult)obj).TargetPlayerReady(ClientScene.readyConnection);
    }

    /// <summary>
    /// Empty payload, same shape as TargetPlayerReady.
    /// </summary>
    protected static void InvokeRpcTargetReadyForObjects(NetworkBehaviour obj, NetworkReader reader)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("TargetRPC TargetReadyForObjects called on server.");
            return;
        }
        ((ObjectMult)obj).TargetReadyForObjects(ClientScene.readyConnection);
    }

    /// <summary>
    /// Reads exactly four strings in order and passes them positionally.
    /// </summary>
    protected static void InvokeRpcTargetSetNewCharacterEveryLevel(NetworkBehaviour obj, NetworkReader reader)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("TargetRPC TargetSetNewCharacterEveryLevel called on server.");
            return;
        }
        ((ObjectMult)obj).TargetSetNewCharacterEveryLevel(ClientScene.readyConnection, reader.ReadString(), reader.ReadString(), reader.ReadString(), reader.ReadString());
    }

    /// <summary>
    /// Two string arrays, read first and then second, so the sender's argument order decides which
    /// parameter each lands in.
    /// </summary>
    protected static void InvokeRpcTargetRetrieveSyringes(NetworkBehaviour obj, NetworkReader reader)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("TargetRPC TargetRetrieveSyringes called on server.");
            return;
        }
        ((ObjectMult)obj).TargetRetrieveSyringes(ClientScene.readyConnection, GeneratedNetworkCode._ReadArrayString_None(reader), GeneratedNetworkCode._ReadArrayString_None(reader));
    }

    /// <summary>
    /// Server-side sender. Nothing is written when NetworkServer.active is false, so calling this
    /// on a pure client only logs an error. The message runs: length slot, type 2, method hash,
    /// this object's netId, the target's NetworkInstanceId, then two bools. Receivers decode in
    /// that order.
    /// </summary>
    public void CallRpcAttackMeleeObject(UnityEngine.Networking.NetworkInstanceId attackObjectID, bool specialAbility, bool specialLunge)
    {
        // Checked before any allocation, so a rejected call costs only the log line.
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcAttackMeleeObject called on client.");
            return;
        }

        // A new writer per call, so no two messages share buffered bytes.
        NetworkWriter networkWriter = new NetworkWriter();
        // Reserves a 16-bit slot for the message length, which UNet fills in once the message is
        // finished before sending.
        networkWriter.Write((short)0);
        // 2 is UNet's MsgType.Rpc, the type under which client-bound RPC messages are dispatched.
        networkWriter.Write((short)2);
        // The kRpc… hash tells the receiver which RPC this is. It is written packed, and the
        // receiver picks its handler by this number.
        networkWriter.WritePackedUInt32((uint)kRpcRpcAttackMeleeObject);
        // GetComponent runs on every call. The netId lets each receiving client resolve the same
        // networked object before dispatching.
        networkWriter.Write(GetComponent<NetworkIdentity>().netId);
        networkWriter.Write(attackObjectID);
        networkWriter.Write(specialAbility);
        networkWriter.Write(specialLunge);
        // Hands the finished writer to SendRPCInternal on channel index 0 along with the RPC's
        // name.
        SendRPCInternal(networkWriter, 0, "RpcAttackMeleeObject");
    }

    /// <summary>
    /// Same header as RpcAttackMeleeObject, but a Vector2 aim point of two floats replaces the
    /// target id ahead of the two bools.
    /// </summary>
    public void CallRpcAttackMeleePos(UnityEngine.Vector2 aimPosition, bool specialAbility, bool specialLunge)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcAttackMeleePos called on client.");
            return;
        }

        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)2);
        networkWriter.WritePackedUInt32((uint)kRpcRpcAttackMeleePos);
        networkWriter.Write(GetComponent<NetworkIdentity>().netId);
        networkWriter.Write(aimPosition);
        networkWriter.Write(specialAbility);
        networkWriter.Write(specialLunge);
        SendRPCInternal(networkWriter, 0, "RpcAttackMeleePos");
    }

    /// <summary>
    /// Seven arguments follow the netId. bulletNetID and NPCAngle are ints sent as packed uint. An
    /// angle of -90 becomes 4294967206 and takes the widest packed form, and an int cast on the
    /// receiving side restores -90. A small non-negative value such as 45 fits in one byte.
    /// </summary>
    public void CallRpcAttackProjectileObject(UnityEngine.Networking.NetworkInstanceId attackObjectID, bool specialAbility, bool silenced, bool rubber, int bulletNetID, string bulletStatusEffect, int NPCAngle)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcAttackProjectileObject called on client.");
            return;
        }

        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)2);
        networkWriter.WritePackedUInt32((uint)kRpcRpcAttackProjectileObject);
        networkWriter.Write(GetComponent<NetworkIdentity>().netId);
        networkWriter.Write(attackObjectID);
        networkWriter.Write(specialAbility);
        networkWriter.Write(silenced);
        networkWriter.Write(rubber);
        networkWriter.WritePackedUInt32((uint)bulletNetID);
        networkWriter.Write(bulletStatusEffect);
        networkWriter.WritePackedUInt32((uint)NPCAngle);
        SendRPCInternal(networkWriter, 0, "RpcAttackProjectileObject");
    }

    /// <summary>
    /// Like RpcAttackProjectileObject without NPCAngle, with a Vector2 aim position in place of the
    /// target id.
    /// </summary>
    public void CallRpcAttackProjectilePos(UnityEngine.Vector2 aimPosition, bool specialAbility, bool silenced, bool rubber, int bulletNetID, string bulletStatusEffect)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcAttackProjectilePos called on client.");
            return;
        }

        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)2);
        networkWriter.WritePackedUInt32((uint)kRpcRpcAttackProjectilePos);
        networkWriter.Write(GetComponent<NetworkIdentity>().netId);
        networkWriter.Write(aimPosition);
        networkWriter.Write(specialAbility);
        networkWriter.Write(silenced);
        networkWriter.Write(rubber);
        networkWriter.WritePackedUInt32((uint)bulletNetID);
        networkWriter.Write(bulletStatusEffect);
        SendRPCInternal(networkWriter, 0, "RpcAttackProjectilePos");
    }

    /// <summary>
    /// Header-only message: length slot, type, hash and netId, with no arguments.
    /// </summary>
    public void CallRpcStartedFireGhostBlaster()
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcStartedFireGhostBlaster called on client.");
            return;
        }

        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)2);
        networkWriter.WritePackedUInt32((uint)kRpcRpcStartedFireGhostBlaster);
        networkWriter.Write(GetComponent<NetworkIdentity>().netId);
        SendRPCInternal(networkWriter, 0, "RpcStartedFireGhostBlaster");
    }

    /// <summary>
    /// Two arrays bracket three bools, and both go through GeneratedNetworkCode array writers.
    /// Nothing here ties the length of aimPosition to the length of bulletNetID.
    /// </summary>
    public void CallRpcAttackProjectilePosMore(UnityEngine.Vector2[] aimPosition, bool specialAbility, bool silenced, bool rubber, int[] bulletNetID)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcAttackProjectilePosMore called on client.");
            return;
        }

        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)2);
        networkWriter.WritePackedUInt32((uint)kRpcRpcAttackProjectilePosMore);
        networkWriter.Write(GetComponent<NetworkIdentity>().netId);
        GeneratedNetworkCode._WriteArrayVector2_None(networkWriter, aimPosition);
        networkWriter.Write(specialAbility);
        networkWriter.Write(silenced);
        networkWriter.Write(rubber);
        GeneratedNetworkCode._WriteArrayInt32_None(networkWriter, bulletNetID);
        SendRPCInternal(networkWriter, 0, "RpcAttackProjectilePosMore");
    }

    /// <summary>
    /// Header-only, like RpcStartedFireGhostBlaster.
    /// </summary>
    public void CallRpcStopHoldAttack()
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcStopHoldAttack called on client.");
            return;
        }

        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)2);
        networkWriter.WritePackedUInt32((uint)kRpcRpcStopHoldAttack);
        networkWriter.Write(GetComponent<NetworkIdentity>().netId);
        SendRPCInternal(networkWriter, 0, "RpcStopHoldAttack");
    }

    /// <summary>
    /// Sends one Vector2 after the netId.
    /// </summary>
    public void CallRpcSendHoldAttackAimPoint(UnityEngine.Vector2 myAimPoint)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcSendHoldAttackAimPoint called on client.");
            return;
        }

        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)2);
        networkWriter.WritePackedUInt32((uint)kRpcRpcSendHoldAttackAimPoint);
        networkWriter.Write(GetComponent<NetworkIdentity>().netId);
        networkWriter.Write(myAimPoint);
        SendRPCInternal(networkWriter, 0, "RpcSendHoldAttackAimPoint");
    }

    /// <summary>
    /// Carries a single NetworkInstanceId naming the object thrown at.
    /// </summary>
    public void CallRpcThrowItemAtObject(UnityEngine.Networking.NetworkInstanceId attackObjectID)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcThrowItemAtObject called on client.");
            return;
        }

        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)2);
        networkWriter.WritePackedUInt32((uint)kRpcRpcThrowItemAtObject);
        networkWriter.Write(GetComponent<NetworkIdentity>().netId);
        networkWriter.Write(attackObjectID);
        SendRPCInternal(networkWriter, 0, "RpcThrowItemAtObject");
    }

    /// <summary>
    /// Position counterpart of RpcThrowItemAtObject, with one Vector2 as the payload.
    /// </summary>
    public void CallRpcThrowItemAtPos(UnityEngine.Vector2 aimPosition)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcThrowItemAtPos called on client.");
            return;
        }

        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)2);
        networkWriter.WritePackedUInt32((uint)kRpcRpcThrowItemAtPos);
        networkWriter.Write(GetComponent<NetworkIdentity>().netId);
        networkWriter.Write(aimPosition);
        SendRPCInternal(networkWriter, 0, "RpcThrowItemAtPos");
    }

    /// <summary>
    /// A single NetworkInstanceId follows the netId.
    /// </summary>
    public void CallRpcMeleeHitObjectFake(UnityEngine.Networking.NetworkInstanceId objectID)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcMeleeHitObjectFake called on client.");
            return;
        }

        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)2);
        networkWriter.WritePackedUInt32((uint)kRpcRpcMeleeHitObjectFake);
        networkWriter.Write(GetComponent<NetworkIdentity>().netId);
        networkWriter.Write(objectID);
        SendRPCInternal(networkWriter, 0, "RpcMeleeHitObjectFake");
    }

    /// <summary>
    /// The id goes first and the melee-type string second; the receiver must read them in that
    /// order.
    /// </summary>
    public void CallRpcMeleeHitAftermath(UnityEngine.Networking.NetworkInstanceId otherAgentNetID, string meleeType)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcMeleeHitAftermath called on client.");
            return;
        }

        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)2);
        networkWriter.WritePackedUInt32((uint)kRpcRpcMeleeHitAftermath);
        networkWriter.Write(GetComponent<NetworkIdentity>().netId);
        networkWriter.Write(otherAgentNetID);
        networkWriter.Write(meleeType);
        SendRPCInternal(networkWriter, 0, "RpcMeleeHitAftermath");
    }

    /// <summary>
    /// A Vector2 position, then one bool.
    /// </summary>
    public void CallRpcDestroyObjectSimple(UnityEngine.Vector2 objectPos, bool destroyingDisappear)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcDestroyObjectSimple called on client.");
            return;
        }

        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)2);
        networkWriter.WritePackedUInt32((uint)kRpcRpcDestroyObjectSimple);
        networkWriter.Write(GetComponent<NetworkIdentity>().netId);
        networkWriter.Write(objectPos);
        networkWriter.Write(destroyingDisappear);
        SendRPCInternal(networkWriter, 0, "RpcDestroyObjectSimple");
    }

    /// <summary>
    /// Single Vector2 payload.
    /// </summary>
    public void CallRpcStopBushShaking(UnityEngine.Vector2 objectPos)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcStopBushShaking called on client.");
            return;
        }

        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)2);
        networkWriter.WritePackedUInt32((uint)kRpcRpcStopBushShaking);
        networkWriter.Write(GetComponent<NetworkIdentity>().netId);
        networkWriter.Write(objectPos);
        SendRPCInternal(networkWriter, 0, "RpcStopBushShaking");
    }

    /// <summary>
    /// Single bool payload.
    /// </summary>
    public void CallRpcAgentJump(bool stomping)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcAgentJump called on client.");
            return;
        }

        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)2);
        networkWriter.WritePackedUInt32((uint)kRpcRpcAgentJump);
        networkWriter.Write(GetComponent<NetworkIdentity>().netId);
        networkWriter.Write(stomping);
        SendRPCInternal(networkWriter, 0, "RpcAgentJump");
    }

    /// <summary>
    /// Five fields in order: a Quaternion, a float, a bool, a NetworkInstanceId and a Vector2
    /// velocity.
    /// </summary>
    public void CallRpcKnockBack(UnityEngine.Quaternion myAngle, float strength, bool offset, UnityEngine.Networking.NetworkInstanceId otherAgentNetID, UnityEngine.Vector2 myVelocity)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcKnockBack called on client.");
            return;
        }

        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)2);
        networkWriter.WritePackedUInt32((uint)kRpcRpcKnockBack);
        networkWriter.Write(GetComponent<NetworkIdentity>().netId);
        networkWriter.Write(myAngle);
        networkWriter.Write(strength);
        networkWriter.Write(offset);
        networkWriter.Write(otherAgentNetID);
        networkWriter.Write(myVelocity);
        SendRPCInternal(networkWriter, 0, "RpcKnockBack");
    }

    /// <summary>
    /// chunkID is packed. Chunk 3 costs one byte, while a negative id would take the widest form.
    /// onlyIndoors follows as a bool.
    /// </summary>
    public void CallRpcTurnOffLights(int chunkID, bool onlyIndoors)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcTurnOffLights called on client.");
            return;
        }

        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)2);
        networkWriter.WritePackedUInt32((uint)kRpcRpcTurnOffLights);
        networkWriter.Write(GetComponent<NetworkIdentity>().netId);
        networkWriter.WritePackedUInt32((uint)chunkID);
        networkWriter.Write(onlyIndoors);
        SendRPCInternal(networkWriter, 0, "RpcTurnOffLights");
    }

    /// <summary>
    /// After the id come two packed ints for the team sizes, and the string comes last.
    /// </summary>
    public void CallRpcInteractSuccess(UnityEngine.Networking.NetworkInstanceId myNetID, int teamSize, int otherTeamSize, string talkString)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcInteractSuccess called on client.");
            return;
        }

        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)2);
        networkWriter.WritePackedUInt32((uint)kRpcRpcInteractSuccess);
        networkWriter.Write(GetComponent<NetworkIdentity>().netId);
        networkWriter.Write(myNetID);
        networkWriter.WritePackedUInt32((uint)teamSize);
        networkWriter.WritePackedUInt32((uint)otherTeamSize);
        networkWriter.Write(talkString);
        SendRPCInternal(networkWriter, 0, "RpcInteractSuccess");
    }

    /// <summary>
    /// Header-only; no arguments are written.
    /// </summary>
    public void CallRpcStopInteract()
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcStopInteract called on client.");
            return;
        }

        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)2);
        networkWriter.WritePackedUInt32((uint)kRpcRpcStopInteract);
        networkWriter.Write(GetComponent<NetworkIdentity>().netId);
        SendRPCInternal(networkWriter, 0, "RpcStopInteract");
    }

    /// <summary>
    /// Single Vector2 payload naming the object's position.
    /// </summary>
    public void CallRpcInteractSuccessSimpleObject(UnityEngine.Vector2 objectPos)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcInteractSuccessSimpleObject called on client.");
            return;
        }

        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)2);
        networkWriter.WritePackedUInt32((uint)kRpcRpcInteractSuccessSimpleObject);
        networkWriter.Write(GetComponent<NetworkIdentity>().netId);
        networkWriter.Write(objectPos);
        SendRPCInternal(networkWriter, 0, "RpcInteractSuccessSimpleObject");
    }

    
}
