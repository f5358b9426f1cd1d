using UnityEngine;

/// <summary>
/// Draws the room: the house background (the HAIR sprite of the house item houseBgNum) and the
/// cat tower placed in it (the desire with LIKE_FOOD 0 whose AMOUNT is 1).
/// </summary>
public class BGController : MonoBehaviour
{
    /// <summary>
    /// Each flag is a one-shot request and is cleared when handled.
    /// </summary>
    public static int bgNum;
    public static int houseBgNum;
    public static bool bgChange;
    public static bool bgChange_Open;
    public static bool catTowerChange;
    public static bool catTowerStartChk;

    public UISprite bgSprite;
    public UISprite towerSprite;

    void Update()
    {
        if (bgChange) //이사하기
        {
            bgChange = false;
            // Moving house sets both numbers to the chosen desire.
            bgNum = InfoPopController.desireNum;
            houseBgNum = InfoPopController.desireNum;
            HouseDraw();
        }
        if (bgChange_Open) //시작할때
        {
            bgChange_Open = false;
            HouseDraw();
        }
        if (catTowerChange) //캣타워 놓기
        {
            catTowerChange = false;
            // AMOUNT 1 marks the tower as placed, and DBMgr saves it on its next Update.
            ShopController.itemDB[InfoPopController.desireNum].AMOUNT = 1;
            DBMgr.saveData = true;
            TowerDraw(InfoPopController.desireNum);
        }
        if (catTowerStartChk)
        {
            catTowerStartChk = false;
            int towerId = 0;
            foreach (ItemInfo item in ShopController.itemDB.Values)
            {
                // Only the first match in itemDB's enumeration order is drawn. ID 0 means "none",
                // so an item with ID 0 is never shown.
                if (towerId == 0 && item.TYPE == 6 && item.LIKE_FOOD == 0 && item.AMOUNT == 1)
                {
                    towerId = item.ID;
                }
            }
            TowerDraw(towerId);
        }
    }

    void HouseDraw()
    {
        // houseBgNum must be a key of itemDB. The house item's HAIR holds the background sprite
        // name.
        bgSprite.spriteName = ShopController.itemDB[houseBgNum].HAIR;
    }

    // 0 이면 타워를 숨긴다.
    void TowerDraw(int towerId)
    {
        towerSprite.gameObject.SetActive(towerId != 0);
        if (towerId != 0)
        {
            towerSprite.spriteName = ShopController.itemDB[towerId].ICON;
        }
    }
}
