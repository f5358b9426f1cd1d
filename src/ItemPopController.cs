/*
 * Drives the item popup UI from static flags that other code sets. Each frame it shows the brush
 * or the normal example, opens or closes the info popup, and switches the inventory tabs on the
 * ShopController attached to the same object.
 */
using UnityEngine;

public class ItemPopController : MonoBehaviour 
{
    public GameObject _itemExam_Normal;
    public GameObject _itemExam_Brush;
    public GameObject _itemInfoPop;

    public static bool item_Brush;
    public static bool item_Slot_Bg_Clean;
    public static bool item_Slot_Bg_Toy;
    public static bool item_Slot_Bg_Food;

    public static bool inven_Open_Chk;
    public static bool inven_Close_Chk;
	// Use this for initialization
	void Start () 
    {
        // Statics keep their values across scene loads, so Start resets every flag before the
        // first Update.
        item_Brush = false;

        item_Slot_Bg_Clean = false;
        item_Slot_Bg_Toy = false;
        item_Slot_Bg_Food = false;

        inven_Open_Chk = false;
        inven_Close_Chk = false;
	}
	
	// Update is called once per frame
	void Update () 
    {
        // item_Brush is a lasting state reapplied every frame, unlike the one-shot flags below.
        if(item_Brush)
        {
            _itemExam_Brush.SetActive(true);
            _itemExam_Normal.SetActive(false);
        }
        else
        {
            _itemExam_Brush.SetActive(false);
            _itemExam_Normal.SetActive(true);
        }

        if(inven_Open_Chk)
        {
            _itemInfoPop.SetActive(true);
            inven_Open_Chk = false;
        }
        // Close is checked after open, so if both are set in one frame the popup ends hidden.
        if(inven_Close_Chk)
        {
            _itemInfoPop.SetActive(false);
            inven_Close_Chk = false;
        }

        // The slot tabs show one page of held items and hide the other two.
        if(item_Slot_Bg_Clean || item_Slot_Bg_Toy || item_Slot_Bg_Food)
        {
            ShopController shopCtl = GetComponent<ShopController>();
            shopCtl.i_inven_cleanObj.SetActive(item_Slot_Bg_Clean);
            shopCtl.i_inven_toyObj.SetActive(item_Slot_Bg_Toy);
            shopCtl.i_inven_foodObj.SetActive(item_Slot_Bg_Food);
            // The tab flags are one-shot, so the tabs change only when one is set again.
            item_Slot_Bg_Clean = false;
            item_Slot_Bg_Toy = false;
            item_Slot_Bg_Food = false;
        }
	}
}
