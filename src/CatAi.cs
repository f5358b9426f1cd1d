using UnityEngine;

/// <summary>
/// The cat in the room. While one is in and GM.hairCount is under GM.houseBuff, it sheds a hair
/// every 5 seconds (GM.HairMakeTimer times as fast), a copy of hairPrefab in hairPool.
/// </summary>
public class CatAi : MonoBehaviour
{
    public static bool startChk;

    public UISprite catSprite;
    public GameObject hairPrefab;
    public Transform hairPool;

    ItemInfo roomCat;
    float hairTimer;

    /// <summary>
    /// The first cat whose PHOTO is "y" is the one in the room; with none, the cat is hidden.
    /// </summary>
    public void RoomInCat()
    {
        roomCat = null;
        foreach (ItemInfo item in ShopController.itemDB.Values)
        {
            if (roomCat == null && item.TYPE == 1 && item.PHOTO == "y")
            {
                roomCat = item;
            }
        }
        catSprite.gameObject.SetActive(roomCat != null);
        if (roomCat != null)
        {
            catSprite.spriteName = roomCat.ICON + "_00";
        }
    }

    void Update()
    {
        if (roomCat == null)
        {
            return;
        }
        if (startChk) //저장된 털을 다시 놓는다
        {
            startChk = false;
            for (int i = 0; i < GM.hairCount; i++)
            {
                HairMake();
            }
        }
        if (GM.hairCount < GM.houseBuff)
        {
            hairTimer += Time.deltaTime * GM.HairMakeTimer;
            if (hairTimer > 5f)
            {
                hairTimer = 0;
                GM.hairCount++;
                HairMake();
                DataManager.saveData = true;
            }
        }
    }

    void HairMake()
    {
        GameObject hairObj = Instantiate(hairPrefab, hairPool);
        Hair hair = hairObj.GetComponent<Hair>();
        hair.hairSprStr = roomCat.HAIR;
        hair.hairGram = roomCat.HAIR_GRAM;
        GM.hair1.Add(hairObj);
    }
}
