/*
 * Adds a reward's count to a per-object total stored in PlayerPrefs under "OBJECT_" plus the id,
 * then logs the new total with the reward's source; callers share one instance made on first use.
 */
using UnityEngine;

public class AddObjectManager
{
    private static AddObjectManager mInstance;

    public static AddObjectManager Instance
    {
        get
        {
            if (mInstance == null)
                mInstance = new AddObjectManager();
            return mInstance;
        }
    }

    public void AddObjectByObjectInfo(GameDefine.ObjectInfo info, int addType)
    {
        string key = "OBJECT_" + info.objectId;
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + info.objectNum);
        Debug.Log("+++ AddObjectByObjectInfo: " + info.objectNum + " of " + info.objectType + " " + info.objectId
            + " from " + (AddResourceType)addType + ", now: " + PlayerPrefs.GetInt(key, 0));
    }
}
