/*
 * Holds item tables as parallel arrays of names, sprites, objects, unlock levels and timers, and
 * exposes the instance through the static mItem. Awake assigns the level and name arrays,
 * replacing whatever the Inspector held for them. Start and UpdateDonHang then compute DonHang,
 * four indexes into the unlock tables. Each is the highest index whose level is at most the
 * player's LEVEL plus 3: slot 0 from LevelNS, 1 from LevelAnimal, 2 from LevelTree and 3 from
 * LevelMayMoc.
 */
using UnityEngine;

public class ImageItemShopScript : MonoBehaviour {

    public static ImageItemShopScript mItem;
    public GameObject[] ObjectsItemTree, ObjectsItemAni, ObjectsItemMayMoc,ObjectsItemTrangTri,ObjectsCote;
    public Sprite[] SpritesTrangTri,SpritesAni,SpritesMayMoc,SpritesTree,SpritesCote;
    public string[] NameCote,NameTrangTri,NameTree,NameAnimal,NameMayMoc;
    public int[] TimeTree=new int[]{1000,50,50,20,100,300};
    public int[] LevelTrangTri,LevelTree,LevelAnimal,LevelCote,LevelMayMoc,LevelNS;
    public int[] DonHang;
    /// <summary>
    /// Durations are in milliseconds, one per entry of TimeAnimalStr; 20 * 60 * 1000 = 1,200,000 ms
    /// matches the first entry, 20'.
    /// </summary>
    public int[] TimeAnimal = new int[] { 20 * 60 * 1000, 60 * 60 * 1000, 4 * 60 * 60 * 1000, 5 * 60 * 60 * 1000, 6 * 60 * 60 * 1000, 8 * 60 * 60 * 1000 };
    public string[] TimeAnimalStr=new string[]{"20'","1h","4h","5h","6h","8h"};
    public string[] TimeTreeStr=new string[]{"15h","21h","36h","48h","72h"};
    void Awake()
    {

        mItem = this;
        LevelTrangTri = new int[] { 10, 10, 10, 15, 15, 16, 18, 22, 23, 25, 28, 29, 30, 33, 35, 36, 40, 42,43,44,45,46,47,48,49,50,51,52,53 };
        NameTrangTri = new string[] {"White Brick","Scarecrow","Sunflower", "Bamboo Fence", "Gravel Path", "Bird Aviary", "Wheelbarrow", "Garden", "Flower Pot", "Garden Frame", "Round Parterre",
                                        "Street Light", "Wood Path", "White Fence","Bench","Fount","Garden Frame","Pavilion","Pavilion","Pavilion","Pavilion","Pavilion","Pavilion","Pavilion","Pavilion","Pavilion","Pavilion","Pavilion"};

        NameTree = new string[] { "Apple Tree", "Raspberry Tree", "Blacberry Tree", "Cocoa Tree", "Coffee Tree", "Grapes Tree", "Dragon Tree" };

        NameAnimal = new string[] { "Chicken", "Cow", "Big", "Rabbit", "Sheep", "Goat" };
        
        NameMayMoc = new string[] { "Mill", "Bakery", "Dairy Farm", "Candy Processor", "Pie Oven", "Popcorn Machine", "Loom" };

        NameCote = new string[] { "Soil", "Chicken Coop", "Cowshed", "Pigsty", "Rabbit Hutch", "Sheep Shed", "Goat Pen", "Dog" };

        LevelNS = new int[] { 1, 2, 3, 4, 5,9,13,15,20 };

        LevelMayMoc = new int[] { 1, 7, 10, 11, 12, 16, 32 };

        LevelTree = new int[] { 15, 18, 22, 26, 30, 35, 40 };

        LevelAnimal = new int[] {1,7,10,12,16,32 };

        LevelCote = new int[] { 0, 1, 7, 10, 12, 16, 32, 35 };
    }
    /// <summary>
    /// Repeats Start's search without resetting DonHang, so a table with no qualifying entry keeps
    /// its previous index. DonHang must already hold four slots, as Start allocates them.
    /// </summary>
    public void UpdateDonHang()
    {
        for(int i=LevelNS.Length-1;i>=0;i--)
        {
            if (MainCameraScript.Instance.LEVEL + 3 >= LevelNS[i])
            {
                DonHang[0] = i;
                break;
            }
        }
        // The loop stops before index 0, so DonHang[3] never becomes 0 and stays -1 from Start
        // until LEVEL + 3 reaches LevelMayMoc[1] = 7.
        for (int i = LevelMayMoc.Length - 1; i > 0; i--)
        {
            if (MainCameraScript.Instance.LEVEL + 3 >= LevelMayMoc[i])
            {
                DonHang[3] =i;
                break;
            }
        }
        for (int i = LevelAnimal.Length - 1; i >= 0; i--)
        {
            if (MainCameraScript.Instance.LEVEL + 3 >= LevelAnimal[i])
            {
                DonHang[1] =i;
                break;
            }
        }
        for (int i = LevelTree.Length - 1; i >= 0; i--)
        {
            if (MainCameraScript.Instance.LEVEL + 3 >= LevelTree[i])
            {
                DonHang[2] =i;
                break;
            }
        }
    }
    /// <summary>
    /// Example with LEVEL 9, so threshold 12: LevelNS finds 9 at index 5, LevelAnimal finds 12 at
    /// index 3, LevelMayMoc finds 12 at index 4, and no LevelTree entry is at most 12. DonHang
    /// becomes {5, 3, -1, 4}.
    /// </summary>
    void Start()
    {
        DonHang = new int[] {-1,-1,-1,-1 };
        for (int i = LevelNS.Length - 1; i >= 0; i--)
        {
            if (MainCameraScript.Instance.LEVEL+3>= LevelNS[i])
            {
                DonHang[0]=i;
                break;
            }
        }
        for (int i = LevelMayMoc.Length - 1; i > 0; i--)
        {
            if (MainCameraScript.Instance.LEVEL + 3 >= LevelMayMoc[i])
            {
                DonHang[3]=i;
                break;
            }
        }
        for (int i = LevelAnimal.Length - 1; i >= 0; i--)
        {
            if (MainCameraScript.Instance.LEVEL + 3 >= LevelAnimal[i])
            {
                DonHang[1]=i;
                break;
            }
        }
        for (int i = LevelTree.Length - 1; i >= 0; i--)
        {
            if (MainCameraScript.Instance.LEVEL + 3>= LevelTree[i])
            {
                DonHang[2]=i;
                break;
            }
        }
    }
}
