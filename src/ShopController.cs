/*
 * Fills item pages with tiles copied from itemPrefab, driven by two static request flags read in
 * Update. shopPopChk builds one tile for every item in itemDB on the shop page of its TYPE.
 * catListAdd builds the info or inventory lists depending on GM.menuChk. Each tile gets this
 * controller as m_cParent1, which is how a tap on it comes back to SelectItem or InfoSelectItem.
 * Those record the choice in selectedNum and selectedIndex and reach other screens only by raising
 * flags.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds the item tiles of the shop (shopPopChk), the info lists (catListAdd with GM.menuChk 2)
/// and the held-item lists (catListAdd with GM.menuChk 6), each a copy of itemPrefab under the page
/// of its item, and handles the tiles' taps.
/// </summary>
public class ShopController : MonoBehaviour
{
    /// <summary>
    /// Static, so the shop and info popups, each with its own controller, share one DB. The request
    /// flags are static too, so whichever controller's Update sees a flag first builds the tiles on
    /// its own pages and clears the flag.
    /// </summary>
    public static Dictionary<int, ItemInfo> itemDB;
    public static int selectedNum;   // 선택한 아이템 ID
    /// <summary>
    /// This is -1 when the tile is not in GM.m_IItems. Cat and desire tiles go into other lists, so
    /// tapping them in the info mode gives -1.
    /// </summary>
    public static int selectedIndex; // GM.m_IItems 안의 위치
    public static bool saveing;
    public static bool shopPopChk;
    public static bool catListAdd;

    public GameObject itemPrefab;

    //상점 페이지
    public GameObject CleanObj;
    public GameObject BrushObj;
    public GameObject ToyObj;
    public GameObject FoodObj;
    public GameObject CatObj;
    public GameObject DesireObj;

    //인포 페이지
    public GameObject i_catObj;
    public GameObject i_desireObj;

    //아이템 페이지
    public GameObject i_inven_cleanObj;
    public GameObject i_inven_foodObj;
    public GameObject i_inven_toyObj;

    public UIGrid m_grid_clean;
    public UIScrollView m_cleanscrollView;

    void Update()
    {
        if (shopPopChk)
        {
            shopPopChk = false;
            // Every item gets a shop tile, whatever its AMOUNT.
            foreach (ItemInfo info in itemDB.Values)
            {
                // TYPE 6, and any type outside 1 to 5, lands on DesireObj.
                ItemScript item = AddTile(info, ShopPage(info.TYPE));
                item.SetInfo_Shop(info);
                GM.m_IItems.Add(item);
            }
            // Only m_grid_clean is repositioned, whichever pages received tiles.
            m_grid_clean.Reposition();
        }

        if (catListAdd)
        {
            catListAdd = false;
            foreach (ItemInfo info in itemDB.Values)
            {
                // In the info mode only cats and desires are listed, and VALUE 1 picks the in-use
                // variant of the tile.
                if (GM.menuChk == 2 && info.TYPE == 1) //고양이
                {
                    ItemScript item = AddTile(info, i_catObj);
                    if (info.VALUE == 1)
                    {
                        item.SetInfo_InfoUseCat(info);
                    }
                    else
                    {
                        item.SetInfo_InfoCat(info);
                    }
                    GM.m_InvenCatItem.Add(item);
                }
                else if (GM.menuChk == 2 && info.TYPE == 6) //욕망
                {
                    ItemScript item = AddTile(info, i_desireObj);
                    if (info.VALUE == 1)
                    {
                        item.SetInfo_InfoUseDesire(info);
                    }
                    else
                    {
                        item.SetInfo_InfoDesire(info);
                    }
                    GM.m_InvenDeaireItem.Add(item);
                }
                else if (GM.menuChk == 6 && info.AMOUNT > 0 && (info.TYPE == 4 || info.TYPE == 5)) //청소, 브러쉬
                {
                    ItemScript item = AddTile(info, i_inven_cleanObj);
                    if (info.TYPE == 5)
                    {
                        item.SetInfo_UseBrush(info);
                        GM.m_InvenBrushItem.Add(item);
                    }
                    else
                    {
                        item.SetInfo_InfoClean(info);
                        GM.m_InvenCleanItem.Add(item);
                    }
                    GM.m_IItems.Add(item);
                }
                else if (GM.menuChk == 6 && info.AMOUNT > 0 && (info.TYPE == 2 || info.TYPE == 3)) //음식, 장난감
                {
                    // Food and toy tiles use the same SetInfo_InfoClean as clean items.
                    ItemScript item = AddTile(info, info.TYPE == 2 ? i_inven_foodObj : i_inven_toyObj);
                    item.SetInfo_InfoClean(info);
                    if (info.TYPE == 2)
                    {
                        GM.m_InvenFoodItem.Add(item);
                    }
                    else
                    {
                        GM.m_InvenToyItem.Add(item);
                    }
                    GM.m_IItems.Add(item);
                }
            }
            m_grid_clean.Reposition();
        }
    }

    GameObject ShopPage(int type)
    {
        switch (type)
        {
            case 1: return CatObj;    //고양이
            case 2: return FoodObj;   //음식
            case 3: return ToyObj;    //장난감
            case 4: return CleanObj;  //청소
            case 5: return BrushObj;  //브러쉬
            default: return DesireObj; //욕망
        }
    }

    /// <summary>
    /// A tile is named after its ID, for example Item12, so host commands can address it. Building
    /// the lists again adds tiles with the same names.
    /// </summary>
    ItemScript AddTile(ItemInfo info, GameObject page)
    {
        GameObject tile = Instantiate(itemPrefab, page.transform);
        tile.name = "Item" + info.ID;
        ItemScript item = tile.GetComponent<ItemScript>();
        item.m_cParent1 = this;
        return item;
    }

    public void SelectItem(ItemScript item)
    {
        selectedNum = item.m_Item.ID;
        selectedIndex = GM.m_IItems.IndexOf(item);
        // Opens the buy confirmation of the ShopPopController on this same object.
        GetComponent<ShopPopController>().BuyPop.SetActive(true);
    }

    public void InfoSelectItem(ItemScript item)
    {
        selectedNum = item.m_Item.ID;
        selectedIndex = GM.m_IItems.IndexOf(item);
        // In the info mode only held (VALUE 1) cats and desires open a popup. Any other tap just
        // records the selection.
        if (GM.menuChk == 2)
        {
            // 보유한 고양이와 욕망 아이템만 팝업을 연다.
            if (item.m_Item.VALUE == 1 && item.m_Item.TYPE == 1)
            {
                InfoPopController.catUseChk = true;
            }
            else if (item.m_Item.VALUE == 1 && item.m_Item.TYPE == 6)
            {
                InfoPopController.desireNum = item.m_Item.ID;
                InfoPopController.desireOpenChk = true;
            }
        }
        else if (GM.menuChk == 6)
        {
            // Every brush tile is told whether it is the tapped one, so tapping a non-brush item
            // unselects all brushes.
            ItemPopController.item_Brush = item.m_Item.TYPE == 5;
            foreach (ItemScript brush in GM.m_InvenBrushItem)
            {
                brush.SetSelected(brush == item);
            }
            ItemPopController.inven_Open_Chk = true;
            ShopPopController.InfoPopOnChk = true;
        }
    }
}
