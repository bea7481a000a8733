/*
 * Rebuilds saved MaySXBanhMyScript machines from the "ListBanhMy" key in Start and writes them
 * back in SaveData, keeping the live instances in the static ListMay.
 */
using System.Collections.Generic;
using UnityEngine;

public class ListBanhMyScript : MonoBehaviour
{
    public static List<GameObject> ListMay = new List<GameObject>();
    public GameObject prefMay;
    public static ListBanhMyScript mList;
    void Awake()
    {
        mList = this;
        // ListMay is static and outlives a scene load, so clearing it here drops entries from a
        // previous load before Start refills it.
        ListMay.Clear();
    }
    // Use this for initialization
    void Start()
    {
        SetData();
    }
    void SetData()
    {
        string save = PlayerPrefs.GetString("ListBanhMy");
        if (save != null && save != string.Empty)
        {
            string[] value = save.Split('@');
            print("value.Length" + value.Length);
            foreach (var item in value)
            {
                if (item != null && item != string.Empty)
                {
                    GameObject d = Instantiate(prefMay, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                    d.GetComponent<MaySXBanhMyScript>().SetData(item);
                    ListMay.Add(d);
                }
            }
        }
    }
    public void SaveData()
    {
        string save = string.Empty;
        foreach (var item in ListMay)
        {
            save += item.GetComponent<MaySXBanhMyScript>().GetData() + "@";
        }
        if (save != string.Empty && save != null)
        {
            // Strips the trailing '@': records "a" and "b" build "a@b@" and store "a@b"; an empty
            // list writes nothing, leaving the old key value in place.
            PlayerPrefs.SetString("ListBanhMy", save.Substring(0, save.Length - 1));
        }
    }
}
