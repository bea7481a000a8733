/*
 * Applies the same child-visibility save as ListVatCanScript under its own "VATCAN1" key: children
 * are collected in order in Start, stored "1"/"0" flags are applied, and SaveData writes the
 * current flags back.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ListVatCanScript1 : MonoBehaviour
{
    private List<GameObject> value = new List<GameObject>();
    private string[] v;
    private string saveContent;
    public static ListVatCanScript1 mList;

    void Awake()
    {
        mList = this;
    }
    // Use this for initialization
    void Start()
    {
        saveContent = string.Empty;
        foreach (Transform d in transform)
        {
            value.Add(d.gameObject);
            saveContent += "1" + ":";
        }
        // With no stored key the children keep whatever active state the scene gave them.
        string save = PlayerPrefs.GetString("VATCAN1");
        if (save != null && save != string.Empty)
        {
            v = save.Split(':');
            for (int i = 0; i < v.Length; i++)
            {
                value[i].SetActive(v[i] == "0" ? false : true);
            }
        }
        else
        {
            saveContent.Substring(0, saveContent.Length - 1);
        }
    }
    public void SaveData()
    {
        saveContent = string.Empty;
        foreach (var item in value)
        {
            // activeInHierarchy is false when this parent itself is inactive, so saving then would
            // store "0" for every child.
            if (item.activeInHierarchy)
            {
                saveContent += "1" + ":";
            }
            else
            {
                saveContent += "0" + ":";
            }
        }
        PlayerPrefs.SetString("VATCAN1", saveContent.Substring(0, saveContent.Length - 1));
    }
    void Update()
    {
    }
}
