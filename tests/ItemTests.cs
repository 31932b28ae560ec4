/*
 * Tests items in play: items bought on the loadout page must act in the mission, and a Salvo
 * bought in the shop must hit the fighters near the formation. Buy is the select-then-buy tap
 * sequence that both tests use.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Items in play.</summary>
public class ItemTests
{
    /// <summary>
    /// The first tap on an item selects it and the second buys it.
    /// </summary>
    static void Buy(Host host, Vector2 category, Vector2 item)
    {
        host.Tap(category);
        host.Tap(item);
        host.Tap(item);
    }

    [Fact]
    public void LoadoutItemsActInPlayAndTheItemCarrierDropsAnItem()
    {
        Host host = MissionTests.StartMission1(1, h =>
        {
            Buy(h, new Vector2(240, 58), new Vector2(240, 132));   // new armour
            Buy(h, new Vector2(304, 58), new Vector2(176, 132));   // small oil
            Buy(h, new Vector2(368, 58), new Vector2(240, 132));   // new telescope
        });
        // The three purchases leave 4500 coins.
        Assert.Equal(4500f, PlayerData.GetMoney());
        // Armour bought on the loadout must lift the health above basic health plus the basic
        // armour.
        Assert.True(GlobalData.gPlayerHealth > GlobalData.gPlayerBasicHealth + GlobalData.gItemArmorBasic);
        host.Tap("Textures/MenuScene/Btn_Ok");

        host.Wait(4);
        Assert.EndsWith("o'clock 0", GameObject.Find("PlayerGUI/AutoBriefingText").GetComponent<GUIText>().text);
        // Twenty seconds of fire must destroy both fighters, and a log line containing "got " must
        // show that an item dropped.
        host.Hold(MissionTests.firePad, 20);
        Assert.Equal(2, GlobalData.gTotalDestroyed);
        Assert.Contains(Engine.log, l => l.Contains("got "));
    }

    [Fact]
    public void SalvoButtonDamagesTheFightersNearTheFormation()
    {
        Host host = Game.StartToMainMenu(Game.NewPrefsFile());
        // The purchase check is answered as paid, so the shop's Buy and its confirmation set the
        // cross-fire item.
        IABAndroid.AnswerPaidForTest(true);
        host.Tap("Textures/MenuScene/Btn_Shop");
        host.Tap("Textures/BX/Img_Item_BX_Specail");
        host.Tap("Textures/BX/Img_Item_BX_Salvo");
        host.Tap("Textures/BX/Btn_Buy");
        host.Answer(true);
        Assert.True(PlayerData.GetItemCrossFire());
        host.Tap("Textures/MenuScene/Btn_Back");

        Game.OpenNormal(host);
        Game.OpenLoadoutOfMission1(host);
        host.Tap("Textures/BX/Btn_Start");
        host.Frames(2);
        host.Tap("Textures/MenuScene/Btn_Ok");
        host.Wait(27);   // the fighters close in to salvo range
        host.Tap(WelriNorFilePath.TextureSceneItemSalvoFire);
        host.Wait(2);
        // The salvo's hit is logged as a warning with damage 150.
        Assert.Contains(Engine.log, l => l.StartsWith("warning: damage: 150"));
    }
}
