/*
 * UI button handlers that only raise one static flag each, mostly on InfoPopController and for the
 * item slots on ItemPopController. No work happens here; the controller's Update sees the flag on
 * a later frame, acts on it and clears it, so pressing a button twice before that Update runs has
 * the same effect as pressing it once.
 */
using UnityEngine;

public class InfoButtonMg : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
    
	// Update is called once per frame
	void Update () {
	
	}
    
    public void CatSelectBtn()
    {
        InfoPopController.catSelected = true;
    }

    public void DesireSelectBtn()
    {
        InfoPopController.desireSelected = true;
    }

    public void DesireYisaBtn()
    {
        InfoPopController._desireSelectYisa = true;
    }

    public void InvenSelectYesBtn()
    {
        InfoPopController._InvenSelectYesOn = true;
    }
    
    public void BrushCloseBtn()
    {
        InfoPopController.BrushCloseOn = true;
    }

    public void InvenSelectNoBtn()
    {
        InfoPopController._InvenSelectNoOn = true;
    }

    public void CatPopCloseBtn()
    {
        InfoPopController.popClose = true;
    }

    public void DesirePopCloseBtn()
    {
        InfoPopController.desirePopClose = true;
    }

    public void DesirePhotoBtn()
    {
        InfoPopController._desireSelectPhoto = true;
    }

    public void TowerDeleteBtn()
    {
        InfoPopController.towerDelete = true;
    }

    /// <summary>
    /// These three slot buttons raise flags on ItemPopController rather than InfoPopController, so
    /// its Update consumes them.
    /// </summary>
    public void ItemSlotCleanBtn()
    {
        ItemPopController.item_Slot_Bg_Clean = true;
    }

    public void ItemSlotToyBtn()
    {
        ItemPopController.item_Slot_Bg_Toy = true;
    }

    public void ItemSlotFoodBtn()
    {
        ItemPopController.item_Slot_Bg_Food = true;
    }
}
