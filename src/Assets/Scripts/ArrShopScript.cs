/*
 * Publishes itself as mArr in Awake, then hides its GameObject in Start.
 */
using UnityEngine;

public class ArrShopScript : MonoBehaviour {
    public static ArrShopScript mArr;
    void Awake()
    {
        mArr = this;
    }
    void Start()
    {
        gameObject.SetActive(false);
    }
}
