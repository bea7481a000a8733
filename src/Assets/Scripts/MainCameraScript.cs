/*
 * Holds global game state: static flags shared with other scripts, the player's currency, level
 * and counters, and level tables. Awake loads the values from PlayerPrefs through GetData,
 * resetting three daily counters when the local date changes, and Start calls
 * AdsController.Instance.ShowFull and refreshes barScript.mBar. SaveData writes the main values
 * and then has the listed list, storage and board singletons save themselves; Update calls it
 * every five minutes and on Escape before loading "MoreGameScene". CheckSaveScore either opens the
 * name board or sends the level to a high-score server from a coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainCameraScript : MonoBehaviour
{
    public static MainCameraScript Instance;
    /// <summary>
    /// The static flags from isShop to isCD are never reset by this class, so they keep their
    /// values across scene loads.
    /// </summary>
    public static bool isShop = false;
    public static bool isAddNew = false;
    public static bool isMove = false;
    public static bool MoveItem = false;
    public static bool isBoardSX = false;
    public static bool isBoardTH = false;
    public static bool isBoardAni = false;
    public static bool isBoardTT = false;
    public static bool isBuy = false;
    public static bool isClick = true;
    public static bool isCD = false;
    /// <summary>
    /// These initial values are overwritten in GetData, which uses a missing "MAINVALUE" save to
    /// set fresh values (RUBI becomes 20 there, not 100).
    /// </summary>
    public int COIN = 2000;
    public int STAR = 0;
    public int RUBI = 100;
    public int NUMK1 = 1;
    public int NUMK2 = 1;
    public int SLK1 = 0;
    public int SLK2 = 0;
    public int SLK1O = 0;
    public int SLK2O = 0;
    public int LEVEL = 1;
    public int NUMCLICK = 0;
    public int NUMRUONG = 0;
    public int NUMWHEEL = 0;
    public static int Line = 0;
    public static bool IsFirst = false;
    public static bool HDShop = false;
    public static bool HDAni = false;
    public static bool HDSoil = true;
    public static bool isTimer = false;
    public static bool isWater = false;
    public static bool isSave = false;

    public static string Name = string.Empty;
    public static DateTime Jan1st1970 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    public static System.Int32[] LEVELSTAR = new System.Int32[] {0, 10, 25, 50, 70, 100, 160, 210, 270, 340,
                                                                                      450, 600, 850, 1150, 1380,1850, 2430, 3100, 4250, 5300,
                                                                                      6520,7000, 8130, 9170, 10320,11450,12000, 12920, 13600, 14250,
                                                                                      15100, 16350, 17150, 18300,19450,20600,21750, 22930, 24000, 25350,
                                                                                      26450, 27630, 28050, 29500,31000,35000};
    public static ArrayList UPLEVEL = new ArrayList();
    public static List<GameObject> ListMaySXBanhMy = new List<GameObject>();
    public static float _x = 15.5f;
    /// <summary>
    /// Minutes since the Unix epoch at construction; Update compares it with the current value to
    /// time autosaves.
    /// </summary>
    private double timeSave = (System.DateTime.UtcNow - Jan1st1970).TotalMinutes;
    public static float HeightLine = 0;
    public static int SAVE = 0;
    public static string[] LEVELDATA = new string[]{"85#0#0#0,1,4:0,2,3","0#0#2","0#0#2#10,6,1","0#0#2#0,4,3","0#0#2#3,1,5","0#0#2#0,3,3:10,2,1","0#0#2#10,1,1","0#0#2#0,5,3:10,4,1",
                                                                    "0#0#0#10,9,1:10,3,1","0#0#4#10,6,2","0#0#0#0,6,3:10,4,1","0#0#0#10,5,1:10,3,2","100#0#0#10,9,1","0#0#10#10,3,2:10,9,1:3,4,5",
                                                                    "0#0#4#10,1,2:10,3,1","200#0#0#10,2,1","0#0#4#10,3,3:0,8,3",
                                                                    "0#0#0#10,0,2:3,5,3",
                                                                    "150#0#0#10,5,2:10,4,1",
                                                                    "0#0#0#10,4,2:10,1,1:10,6,1",
                                                                    "0#0#5#10,9,2:10,2,1",
                                                                    "100#0#0#10,1,2:10,6,2",
                                                                    "0#0#0#10,2,2:10,4,2",
                                                                    "0#0#5#10,9,2:10,10,2",
                                                                    "0#50#0#10,5,2:10,3,2",
                                                                    "0#0#3#10,10,2:10,6,2",
                                                                    "0#0#5#10,10,2:10,1,2",
                                                                    "50#0#0#10,0,2:10,4,1",
                                                                    "0#100#0#10,2,3:10,3,2",
                                                                    "0#0#10#10,9,3:10,4,3",
                                                                    "100#0#0#10,1,3:10,5,2",
                                                                    "0#50#0#10,10,3:10,1,2",
                                                                    "0#0#10#10,5,2:10,0,1",
                                                                    "100#0#0#10,6,1:10,4,2",
                                                                    "0#0#0#10,5,2:10,3,2",
                                                                    "0#0#0#10,2,2:10,9,2:10,10,2",
                                                                    "0#300#0#3,3,5",
                                                                    "0#0#0#10,4,2:10,0,2:3,5,3",
                                                                    "0#0#20#",
                                                                    "100#0#0#10,3,3",
                                                                    "0#0#0#10,3,2:3,4,3",
                                                                    "0#500#0#10,4,3",
                                                                    "300#0#50#0,9,3",
                                                                    "0#0#100#10,10,3:10,1,2"};
    // Use this for initialization
    void Awake()
    {
        Instance = this;
        SAVE = PlayerPrefs.GetInt("SAVE1");
        // PlayerPrefs.GetInt returns 0 for a missing key, so only a stored 1 clears IsFirst and
        // hides the arrow; ArrowScript.mArrow must already be assigned when this Awake runs.
        int first = PlayerPrefs.GetInt("First");
        if (first == 1)
        {
            IsFirst = false;
            ArrowScript.mArrow.gameObject.SetActive(false);
        }
        else
        {
            IsFirst = true;
        }
        // Loading in Awake puts the saved values in place before any Start, including this one,
        // reads them.
        GetData();
    }
    void Start()
    {
        AdsController.Instance.ShowFull();
        UPLEVEL = new ArrayList();
        barScript.mBar.updateValue();
    }

    void GetData()
    {
        // Compares the stored date with today's local short date string; on a new day the three
        // counters go to 0 in memory and in PlayerPrefs, otherwise they are reloaded.
        if (PlayerPrefs.GetString("DAY") != System.DateTime.Now.ToShortDateString())
        {
            PlayerPrefs.SetString("DAY", System.DateTime.Now.ToShortDateString());
            Instance.NUMRUONG = 0;
            PlayerPrefs.SetInt("NumRuong", 0);
            Instance.NUMCLICK = 0;
            PlayerPrefs.SetInt("NumClick", 0);
            Instance.NUMWHEEL = 0;
            PlayerPrefs.SetInt("NumWheel", 0);
        }
        else
        {
            Instance.NUMRUONG = PlayerPrefs.GetInt("NumRuong");
            Instance.NUMCLICK = PlayerPrefs.GetInt("NumClick");
            Instance.NUMWHEEL = PlayerPrefs.GetInt("NumWheel");
        }

        if (PlayerPrefs.GetInt("Water") == 1)
        {
            isWater = true;
        }
        Name = PlayerPrefs.GetString("Name");
        string save = PlayerPrefs.GetString("MAINVALUE");
        if (save != null && save != string.Empty)
        {
            // Field order matches SaveData: COIN:STAR:RUBI:NUMK1:NUMK2:SLK1:SLK2:LEVEL; a piece
            // that is not an integer makes int.Parse throw, and fewer than eight pieces throws
            // IndexOutOfRangeException.
            string[] v = save.Split(':');
            COIN = int.Parse(v[0]);
            STAR = int.Parse(v[1]);
            RUBI = int.Parse(v[2]);
            NUMK1 = int.Parse(v[3]);
            NUMK2 = int.Parse(v[4]);
            SLK1 = int.Parse(v[5]);
            SLK2 = int.Parse(v[6]);
            LEVEL = int.Parse(v[7]);
        }
        else
        {
            COIN = 2000;
            STAR = 0;
            RUBI = 20;
            NUMK1 = 1;
            NUMK2 = 1;
            SLK1 = 0;
            SLK2 = 0;
            LEVEL = 1;
        }
    }

    /// <summary>
    /// Writes the main values, then calls each listed singleton's SaveData in order; a null
    /// singleton throws at its call and stops the rest from saving.
    /// </summary>
    public void SaveData()
    {
        string save = string.Empty;
        save += COIN + ":" + STAR + ":" + RUBI + ":" + NUMK1 + ":" + NUMK2 + ":" + SLK1 + ":" + SLK2 + ":" + LEVEL;
        PlayerPrefs.SetInt("NumRuong", Instance.NUMRUONG);
        PlayerPrefs.SetInt("NumClick", Instance.NUMCLICK);
        PlayerPrefs.SetString("MAINVALUE", save);
        ListCayLNScript.mList.SaveData();
        ListSoilScript.mList.SaveData();
        ListAnimalCoteScript.mList.SaveData();
        ListMayBo.mList.SaveData();
        ListMayBapRang.mList.SaveData();
        ListMayAoLenScript.mList.SaveData();
        ListMayDuong.mList.SaveData();
        ListBanhMyScript.mList.SaveData();
        ListBanhNgotScript.mList.SaveData();
        ListMayThucAn.mList.SaveData();
        TrangTriScript.mList.SaveData();
        ListVatCanScript.mList.SaveData();
        ListVatCanScript1.mList.SaveData();
        KhoScript.mKho.SaveData();
        OpenKho1Script.mKho.SaveData();
        OpenKho2Script.mKho.SaveData();
        BoardOrderScript.mBoard.SaveData();
    }

    void Update()
    {
        // Autosaves once five minutes have passed: with timeSave 1000.0 and now 1005.2 the
        // difference is 5.2, so it saves and timeSave becomes 1005.2.
        if ((System.DateTime.UtcNow - Jan1st1970).TotalMinutes - timeSave >= 5)
        {
            timeSave = (System.DateTime.UtcNow - Jan1st1970).TotalMinutes;
            SaveData();
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Saving is skipped while IsFirst is set, so state changed in that mode is not written
            // on exit.
            if (!IsFirst)
            {
                SaveData();
            }
            Application.LoadLevel("MoreGameScene");
            MoreGameLoad.IsQuit = true;
        }
    }
    public void AdsClick(string t)
    {
    }

    /// <summary>
    /// A missing name opens the GetNameScript board instead of submitting; otherwise the level is
    /// sent at once.
    /// </summary>
    public void CheckSaveScore()
    {
        if (Name == null || Name == string.Empty)
        {
            GetNameScript.mBoard.gameObject.SetActive(true);
            GetNameScript.mBoard.SetBoardIn();
        }
        else
        {
            SaveHighScore();
        }
    }
    public void SaveHighScore()
    {
        // Cleaning order is escape, then StandardString, then '_' for the listed characters;
        // replacing '%' turns the escape sequences EscapeURL produced into '_'-marked text.
        Name = WWW.EscapeURL(Name);
        print("Name is " + Name);
        Name = StandardString(Name);
        Name = Name.Replace(" ", "_");
        Name = Name.Replace("?", "_");
        Name = Name.Replace("&", "_");
        Name = Name.Replace(">", "_");
        Name = Name.Replace("<", "_");
        Name = Name.Replace("@", "_");
        Name = Name.Replace("%", "_");
        Name = Name.Replace("*", "_");
        Name = Name.Replace("!", "_");
        string partner_id = "2";
        string game_id = "446";
        // The submitted score is LEVEL, and the cleaned name is sent as both name and mark.
        string score = LEVEL.ToString();
        string mark = Name;
        string connstring = "http://highscores.example:8089/sc/score.jsp?partner_id=" + partner_id + "&game_id="
                            + game_id + "&score=" + score + "&name=" + Name + "&mark=" + mark;
        WWWForm wwwForm = new WWWForm();
        wwwForm.AddField("", "");
        // Supplying a WWWForm makes WWW send a POST; the data itself travels in the query string.
        WWW www = new WWW(connstring, wwwForm);
        StartCoroutine(WaitForRequest(www));
        // Set as soon as the request starts, not when it succeeds.
        isSave = true;
    }
    private IEnumerator WaitForRequest(WWW www)
    {
        // Yielding the WWW resumes once the request finishes; Name is stored only when error is
        // null, so a failed submit leaves the saved name unchanged while the in-memory Name stays
        // set.
        yield return www;
        if (www.error == null)
        {
            PlayerPrefs.SetString("Name", Name);
        }
    }
    /// <summary>
    /// Trims, lowercases and capitalises each word: "  jOHN   smith " becomes "john   smith",
    /// collapses to "john smith", then returns "John Smith".
    /// </summary>
    private string StandardString(string strInput)
    {
        strInput = strInput.Trim().ToLower();
        // One Replace pass is not enough: four spaces become two, so the loop repeats until no
        // double space is left.
        while (strInput.Contains("  "))
        {
            strInput = strInput.Replace("  ", " ");
        }
        string a = string.Empty;
        string[] words = strInput.Split(' ');
        foreach (string w in words)
        {
            a += w.Substring(0, 1).ToUpper() + w.Substring(1) + " ";
        }
        return a.TrimEnd();
    }
}
