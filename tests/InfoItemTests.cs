/*
 * Drives the info and item pop-ups through host commands after StartGame. It gets items either by
 * buying them in the shop or by marking them owned directly. Each test then checks which objects
 * are shown, plus sprite names, labels, animator flags and static timers. The "wait" steps give
 * pop-ups a frame or an animation's time before the next tap.
 */
using UnityEngine;
using Xunit;

/// <summary>The info pop-up (cats, desires) and the item pop-up (held items, timers).</summary>
public class InfoItemTests : GameTest
{
    /// <summary>
    /// Skips the shop by setting VALUE to 1 in itemDB, then raises DBMgr.saveData and runs 0.1 s so
    /// the flag is handled on a frame before the next command.
    /// </summary>
    void Own(params int[] ids)
    {
        foreach (int id in ids)
            ShopController.itemDB[id].VALUE = 1;
        DBMgr.saveData = true;
        Run("wait 0.1");
    }

    /// <summary>
    /// Opens the info pop-up, switches to the desire list and taps the tile named "Item" plus the
    /// id.
    /// </summary>
    void OpenDesire(int id)
    {
        Run("tap InfoOpenBtn", "wait 0.2", "tap DesireSelectBtn", "wait 0.1", "tap Item" + id, "wait 0.1");
    }

    [Fact]
    public void CatPopUpShowsTheInventoryButtonForTheCatInTheRoom()
    {
        StartGame();
        // Item23 is the cat the room starts with, so its pop-up offers the inventory button and
        // not the use button.
        Run("tap InfoOpenBtn", "wait 0.2", "tap Item23", "wait 0.1");

        Assert.True(Shown("CatUsePop"));
        Assert.Equal("cat_01_00", Sprite("catImg"));
        Assert.True(Shown("InvenBtn"));
        Assert.False(Shown("UseBtn"));
        Run("tap CatPopCloseBtn", "wait 0.1");
        Assert.False(Shown("CatUsePop"));
    }

    [Fact]
    public void MovingHouseChangesTheBackgroundAndShowsTheEventPopUp()
    {
        StartGame();
        // Item 55 must be bought before its desire tile shows IsaBtn, the move button tapped
        // below.
        Buy("DesireBuyOpen", 55);
        OpenDesire(55);
        Assert.True(Shown("IsaBtn"));

        // The house changes within 0.2 s and closes the info pop-up. The event pop-up appears only
        // after another 0.5 s and is gone within 3 s more.
        Run("tap IsaBtn", "wait 0.2");
        Assert.Equal(55, BGController.houseBgNum);
        Assert.Equal("house_01", Sprite("bgSprite"));
        Assert.False(Shown("_infoPop"));
        Run("wait 0.5");
        Assert.True(Shown("_eventPopBg"));
        Assert.Equal("新しいおうちだニャ！", Label("TalkText"));
        Assert.Equal("house_01", Sprite("Bg2_Left"));
        Run("wait 3");
        Assert.False(Shown("_eventPopBg"));
    }

    [Fact]
    public void TowersGoOnAndOffAndPhotosShowForThreeSeconds()
    {
        StartGame();
        // Items 49 and 73 are marked owned, so this test does not depend on shop prices.
        Own(49, 73);
        OpenDesire(49);
        Assert.True(Shown("TowerOnBtn"));
        Assert.False(Shown("IsaBtn"));
        Run("tap TowerOnBtn", "wait 0.2");
        Assert.Equal("tower_01", Sprite("towerSprite"));
        Assert.True(Shown("towerSprite"));

        Run("wait 4");
        OpenDesire(49);
        Assert.True(Shown("TowerOffBtn"));
        // Turning the tower off hides towerSprite at once and shows TowerOffPop. After 2.1 s the
        // desire pop-up offers TowerOnBtn again.
        Run("tap TowerOffBtn", "wait 0.2");
        Assert.True(Shown("TowerOffPop"));
        Assert.False(Shown("towerSprite"));
        Run("wait 2.1");
        Assert.True(Shown("TowerOnBtn"));

        Run("tap DesirePopCloseBtn", "tap Item73", "wait 0.1");
        Assert.True(Shown("PhotoBtn"));
        // The photo for item 73 uses photo_03 with the tag "#思い出3" and hides itself after 3 s.
        Run("tap PhotoBtn", "wait 0.1");
        Assert.True(Shown("DesirePhoto"));
        Assert.Equal("photo_03", Sprite("Photo"));
        Assert.Equal("#思い出3", Label("tagText"));
        Run("wait 3");
        Assert.False(Shown("DesirePhoto"));
    }

