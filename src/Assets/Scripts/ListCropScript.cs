/*
 * Shares the inspector-set Crops array through a static reference.
 */
using UnityEngine;

public class ListCropScript : MonoBehaviour {
    public static ListCropScript ListCrop;
    public GameObject[] Crops;
    void Awake()
    {
        ListCrop = this;
    }
}
