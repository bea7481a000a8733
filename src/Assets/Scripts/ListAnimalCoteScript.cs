/*
 * Restores and saves animal cote objects under the PlayerPrefs key "ListAnimalCote" and keeps them
 * in the static ListAnimalCote list. Each record is "ID#x:y:z#data" and records are joined by '@'.
 * SaveData builds exactly the format SetData reads, with AnimalCoteScript supplying the ID and the
 * data part.
 */
using UnityEngine;
using System.Collections.Generic;

public class ListAnimalCoteScript : MonoBehaviour
{
    public static ListAnimalCoteScript mList;
    public static List<GameObject> ListAnimalCote = new List<GameObject>();
    public GameObject CoteBg;
    void Awake()
    {
        mList = this;
        // The static list outlives the scene, so it is emptied here before Start fills it.
        ListAnimalCote.Clear();
    }
    // Use this for initialization
    void Start()
    {
        SetData();
    }

    void SetData()
    {
        string rs = PlayerPrefs.GetString("ListAnimalCote");
        if (rs != null && (!rs.Equals(string.Empty)))
        {
            string[] arr = rs.Split(new char[] { '@' });
            foreach (string s in arr)
            {
                if (s != null && (!s.Equals(string.Empty)))
                {
                    string[] v = s.Split(new char[] { '#' });
                    string[] pos = v[1].Split(new char[] { ':' });
                    // The prefab index is ID plus one; ObjectsCote[0] is the prefab ListSoilScript
                    // uses for soil.
                    GameObject obj = (GameObject)Instantiate(ImageItemShopScript.mItem.ObjectsCote[int.Parse(v[0]) + 1], new Vector3(float.Parse(pos[0]), float.Parse(pos[1]), float.Parse(pos[2])), Quaternion.identity);
                    obj.GetComponent<AnimalCoteScript>().SetData(v[2]);
                    obj.transform.position = new Vector3(float.Parse(pos[0]), float.Parse(pos[1]), float.Parse(pos[2]));
                    ListAnimalCoteScript.ListAnimalCote.Add(obj);
                }
            }
            // When saved cotes exist, the scene's default CoteBg is destroyed; on a first run it
            // is kept and added to the list instead, so the next save records it.
            Destroy(CoteBg);
        }
        else
        {
            ListAnimalCote.Add(CoteBg);
        }
    }
    public void SaveData()
    {
        string str = string.Empty;
        foreach (GameObject obj in ListAnimalCote)
        {
            str += obj.GetComponent<AnimalCoteScript>().ID + "#" + obj.transform.position.x + ":" + obj.transform.position.y + ":" + obj.transform.position.z + "#" + obj.GetComponent<AnimalCoteScript>().GetData() + "@";
        }
        print("Save Cote=" + str);
        // An empty list writes nothing, leaving any earlier save in place.
        if (str != string.Empty && str != null)
        {
            PlayerPrefs.SetString("ListAnimalCote", str.Substring(0, str.Length - 1));
        }
    }


    // Update is called once per frame
    void Update()
    {

    }
}