    [Fact]
    public void UsingAHeldItemStartsItsTimerAndNoKeepsIt()
    {
        StartGame();
        Buy("FoodBuyOpen", 15);
        Buy("ToyBuyOpen", 19);
        Run("tap ItemOpenBtn", "wait 0.2", "tap ItemSlotFoodBtn", "wait 0.1");
        // The food slot lists no clean item, since only food 15 and toy 19 were bought.
        Assert.False(Shown("i_inven_cleanObj"));

        Run("tap Item15", "wait 0.1");
        Assert.True(Shown("_itemExam_Normal"));
        // Answering No closes the pop-up and keeps the single item bought, so AMOUNT stays 1.
        Run("tap InvenSelectNoBtn", "wait 0.1");
        Assert.False(Shown("_itemInfoPop"));
        Assert.Equal(1, ShopController.itemDB[15].AMOUNT);

        // Answering Yes uses one item, 1 to 0, shows the food icon and sets the cat's "eat" flag.
        Run("tap Item15", "wait 0.1", "tap InvenSelectYesBtn", "wait 0.3");
        Assert.Equal(0, ShopController.itemDB[15].AMOUNT);
        Assert.Equal("food_01", Sprite("_foodIcon"));
        Assert.True(Shown("_foodIconObj"));
        Assert.True(Obj("Cat").GetComponent<Animator>().GetBool("eat"));

        Run("tap ItemSlotToyBtn", "wait 0.1", "tap Item19", "wait 0.1", "tap InvenSelectYesBtn", "wait 0.3");
        Assert.Equal("toy_01", Sprite("toySprite"));
        Assert.True(Shown("toySprite"));
        // The food gauge has already dropped below full during the waits since the food was used.
        Assert.True(Obj("FoodSlider").GetComponent<UISlider>().value < 1);
    }

    [Fact]
    public void BrushShowsItsOwnViewAndCloses()
    {
        StartGame();
        Buy("BrushBuyOpen", 11);
        Run("tap ItemOpenBtn", "wait 0.2", "tap Item11", "wait 0.1");

        Assert.True(Shown("_itemExam_Brush"));
        Assert.False(Shown("_itemExam_Normal"));
        // Brush item 11 opens its own view instead of the normal one and turns on the brushCur
        // child of its tile. Closing it clears ItemPopController.item_Brush.
        Assert.True(Child("Item11", "brushCur").activeSelf);
        Run("tap BrushCloseBtn", "wait 0.1");
        Assert.False(Shown("_itemInfoPop"));
        Assert.False(ItemPopController.item_Brush);
    }

    [Fact]
    public void ItemTimerResumesAfterARestartAndRunsOut()
    {
        StartGame();
        Buy("CleanBuyOpen", 1);
        Run("tap ItemOpenBtn", "wait 0.2", "tap Item1", "wait 0.1", "tap InvenSelectYesBtn", "tap ItemCloseBtn", "wait 10");
        // Records the clean timer after about 10 s of use, to compare after the restart.
        float left = GM.CleanTimer;

        Restart();

        Assert.True(Shown("_cleanIconObj"));
        Assert.Equal("clean_01", Sprite("_cleanIcon"));
        // Reset clears GM.CleanTimer, so this value must come back from the save. The timer may
        // have run down by at most 0.2 s since it was recorded.
        Assert.InRange(GM.CleanTimer, left - 0.2f, left);
        // While clean_01 is active the bonus index is 0.1; once its 60 s run out, the icon hides
        // and the index falls to 0.
        Assert.Equal(0.1f, GM.CleanUseIndex);
        Run("wait 60");
        Assert.False(Shown("_cleanIconObj"));
        Assert.Equal(0, GM.CleanUseIndex);
    }
}
