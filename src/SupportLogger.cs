/*
 * Keeps one persistent SupportLogging component for the whole process. On Start it looks for an
 * object named PunSupportLogger and creates one only if none exists. The new object survives scene
 * loads and copies this component's traffic-stats setting.
 */
using UnityEngine;

/// <summary>
/// Add this component to a prefab to log product support related information. This component will keep this GameObject persistent
/// across scene loads, so it stays active until you quit the game/process.
/// </summary>
public class SupportLogger : MonoBehaviour
{
    // enabled in Inspector, this toggles traffic stats logging.
    public bool LogTrafficStats = true;


    /// <summary>
    /// Called by Unity when the scene is loaded. This implementation creates an instance of SupportLogging, which logs some basic information to help you debug disconnects and problems.
    /// </summary>
    public void Start()
    {
        // The lookup by name stops duplicates when this runs again in later scenes. An existing
        // logger keeps the LogTrafficStats value it was first given.
        GameObject obj = GameObject.Find("PunSupportLogger");
        if (obj == null)
        {
            obj = new GameObject("PunSupportLogger");
            DontDestroyOnLoad(obj);
            SupportLogging logger = obj.AddComponent<SupportLogging>();
            logger.LogTrafficStats = this.LogTrafficStats;
        }
    }
}
