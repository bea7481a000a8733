/*
 * Calls MainCameraScript.Instance.SaveData when the application pauses, not when it resumes.
 */
using UnityEngine;

public class SaveGameOnPause : MonoBehaviour {
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            MainCameraScript.Instance.SaveData();
        }
    }
}
