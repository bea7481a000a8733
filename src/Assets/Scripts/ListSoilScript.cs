/*
 * Restores and saves soil plots under the PlayerPrefs key "ListSoil" and tracks them in the static
 * ListSoil list. Each '@'-separated record is handed whole to DatScript.SetData on a fresh
 * ObjectsCote[0] instance, and DatScript.GetData produces it back on save.
 */
using UnityEngine;
using System.Collections.Generic;

public class ListSoilScript : MonoBehaviour
{
    public static ListSoilScript mList;
    public static List<GameObject> ListSoil = new List<GameObject>();
    public GameObject prefMay;
    public List<GameObject> ListSoilBg;
    void Awake()
    {
        mList = this;
        ListSoil.Clear();
    }
    // Use this for initialization
    void Start()
    {
        SetData();
    }

    void SetData()
    {
        string rs = PlayerPrefs.GetString("ListSoil");

        if (rs != null && (!rs.Equals(string.Empty)))
        {
            string[] arr = rs.Split(new char[] { '@' });
            foreach (string s in arr)
            {
                if (s != null && (!s.Equals(string.Empty)))
                {
                    GameObject obj = (GameObject)Instantiate(ImageItemShopScript.mItem.ObjectsCote[0], new Vector3(0, 0, 0), Quaternion.identity);
                    obj.GetComponent<DatScript>().SetData(s);

                    ListSoil.Add(obj);
                }
            }
            // Saved plots replace the scene's starting plots in ListSoilBg, which are destroyed.
            foreach (GameObject obj in ListSoilBg)
            {
                Destroy(obj);
            }
        }
        else
        {
            foreach (GameObject obj in ListSoilBg)
            {
                obj.GetComponent<DatScript>().SetData(string.Empty);
            }
            // On a first run the scene plots are used directly. ListSoil becomes the same list
            // object as ListSoilBg, so adding to one adds to the other.
            ListSoil = ListSoilBg;
        }
    }
    public void SaveData()
    {
        string str = string.Empty;
        foreach (GameObject obj in ListSoil)
        {
            str += obj.GetComponent<DatScript>().GetData() + "@";
        }
        // Nothing is written when there are no plots, leaving any earlier save in place.
        if (str != string.Empty && str != null)
        {
            PlayerPrefs.SetString("ListSoil", str.Substring(0, str.Length - 1));
        }
    }


    // Update is called once per frame
    void Update()
    {

    }
}
