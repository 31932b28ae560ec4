/*
 * Exercises the shop. The first test buys the rank unlock with coins, has a cash item refused, and
 * taps a free coin item that earns nothing; then Escape leaves with the unlock paid. The second
 * test answers a paid coin pack through the IABAndroid test hook and checks the coins added.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The shop.</summary>
public class ShopTests
{
    [Fact]
    public void UnlockIsBoughtWithCoinsCashItemIsRefusedFreeCoinsEarnNothingBackKeepsThePurchase()
    {
        Host host = Game.StartToMainMenu(Game.NewPrefsFile());
        host.Tap("Textures/MenuScene/Btn_Shop");
        host.Tap("Textures/BX/Img_Item_BX_Specail");
        host.Tap("Textures/BX/Img_Item_BX_Unlock_Rank");
        host.Tap("Textures/BX/Btn_Buy");
        // A new account holds 10000, so the unlock costs 1500 and leaves 8500.
        Assert.Equal(8500f, PlayerData.GetMoney());
        // The unlock writes "1" as the first character of the saved Normal medals string.
        Assert.StartsWith("1", PlayerPrefs.GetString(PlayerData.keyMedals_Normal));
        Assert.True(Game.Drawn(MessageLoader.GetItemMessage(38)));

        host.Tap("Textures/BX/Img_Item_BX_Salvo");
        host.Tap("Textures/BX/Btn_Buy");
        // Salvo is a cash item. Buying it opens the showIAPWarning dialog, and accepting it shows
        // common message 12 without granting cross fire. The tap at the centre then closes the
        // message.
        Assert.Equal("showIAPWarning", Engine.Dialog.method);
        host.Answer(true);
        Assert.True(Game.Drawn(MessageLoader.GetCommonMessage(12)));
        Assert.False(PlayerData.GetItemCrossFire());
        host.Tap(new Vector2(240, 160));

        host.Tap("Textures/BX/Img_Item_BX_GameCoin_05");
        host.Wait(2);
        // After two seconds the GameCoin_05 item has left the money at 8500.
        Assert.Equal(8500f, PlayerData.GetMoney());

        host.Key(KeyCode.Escape);   // Android's back: out of the shop, the unlock still paid for
        Assert.True(Game.PageOpen("MainMenu"));
        Assert.Equal(8500f, PlayerData.GetMoney());
    }

    [Fact]
    public void PaidCoinPackAddsTheCoinsItsNameSays()
    {
        Host host = Game.StartToMainMenu(Game.NewPrefsFile());
        // The payment answer is set to paid before the shop opens.
        IABAndroid.AnswerPaidForTest(true);
        host.Tap("Textures/MenuScene/Btn_Shop");
        host.Tap("Textures/BX/Img_Item_BX_GameCoin_04");
        // The pack's amount is read from its drawn label, so "500 coins" gives 500, and the
        // balance must be 10000 plus that amount.
        int named = int.Parse(Engine.Drawn.First(d => d.text.EndsWith(" coins")).text.Split(' ')[0]);
        host.Tap("Textures/BX/Btn_Buy");
        host.Answer(true);
        Assert.Equal(10000f + named, PlayerData.GetMoney());
    }
}
