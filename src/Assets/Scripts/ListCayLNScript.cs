/*
 * Restores and saves the perennial tree objects under the PlayerPrefs key "ListCayLN" and tracks
 * them in the static ListCayLN list. Records are joined by '@'. The first '#'-separated field
 * picks the ObjectsItemTree prefab, and the whole record goes to CayLauNamScript.setData, whose
 * GetData produces it back on save.
 */
using UnityEngine;
using System.Collections.Generic;

public class ListCayLNScript : MonoBehaviour
{
    public static ListCayLNScript mList;
    public static List<GameObject> ListCayLN = new List<GameObject>();
    public GameObject prefMay;
    void Awake()
    {
        mList = this;
        ListCayLN.Clear();
    }
    // Use this for initialization
    void Start()
    {
        SetData();
    }

    void SetData()
    {

        string rs = PlayerPrefs.GetString("ListCayLN");
        
        if (rs != null && (!rs.Equals(string.Empty)))
        {
            string[] arr = rs.Split(new char[] { '@' });
            foreach (string s in arr)
            {
                if (s != null && (!s.Equals(string.Empty)))
                {
                    string[] v = s.Split(new char[] { '#' });
                    // Each tree is created at the origin, and its record is handed over right
                    // after.
                    GameObject obj = (GameObject)Instantiate(ImageItemShopScript.mItem.ObjectsItemTree[int.Parse(v[0])], new Vector3(0, 0, 0), Quaternion.identity);
                    obj.GetComponent<CayLauNamScript>().setData(s);
                    ListCayLN.Add(obj);
                }
            }
        }
    }
    public void SaveData()
    {
        string str = string.Empty;
        foreach (GameObject obj in ListCayLN)
        {
            str += obj.GetComponent<CayLauNamScript>().GetData() + "@";
        }
        // Unlike the cote and soil lists, an empty list is saved as an empty string, so removing
        // the last tree clears the stored content.
        if (str != string.Empty && str != null)
        {
            PlayerPrefs.SetString("ListCayLN", str.Substring(0, str.Length - 1));
        }
        else
        {
            PlayerPrefs.SetString("ListCayLN", str);
        }
    }


    // Update is called once per frame
    void Update()
    {

    }
}
