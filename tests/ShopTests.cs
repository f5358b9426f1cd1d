/*
 * Drives the shop through scripted taps and checks item data, currencies and labels. Each test
 * starts the game or a scene, runs taps with short waits so UI updates land, then asserts on the
 * ItemManager catalogue, the static ShopController.itemDB and the GM money and cash fields. A tab
 * must be open before its tiles are tapped.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>The catalogue, the shop and the item DB.</summary>
public class ShopTests : GameTest
{
    /// <summary>
    /// Returns the text of the tile's m_buyCost label, which holds either a price or the owned
    /// text.
    /// </summary>
    static string Price(string tile) { return Child(tile, "m_buyCost").GetComponent<UILabel>().text; }

    [Fact]
    public void CatalogueLoadsSeventyThreeItems()
    {
        // A device locale that writes decimals with a comma reads the file's dots all the same.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        Engine.StartScene(0);
        Run("wait 0.2");

        Assert.Equal(73, ItemManager.INSTANCE.GetItemsCount());
        Assert.Equal("ねこ1", ItemManager.INSTANCE.GetItem(23).NAME);
        Assert.Equal(1.5f, ItemManager.INSTANCE.GetItem(24).HAIR_GRAM);
        // GetItem returns null just past the last id, while GetFoodItem throws there and returns
        // null for id 1.
        Assert.Null(ItemManager.INSTANCE.GetItem(74));
        Assert.Equal(2, ItemManager.INSTANCE.GetFoodItem(15).TYPE);
        Assert.Null(ItemManager.INSTANCE.GetFoodItem(1));
        Assert.Throws<KeyNotFoundException>(() => ItemManager.INSTANCE.GetFoodItem(74));
    }

    [Fact]
    public void ShopShowsPricesBuysAndCloses()
    {
        StartGame();
        Run("tap ShopOpenBtn", "wait 0.2");
        Assert.True(Shown("Item3"));
        Assert.False(Shown("Item24"));
        Assert.Equal("お金1,000", Price("Item3"));

        Run("tap Item3");
        Assert.True(Shown("BuyPop"));
        Run("tap BuyYes", "wait 0.1");
        Assert.False(Shown("BuyPop"));
        // The 1,000 shown on Item3 is taken from money, leaving 4000.
        Assert.Equal(4000, GM.money);
        Assert.Equal(1, ShopController.itemDB[3].AMOUNT);

        Run("tap CatBuyOpen", "wait 0.1");
        Assert.False(Shown("Item3"));
        // Switching tabs hides Item3, and Item23 shows as owned before any cat purchase.
        Assert.Equal("保有している。", Price("Item23"));
        Assert.Equal("マタタビ10個", Price("Item24"));
        Run("tap Item24", "tap BuyYes", "wait 0.1");
        Assert.Equal(0, GM.cash);
        Assert.Equal("保有している。", Price("Item24"));

        Run("tap ShopCloseBtn", "wait 0.1");
        Assert.False(Shown("_shopPop"));
        Assert.DoesNotContain(Engine.Objects, o => o.name == "Item3");
    }

    [Fact]
    public void TooPoorOrAlreadyOwnedBuysNothing()
    {
        StartGame();
        GM.money = 100;
        GM.cash = 50;
        // Money 100 is below Item3's 1,000 and Item23 is already owned, so both confirmations
        // leave every currency and amount unchanged.
        Run("tap ShopOpenBtn", "wait 0.2", "tap Item3", "tap BuyYes", "tap CatBuyOpen", "tap Item23", "tap BuyYes", "wait 0.1");

        Assert.Equal(100, GM.money);
        Assert.Equal(0, ShopController.itemDB[3].AMOUNT);
        Assert.Equal(50, GM.cash);
        Assert.False(Shown("BuyPop"));
    }

    [Fact]
    public void PurchaseSurvivesARestart()
    {
        StartGame();
        Buy("CleanBuyOpen", 3);
        Buy("CatBuyOpen", 24);

        Restart();

        Assert.Equal(1, ShopController.itemDB[3].AMOUNT);
        // The cat item's purchase is read from VALUE rather than AMOUNT, and both it and the money
        // last through Restart.
        Assert.Equal(1, ShopController.itemDB[24].VALUE);
        Assert.Equal(4000, GM.money);
    }
}
