/*
 * Tests the loadout page opened for Normal mission 1 on a new account with 10000 coins. It checks
 * that buying costs coins and equips the item, that Start loads the mission, that a slot keeps its
 * category across pages, and that running short of coins opens the no-coin page while Back refunds
 * this visit.
 */
using UnityEngine;
using Xunit;

/// <summary>The loadout before a mission.</summary>
public class LoadoutTests
{
    /// <summary>
    /// Screen points of the ammo category and of the API99 and API108 items in its list.
    /// </summary>
    static readonly Vector2 ammoCategory = new Vector2(176, 58), api99 = new Vector2(240, 132), api108 = new Vector2(304, 132);

    static Host OpenLoadout()
    {
        Host host = Game.StartToMainMenu(Game.NewPrefsFile());
        Game.OpenNormal(host);
        Game.OpenLoadoutOfMission1(host);
        return host;
    }

    [Fact]
    public void SelectThenBuyEquipsTheItemForCoinsAndStartLoadsTheMission()
    {
        Host host = OpenLoadout();
        host.Tap(ammoCategory);
        // The first tap only selects, so 10000 stays; the second buys API99 for 1000. API108 then
        // costs 3000, from 9000 to 6000.
        host.Tap(api99);
        Assert.Equal(10000f, PlayerData.GetMoney());
        host.Tap(api99);
        Assert.Equal(9000f, PlayerData.GetMoney());
        Assert.True(GlobalData.gBulletAPI99);
        host.Tap(api108);
        host.Tap(api108);
        Assert.Equal(6000f, PlayerData.GetMoney());
        Assert.True(GlobalData.gBulletAPI108);

        host.Tap("Textures/BX/Btn_Start");
        Assert.Equal("MissionCreate", Engine.LoadedLevel);
    }

    [Fact]
    public void AnEmptySlotKeepsTheCategoryTheNextPurchaseIsEquippedIn()
    {
        Host host = OpenLoadout();
        host.Tap(ammoCategory);
        host.Tap(api99);
        // These taps open the next page of slots and choose an empty slot there; buying API99 must
        // still equip it, and back on the first page it must be drawn at x 155.
        host.Tap(new Vector2(435, 70));   // the next page of slots
        host.Wait(1);
        host.Tap(new Vector2(240, 58));   // an empty slot
        host.Tap(api99);
        Assert.True(GlobalData.gBulletAPI99);
        host.Tap(new Vector2(45, 70));    // back to the first page
        host.Wait(1);
        Assert.Contains(Engine.Drawn, d => d.text == "Textures/BX/Img_Item_BX_Ammu_02_APlx99" && d.rect.x == 155);
    }

    [Fact]
    public void ShortOfCoinsOpensNoCoinAndBackRefundsThisVisit()
    {
        Host host = OpenLoadout();
        host.Tap(ammoCategory);
        host.Tap(api99);
        host.Tap(api99);
        // Money is set to 500 in both the global and the prefs. API108 costs 3000, so buying it
        // must show common message 11 and leave it unequipped.
        GlobalData.gPlayerMoney = 500;
        PlayerData.SaveMoney(500);
        host.Tap(api108);
        host.Tap(api108);
        Assert.True(Game.Drawn(MessageLoader.GetCommonMessage(11)));
        Assert.False(GlobalData.gBulletAPI108);
        host.Tap(WelriNorFilePath.TextureButtonCancel1);

        host.Tap("Textures/MenuScene/Btn_Back");
        Assert.True(Game.PageOpen("MainMenu"));
        // Back refunds the 1000 paid for API99 this visit: 500 + 1000 = 1500, and API99 is
        // unequipped again.
        Assert.Equal(1500f, PlayerData.GetMoney());
        Assert.False(GlobalData.gBulletAPI99);
    }
}
