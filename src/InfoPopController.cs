/*
 * Runs the info, desire, cat-use, photo and tower popups by polling static flags in Update: button
 * handlers elsewhere set a flag, and the next Update performs the action and clears it. Items are
 * looked up in ShopController.itemDB by selectedNum or desireNum and in GM.m_IItems by
 * selectedIndex, so callers must set those before raising a flag. ItemScript.popChk is set while a
 * popup is open and cleared on close, which makes info-menu item clicks wait. Delayed closes run
 * through Invoke timers that find PopCloseDelay and TowerClose by their names.
 */
using UnityEngine;

public class InfoPopController : MonoBehaviour {

    public GameObject CatUsePop;
    public GameObject InfoMsgPop;
    public GameObject DesireInfoPop;
    public GameObject InfoPop;
    public GameObject Info_Cat_Pop;
    public GameObject Info_Desire_Pop;
    public GameObject InfoText;
    public GameObject UseBtn;
    public GameObject InvenBtn;
    public GameObject DesirePhoto;
    public GameObject IsaBtn;
    public GameObject PhotoBtn;
    public GameObject TowerOnBtn;
    public GameObject TowerOffBtn;
    public GameObject TowerOffPop;
    public UISprite Photo;
    public UISprite catImg;
    public UISprite desireImg;
    public UILabel tagText;
    public static bool catUseChk;
    public static bool catSelected;
    public static bool desireSelected;
	public static bool _desireSelectYisa;
	public static bool _desireSelectPhoto;
    public static bool desireOpenChk;
	public static bool _InvenSelectYesOn;
	public static bool _InvenSelectNoOn;
	public static bool BrushCloseOn;
	/// <summary>
	/// Index into ShopController.itemDB and GM.DB for the desire item on show; its range also
	/// decides which buttons the desire popup offers.
	/// </summary>
	public static int desireNum;
    public static bool popClose; //고양이 아이템 닫기버튼
    public static bool desirePopClose;
    public static bool towerDelete;

