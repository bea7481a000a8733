/*
 * Restores MaySXBoScript machines from the "ListBo" key when the scene starts and writes the
 * contents of the static ListMay back through SaveData.
 */
using System.Collections.Generic;
using UnityEngine;

public class ListMayBo : MonoBehaviour
{
    public static List<GameObject> ListMay = new List<GameObject>();
    public GameObject prefMay;
    public static ListMayBo mList;
    void Awake()
    {
        // mList lets other scripts call SaveData on this instance; a second ListMayBo would
        // replace it and clear the shared list again.
        mList = this;
        ListMay.Clear();
    }
    // Use this for initialization
    void Start()
    {
        SetData();
    }
    void SetData()
    {
        string save = PlayerPrefs.GetString("ListBo");
        if (save != null && save != string.Empty)
        {
            string[] value = save.Split('@');
            foreach (var item in value)
            {
                // Consecutive separators such as "a@@b" leave empty pieces, which are skipped, so
                // only "a" and "b" become machines.
                if (item != null && item != string.Empty)
                {
                    GameObject d = Instantiate(prefMay, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                    d.GetComponent<MaySXBoScript>().SetData(item);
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
            save += item.GetComponent<MaySXBoScript>().GetData() + "@";
        }
        if (save != string.Empty && save != null)
        {
            PlayerPrefs.SetString("ListBo", save.Substring(0, save.Length - 1));
        }
    }
}
