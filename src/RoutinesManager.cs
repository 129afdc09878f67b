/*
 * Scene object that Routine uses as its coroutine host, found or created on first access and
 * forgotten when destroyed.
 */
using UnityEngine;
 
public class RoutinesManager : MonoBehaviour 
{
    private static RoutinesManager mInstance = null;
	
	public static RoutinesManager instance 
    {
        get
        {
            // Unity treats a destroyed object as false here, so a destroyed host is replaced by
            // finding or creating another.
            if(!mInstance)
            {
                mInstance = FindObjectOfType(typeof(RoutinesManager)) as RoutinesManager;
 
                if (!mInstance)
                {
                    GameObject obj = new GameObject("RoutinesManager");
                    mInstance = obj.AddComponent<RoutinesManager>();
                }
            }
 
            return mInstance;
        }
    }

    void OnApplicationQuit()
    {
        mInstance = null;
    }

    void OnDestroy()
    {
	Debug.Log("DESTROYED");
        mInstance = null;
    }
}
