/*
 * Declares callback delegates for in-app purchases and yes/no dialogs, plus shared enums for room
 * joining, lobbies, matchmaking, state synchronization, ownership, logging, character states,
 * event receivers, gizmos, server connections and tile flags. The enums carry explicit numeric
 * values and several fix a byte or int storage type, so each member maps to one stable number.
 */
using System;
using ExitGames.Client.Photon;
using UnityEngine;

public delegate void InAppBoughtFunction();

/// <summary>
/// Receives the identifier of the item whose purchase failed.
/// </summary>
public delegate void PurchaseFailedHandler(AVInAppID id);

public delegate void YesNoDialogFunction(bool yes);

public enum JoinMode : byte
{
    Default = 0,
    CreateIfNotExists = 1,
    JoinOrRejoin = 2,
    RejoinOnly = 3,
}

internal enum JoinType : int
{
    CreateGame = 0,
    JoinGame = 1,
    JoinRandomGame = 2,
    JoinOrCreateOnDemand = 3,
}

public enum LobbyType : byte
{
    Default = 0,
    SqlLobby = 2,
    AsyncRandomLobby = 3,
}

public enum MatchmakingMode : byte
{
    FillRoom = 0,
    SerialMatching = 1,
    RandomMatching = 2,
}

public enum OnSerializeRigidBody : int
{
    OnlyVelocity = 0,
    OnlyAngularVelocity = 1,
    All = 2,
}

public enum OnSerializeTransform : int
{
    OnlyPosition = 0,
    OnlyRotation = 1,
    OnlyScale = 2,
    PositionAndRotation = 3,
    All = 4,
}

public enum OwnershipOption : int
{
    Fixed = 0,
    Takeover = 1,
    Request = 2,
}

public enum PhotonLogLevel : int
{
    ErrorsOnly = 0,
    Informational = 1,
    Full = 2,
}

public enum PickupCharacterState : int
{
    Idle = 0,
    Walking = 1,
    Trotting = 2,
    Running = 3,
    Jumping = 4,
}

/// <summary>
/// Game and Actor are separate bits, so they can be OR-ed together.
/// </summary>
[Flags]
public enum PropertyTypeFlag : byte
{
    None = 0,
    Game = 1,
    Actor = 2,
    /// <summary>
    /// Equals Game | Actor (1 | 2 = 3), so it reads as both flags set.
    /// </summary>
    GameAndActor = 3,
}

public enum ReceiverGroup : byte
{
    Others = 0,
    All = 1,
    MasterClient = 2,
}

namespace ExitGames.Client.GUI
{
    public enum GizmoType : int
    {
        WireSphere = 0,
        Sphere = 1,
        WireCube = 2,
        Cube = 3,
    }
}

public enum ServerConnection : int
{
    MasterServer = 0,
    GameServer = 1,
    NameServer = 2,
}

namespace tk2dRuntime
{
    public interface ISpriteCollectionForceBuild
    {
        bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection);
        void ForceBuild();
    }
}

/// <summary>
/// Each flag is a single bit of the top byte (1 &lt;&lt; 24, 1 &lt;&lt; 25, 1 &lt;&lt; 26), so
/// flags combine with OR.
/// </summary>
[Flags]
public enum tk2dTileFlags : int
{
    None = 0,
    FlipX = 16777216,
    FlipY = 33554432,
    Rot90 = 67108864,
}

public enum ViewSynchronization : int
{
    Off = 0,
    ReliableDeltaCompressed = 1,
    Unreliable = 2,
    UnreliableOnChange = 3,
}
