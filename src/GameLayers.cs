/*
 * Physics layer numbers and the bit masks built from them. Each mask sets bit n for layer n, so
 * PlayerCollisionMask is 1 << 14 = 16384. HiddenCarUnlockPanel uses CHARACTER_SELECT_LAYER
 * directly as a layer number.
 */
using UnityEngine;

public class GameLayers : MonoBehaviour
{
    public static int UIMask = 1 << UI_LAYER;
    public const int PlayerCollisionMask = 1 << PLAYER_LAYER;
    /// <summary>
    /// The bits are summed rather than ORed, which gives the same result only because every listed
    /// layer is distinct.
    /// </summary>
    public const int VehicleCollisionMask = (1 << PLAYER_LAYER) + (1 << NON_HOSTILE_VEHICLE_LAYER) + (1 << HOSTILE_VEHICLE_LAYER) + (1 << NON_DESTRUCTABLE_PROPS_LAYER) + (1 << BUILDING_LAYER);
    public const int NonHostileVehicleCollisionMask = (1 << NON_HOSTILE_VEHICLE_LAYER);
    /// <summary>
    /// Inverted, so it covers every layer except UI and the two vehicle layers.
    /// </summary>
    public const int AllButVehiclesMask = ~((1 << UI_LAYER) + (1 << NON_HOSTILE_VEHICLE_LAYER) + (1 << HOSTILE_VEHICLE_LAYER));
    public const int PropCollisionMask = 1 << PROPS_LAYER | 1 << COLLIDABLE_PROP_LAYER;
    public static int BuildingCollisionMask = 1 << BUILDING_LAYER | 1 << CANAL_LAYER;
    public static int TunnelMask = 1 << TUNNEL_COLLIDER_LAYER;
    public static int PlayerDrivingCollisionMask = 1 << NON_DESTRUCTABLE_PROPS_LAYER | 1 << BUILDING_LAYER;
    public static int RoadMask = 1 << ROAD_LAYER;
    public static int GameCameraMask = 1 << GAME_CAMERA;
    public static int CharacterSelectMask = 1 << CHARACTER_SELECT_LAYER;

    /// <summary>
    /// These numbers must match the project's layer settings. The masks above use them before they
    /// appear, which constant declarations allow.
    /// </summary>
    public const int UI_LAYER = 5;
    public const int PLAYER_LAYER = 14;
    public const int NON_HOSTILE_VEHICLE_LAYER = 12;
    public const int HOSTILE_VEHICLE_LAYER = 13;
    public const int PROPS_LAYER = 15;
    public const int BUILDING_LAYER = 16;
    public const int COLLIDABLE_PROP_LAYER = 23;
    public const int DESTROYED_PROPS_LAYER = 17;
    public const int NON_DESTRUCTABLE_PROPS_LAYER = 18;
    public const int TUNNEL_COLLIDER_LAYER = 19;
    public const int FLAG_LAYER = 20;
    public const int CHARACTER_SELECT_LAYER = 21;
    public const int ROAD_LAYER = 22;
    public const int GAME_CAMERA = 24;
    public const int CANAL_LAYER = 25;
}
