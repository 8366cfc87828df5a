/*
 * Tests the gem shop against PlayerPrefs totals: buying rocket launcher tiers and saws, the gem
 * market, rewarded ads and gift codes. Each test seeds gem totals under the "total_<colour>_gems"
 * keys, builds the component under test, and advances a frame before checking text and colours. It
 * then calls one purchase or redeem method and checks the new totals, the stored unlock keys, the
 * panel whose animator recorded a state, and the button and text changes. Keys a test doesn't seed
 * read as 0.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
    /// <summary>
    /// State name that the success and fail panel assertions both expect their animators to have
    /// recorded.
    /// </summary>
    const string Played = "upgrade_rocketlauncher_success";

    /// <summary>
    /// Gives the four result panels an Animator and each of the five colour buttons an Image and a
    /// Button, so the shop has components to animate, recolour and disable.
    /// </summary>
    static UpgradeController Shop()
    {
        var shop = Add<UpgradeController>();
        foreach (var panel in new[] { shop.Success_Rocket_Panel, shop.Fail_Rocket_Panel, shop.Success_saw_panel, shop.Fail_saw_panel })
            panel.AddComponent<Animator>();
        foreach (var button in new[] { shop.buttonVIOLET, shop.buttonYellow, shop.buttonBLUE, shop.buttonRED, shop.buttonGREEN })
        {
            button.AddComponent<Image>();
            button.AddComponent<Button>();
        }
        return shop;
    }

    /// <summary>
    /// A launcher tier button whose Rocket_launcher_button field holds the tier it stands for;
    /// tests compare its Image colour and Button state with the stored launcher level.
    /// </summary>
    static Button_upgrade TierButton(int tier)
    {
        var button = new GameObject();
        button.AddComponent<Image>();
        button.AddComponent<Button>();
        var script = button.AddComponent<Button_upgrade>();
        script.Rocket_launcher_button = tier;
        return script;
    }

    /// <summary>
    /// Unset keys read as 0, so a colour no test seeded counts as zero gems.
    /// </summary>
    static int Gems(string colour) => PlayerPrefs.GetInt("total_" + colour + "_gems");

    [Fact]
    public void BuyingTheNextLauncherTierTakesItsPrice()
    {
        PlayerPrefs.SetInt("total_violet_gems", 350);
        PlayerPrefs.SetInt("total_green_gems", 4);
        var shop = Shop();
        // Before any purchase, tier 1 shows yellow and tier 2 shows red.
        var (one, two) = (TierButton(1), TierButton(2));
        Frames(1);
        Assert.Equal("Upgrade Now", shop.rText1.text);
        Assert.Equal(Color.yellow, one.GetComponent<Image>().color);
        Assert.Equal(Color.red, two.GetComponent<Image>().color);

        shop.UpgrateRK1();
        Frames(1);
        Assert.Equal(1, PlayerPrefs.GetInt("rocket_launcher"));
        // 350 - 300 = 50 violet and 4 - 1 = 3 green, so tier 1 costs 300 violet and 1 green.
        Assert.Equal((50, 3), (Gems("violet"), Gems("green")));
        Assert.Equal(new[] { Played }, shop.Success_Rocket_Panel.GetComponent<Animator>().states);
        Assert.Equal("TYPE 1", shop.rText1.text);
        Assert.Equal("Not enough gems", shop.rText2.text);
        // Once tier 1 is bought its button turns green and is disabled, and tier 2 turns yellow
        // and stays enabled.
        Assert.Equal(Color.green, one.GetComponent<Image>().color);
        Assert.False(one.GetComponent<Button>().enabled);
        Assert.Equal(Color.yellow, two.GetComponent<Image>().color);
        Assert.True(two.GetComponent<Button>().enabled);

        // Buying tier 1 again leaves both totals unchanged.
        shop.UpgrateRK1();
        Assert.Equal((50, 3), (Gems("violet"), Gems("green")));
    }

    [Fact]
    public void ATierTheTotalsDoNotCoverPlaysTheFailPanelAndTakesNothing()
    {
        // The launcher is already at tier 1, so this attempts tier 2 with 199 yellow and 5 green.
        PlayerPrefs.SetInt("rocket_launcher", 1);
        PlayerPrefs.SetInt("total_yellow_gems", 199);
        PlayerPrefs.SetInt("total_green_gems", 5);
        var shop = Shop();
        var lower = TierButton(0);
        Frames(1);
        shop.UpgrateRK2();
        Frames(1);
        Assert.Equal(1, PlayerPrefs.GetInt("rocket_launcher"));
        Assert.Equal((199, 5), (Gems("yellow"), Gems("green")));
        Assert.Equal(new[] { Played }, shop.Fail_Rocket_Panel.GetComponent<Animator>().states);
        Assert.Empty(shop.Success_Rocket_Panel.GetComponent<Animator>().states);
        // Even after a failed upgrade, the tier-0 button is hidden because tier 1 is owned.
        Assert.False(lower.gameObject.activeSelf);
    }

    [Fact]
    public void BuyingASawUnlocksItAndMakesItTheDefault()
    {
        PlayerPrefs.SetInt("total_violet_gems", 620);
        var shop = Shop();
        var canvas = Add<Canvas>();
        Frames(1);
        shop.Violet_SAW_made();
        Frames(1);
        Assert.Equal(1, PlayerPrefs.GetInt("violet_saw"));
        Assert.Equal("violet", PlayerPrefs.GetString("default_saw"));
        // 620 - 500 = 120, so the violet saw costs 500 violet.
        Assert.Equal(120, Gems("violet"));
        Assert.Equal("Ready for use", shop.sText1.text);
        Assert.False(shop.buttonVIOLET.GetComponent<Button>().enabled);
        // Only the bought saw's object on the Canvas is active.
        Assert.True(canvas.violetsaw.activeSelf);
        Assert.False(canvas.yellowsaw.activeSelf);
    }

    [Fact]
    public void ASawTheTotalsDoNotCoverIsNotMade()
    {
        // The 400 violet would cover the violet saw, but the yellow saw still fails on 299 yellow,
        // and neither total changes.
        PlayerPrefs.SetInt("total_violet_gems", 400);
        PlayerPrefs.SetInt("total_yellow_gems", 299);
        var shop = Shop();
        Frames(1);
        shop.Yellow_SAW_made();
        Assert.Equal(0, PlayerPrefs.GetInt("yellow_saw"));
        Assert.Equal((400, 299), (Gems("violet"), Gems("yellow")));
        Assert.Equal(new[] { Played }, shop.Fail_saw_panel.GetComponent<Animator>().states);
        Assert.Equal("Not enough gems", shop.sText2.text);
    }

    [Fact]
    public void GemMarketShowsTotalsAndAddsPacksAndRewards()
    {
        PlayerPrefs.SetInt("total_violet_gems", 120);
        var market = Add<GemMarketController>();
        var success = market.BuySuccessPanel.AddComponent<Animator>();
        var ads = Add<UnityAds>();
        Frames(1);
        Assert.Equal("120", market.violet.text);

        market.Option1_Success_Buy();
        Frames(1);
        // Option 1 adds 500 violet (120 to 620) and 50 yellow (0 to 50).
        Assert.Equal("620", market.violet.text);
        Assert.Equal(50, Gems("yellow"));
        Assert.Equal(new[] { "PurchaseSuccess" }, success.states);

        ads.ShowVideoRewardAd();
        // A finished rewarded ad adds 3 violet and 1 yellow on top of the pack: 623 and 51.
        Assert.Equal((623, 51), (Gems("violet"), Gems("yellow")));
        Assert.Equal(new[] { "rewardedVideo" }, Advertisement.shown);
    }

    [Fact]
    public void NoRewardWithoutAReadyOrWatchedAd()
    {
        // With no ad ready, nothing is shown; a skipped ad is shown but gives no gems.
        Advertisement.ready = false;
        var ads = Add<UnityAds>();
        ads.ShowVideoRewardAd();
        Assert.Empty(Advertisement.shown);

        Advertisement.ready = true;
        Advertisement.result = ShowResult.Skipped;
        ads.ShowVideoRewardAd();
        Assert.Equal(new[] { "rewardedVideo" }, Advertisement.shown);
        Assert.Equal((0, 0), (Gems("violet"), Gems("yellow")));
    }

    [Fact]
    public void FreeGemCodeAddsItsGemsOnceThenTheInputHides()
    {
        PlayerPrefs.SetInt("total_yellow_gems", 10);
        var gift = Add<GiftcodeManage>();
        gift.giftcodereceived_panel.AddComponent<Animator>();
        Frames(1);
        Assert.True(gift.panel_input_giftcode.activeSelf);
        gift.giftcode.text = "FREEGEMSTONE";
        gift.ReceiveGIFT();
        Frames(1);
        // Yellow goes from 10 to 60, and the other colours go from 0 to the listed values.
        Assert.Equal((60, 2, 5, 99), (Gems("yellow"), Gems("red"), Gems("blue"), Gems("violet")));
        Assert.False(gift.panel_input_giftcode.activeSelf);

        // A fresh manager hides the input too, so the redeemed state persists across instances.
        var later = Add<GiftcodeManage>();
        Frames(1);
        Assert.False(later.panel_input_giftcode.activeSelf);
    }

    [Theory]
    [InlineData("25051988", 50)]
    [InlineData("12345", 3)]
    [InlineData("", 3)]
    public void OnlyAKnownCodeSetsTheTotals(string code, int green)
    {
        PlayerPrefs.SetInt("total_green_gems", 3);
        var gift = Add<GiftcodeManage>();
        gift.giftcode.text = code;
        gift.ReceiveGIFT();
        Assert.Equal(green, Gems("green"));
        // Only the known code brings green to 50 and plays one sound; an unknown or empty code
        // leaves 3 and plays none.
        Assert.Equal(green == 3 ? 0 : 1, gift.audioDATA.oneShots.Count);
    }
}
