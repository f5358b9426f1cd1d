/*
 * Acts once on each static flag that other code raises. A page flag shows or hides each of the six
 * pages of the ShopController on this object by that page's own flag. The buy flag pays for the
 * item at ShopController.selectedNum in ShopController.itemDB. Every flag is cleared once it is
 * handled, and a purchase raises the save flags of DataManager and DBMgr.
 */
using UnityEngine;

/// <summary>
/// Switches the shop's pages on the button flags and buys the selected item (ShopController.itemDB
/// at selectedNum) when the buy pop-up's Yes is pressed.
/// </summary>
public class ShopPopController : MonoBehaviour
{
    public GameObject BuyPop;

    public static bool cleanPopOpen;
    public static bool brushPopOpen;
    public static bool toyPopOpen;
    public static bool foodPopOpen;
    public static bool catPopOpen;
    public static bool desirePopOpen;
    public static bool Buy_YesButtonChk;
    public static bool InfoPopOnChk;

    void Update()
    {
        // 페이지 하나만 보이고 나머지 다섯은 숨긴다.
        if (cleanPopOpen || brushPopOpen || toyPopOpen || foodPopOpen || catPopOpen || desirePopOpen)
        {
            ShopController shopCtl = GetComponent<ShopController>();
            shopCtl.CleanObj.SetActive(cleanPopOpen);
            shopCtl.BrushObj.SetActive(brushPopOpen);
            shopCtl.ToyObj.SetActive(toyPopOpen);
            shopCtl.FoodObj.SetActive(foodPopOpen);
            shopCtl.CatObj.SetActive(catPopOpen);
            shopCtl.DesireObj.SetActive(desirePopOpen);
            // Clearing all six makes one raise act only once; if two flags are raised in the same
            // frame, both pages stay showing.
            cleanPopOpen = false;
            brushPopOpen = false;
            toyPopOpen = false;
            foodPopOpen = false;
            catPopOpen = false;
            desirePopOpen = false;
        }

        if (Buy_YesButtonChk)
        {
            // The flag is cleared before the lookup, so an index that throws below is not retried
            // every frame.
            Buy_YesButtonChk = false;
            ItemInfo item = ShopController.itemDB[ShopController.selectedNum];
            // Cats (1) and desires (6) are bought once: VALUE 1 means owned.
            bool once = item.TYPE == 1 || item.TYPE == 6;
            // An owned once-only item is skipped: TYPE 1 with VALUE 1 closes the pop-up without
            // spending, while TYPE 2 with VALUE 1 is bought again and gains AMOUNT.
            if (!(once && item.VALUE == 1))
            {
                // A short balance (money 100 for a cost of 150) or a cost type other than 0 or 6
                // buys nothing, but the pop-up still closes.
                if (item.COST_TYPE == 0 && GM.money >= item.BUY_COST) //일반돈
                {
                    GM.money -= item.BUY_COST;
                    Bought(item, once);
                }
                else if (item.COST_TYPE == 6 && GM.cash >= item.BUY_COST) //마타타비
                {
                    GM.cash -= item.BUY_COST;
                    Bought(item, once);
                }
            }
            BuyPop.SetActive(false);
        }
    }

    void Bought(ItemInfo item, bool once)
    {
        if (once)
        {
            item.VALUE = 1;
        }
        else
        {
            item.AMOUNT += 1;
        }
        DataManager.saveData = true;
        DBMgr.saveData = true;
    }
}