    // Use this for initialization
    void Start () {
		// Only these five flags are reset on start; the others are static and keep whatever value
		// they last held.
		catUseChk = false;
		desireOpenChk = false;
		_InvenSelectNoOn = false;
		_InvenSelectYesOn = false;
        popClose = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (desirePopClose) //욕망팝업닫기
        {
            desirePopClose = false;
            DesireInfoPop.SetActive(false);
            ItemScript.popChk = false;
        }

        if(towerDelete) //식충이 을 제거할때
        {
            towerDelete = false;
            // Zeroing AMOUNT and raising the save flag record the removal; TowerPopOpen then shows
            // a notice and, 2 s later, reopens the desire popup so its buttons are rebuilt.
            ShopController.itemDB[desireNum].AMOUNT = 0;
            BGController.catTowerStartChk = true;
            DBMgr.saveData = true;
            TowerPopOpen();
        }

        if(popClose) //인포창 닫기
        {
            popClose = false;
            CatInfoPopClose();
        }

        // Cat and desire tabs are exclusive: if both flags are raised in the same frame, the cat
        // tab wins and desireSelected waits for the next Update.
        if (catSelected)
        {
            Debug.Log("고양이 탭 누름");
            Info_Cat_Pop.SetActive(true);
            Info_Desire_Pop.SetActive(false);
            InfoText.SetActive(true);
            CatUsePop.SetActive(false);
            DesireInfoPop.SetActive(false);
            catSelected = false;
        }
        else if(desireSelected)
        {
            Debug.Log("욕망탭누름");
            CatUsePop.SetActive(false);
            DesireInfoPop.SetActive(false);
            Info_Cat_Pop.SetActive(false);
            Info_Desire_Pop.SetActive(true);
            InfoText.SetActive(true);
            desireSelected = false;
        }

        if(catUseChk)
        {
            Debug.Log("고양이 팝업 열어라");
            ItemScript.popChk = true;
            CatUsePop.SetActive(true);
            catUseChk = false;
            // The cat sprite name is the item's ICON plus the _00 suffix; a PHOTO value of "y"
            // shows the inventory button in place of the use button.
            catImg.spriteName = ShopController.itemDB[ShopController.selectedNum].ICON + "_00";
			if(ShopController.itemDB[ShopController.selectedNum].PHOTO == "y")
			{
				InvenBtn.SetActive(true);
				UseBtn.SetActive(false);
			}
			else
			{
				InvenBtn.SetActive(false);
				UseBtn.SetActive(true);
			}
        }

        if(desireOpenChk)
        {
            ItemScript.popChk = true;
            DesireInfoPop.SetActive(true);
            // Buttons below are chosen by the range of desireNum, while AMOUNT is read at
            // selectedNum. Example: desireNum 73 or more shows only PhotoBtn; 49 to 54 shows
            // TowerOnBtn when AMOUNT is 0 and TowerOffBtn when it is 1, and any other AMOUNT
            // leaves all four buttons as they were; everything else, including 55 to 72, shows
            // only IsaBtn.
            desireImg.spriteName = ShopController.itemDB[ShopController.selectedNum].ICON;

            //타워관련
            if(desireNum > 72)
            {
                PhotoBtn.SetActive(true);
                IsaBtn.SetActive(false);
                TowerOnBtn.SetActive(false);
                TowerOffBtn.SetActive(false);
            }
            else if (desireNum >= 49 && desireNum <= 54)
            {
                if (ShopController.itemDB[ShopController.selectedNum].AMOUNT == 0)
                {
                    TowerOnBtn.SetActive(true);
                    TowerOffBtn.SetActive(false);
                    PhotoBtn.SetActive(false);
                    IsaBtn.SetActive(false);
                }
                else if (ShopController.itemDB[ShopController.selectedNum].AMOUNT == 1)
                {
                    TowerOnBtn.SetActive(false);
                    TowerOffBtn.SetActive(true);
                    PhotoBtn.SetActive(false);
                    IsaBtn.SetActive(false);
                }
            }
            else
            {
                TowerOnBtn.SetActive(false);
                TowerOffBtn.SetActive(false);
                PhotoBtn.SetActive(false);
                IsaBtn.SetActive(true);
            }
            Debug.Log(ShopController.itemDB[ShopController.selectedNum].AMOUNT);
            desireOpenChk = false;
        }

        if (_desireSelectYisa) //이사하기 누름
        {
            // LIKE_FOOD picks the result: 2 only shows the photo, 1 requests a background change
            // and starts the event for desireNum, 0 requests a cat tower change and starts that
            // event; both 1 and 0 close the popups and save.
            if (ShopController.itemDB[desireNum].LIKE_FOOD == 2)
            {
                DesirePhotoView();
            }
            else if(ShopController.itemDB[desireNum].LIKE_FOOD == 1)
            {
                BGController.bgChange = true;
                GM.InfoPopClose = true;
                PopClose();
                EventManager.eventNum = desireNum;
                EventManager.eventStart = true;
                DBMgr.saveData = true;
            }
            else if (ShopController.itemDB[desireNum].LIKE_FOOD == 0)
            {
                BGController.catTowerChange = true;
                GM.InfoPopClose = true;
                EventManager.eventNum = desireNum;
                EventManager.eventStart = true;
                DBMgr.saveData = true;
                PopClose();
            }
            // This runs for every LIKE_FOOD value, so the popup hides even when no branch matched;
            // for value 2 popChk stays set until the photo's delayed close clears it.
            DesireInfoPop.SetActive(false);
            _desireSelectYisa = false;
        }

        if(_InvenSelectYesOn) //아이템 사용
        {
            _InvenSelectYesOn = false;
            // The item comes from GM.m_IItems at selectedIndex, not from itemDB at selectedNum as
            // the popup-opening branches use.
            ItemInfo item = GM.m_IItems[ShopController.selectedIndex].m_Item;
            if (item.TYPE == 4) //청소
            {
                GM.cleanUse = true;
            }
            else if (item.TYPE == 2) //음식
            {
                GM.foodUse = true;
            }
            else if (item.TYPE == 3) //장난감
            {
                GM.toyUse = true;
            }
            // AMOUNT is lowered by one for every TYPE, including types that match none of the
            // three branches above.
            item.AMOUNT -= 1;
            ItemPopController.inven_Close_Chk = true;
            ShopPopController.InfoPopOnChk = false;
        }

        if(_InvenSelectNoOn)
        {
            _InvenSelectNoOn = false;
            // Both Yes and No close the inventory and clear the shop's info flag; only Yes applies
            // an effect and spends the item.
            ItemPopController.inven_Close_Chk = true;
            ShopPopController.InfoPopOnChk = false;
        }

        if(BrushCloseOn) //브러쉬 닫기
        {
            BrushCloseOn = false;
            ItemPopController.item_Brush = false;
            ItemPopController.inven_Close_Chk = true;
        }

        if(_desireSelectPhoto) //사진 보기
        {
            _desireSelectPhoto = false;
            DesirePhotoView();
        }
    }
    /// <summary>
    /// Closes the cat-use and desire popups together and clears popChk so item clicks in the info
    /// menu register again.
    /// </summary>
    public void PopClose()
    {
        Debug.Log("인포창닫기");
        CatUsePop.SetActive(false);
        DesireInfoPop.SetActive(false);
        ItemScript.popChk = false;
    }

    /// <summary>
    /// Reached only through the Invoke in DesirePhotoView, which names this method as a string, so
    /// renaming it stops the photo from closing.
    /// </summary>
    void PopCloseDelay()
    {
        InfoMsgPop.SetActive(false);
        DesirePhoto.SetActive(false);
        ItemScript.popChk = false;
    }

    void DesirePhotoView()
    {
        DesirePhoto.SetActive(true);
        Photo.spriteName = GM.DB[desireNum].PHOTO;
		tagText.text = GM.DB[desireNum].HAIR.ToString();
        // Each call queues its own 3 s close: with two presses 1 s apart, the first timer hides
        // the photo 2 s after the second press.
        Invoke("PopCloseDelay",3f);
    }

    /// <summary>
    /// Unlike PopClose, this leaves the desire popup as it is.
    /// </summary>
    void CatInfoPopClose()
    {
        CatUsePop.SetActive(false);
        ItemScript.popChk = false;
    }

    void TowerClose()
    {
        TowerOffPop.SetActive(false);
        // Raising desireOpenChk makes the next Update reopen the desire popup and choose its
        // buttons again from the current AMOUNT.
        desireOpenChk = true;
    }

    void TowerPopOpen()
    {
        TowerOffPop.SetActive(true);
        // TowerClose is found by name, so the string must match the method.
        Invoke("TowerClose", 2f);
    }
}
