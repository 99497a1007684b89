/*
 * Gives each MonoBehaviour type T one shared instance, found lazily. The first read of Instance
 * searches the scene for a T, and if none exists it creates a new GameObject carrying T. Later
 * reads return the cached reference until Unity's null check reports that object destroyed, which
 * starts a new search.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static readonly object padlock = new object();
    protected static T instance;
    public static T Instance
    {
        get
        {
            lock (padlock)
            {             
                if (instance == null)
                {
                    //find it
                    instance = (T)FindObjectOfType(typeof(T));
                    if (instance == null)
                    {
                        Debug.LogWarning("An instance of " + typeof(T) + " was needed in the scene, but there is none, so one was created");

                        GameObject singletonObject = new GameObject();
                        instance = singletonObject.AddComponent<T>();                        
                    }
                }
                return instance;
            }
        }
    }
}
