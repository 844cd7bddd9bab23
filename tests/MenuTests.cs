/*
 * Drives the menu scene through the GameTest helpers: PlayerPrefs are seeded before Load, menu
 * methods are called by name through Tap, and results are read back from scene objects, the prefs
 * and the lines logged to Output for audio, links, ads and bridge calls. Each skin slot lives
 * under the Skins path prefix, and the visibility of children such as Use, Candado, Ad, Logro and
 * Tick reports the slot's state. Advertisement.TestResult and UnityPurchasing.TestPays switch ad
 * and store outcomes, so both branches of each can be reached.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Secondary buttons and links that must be hidden when the menu opens and again after
    /// returning from the skins menu.
    /// </summary>
    static readonly string[] Options = { "Boton Rate", "InputField", "No Ads", "Boton Privacy Policy", "Twitter", "Instagram", "YouTube", "CUPON" };
    /// <summary>
    /// Path prefix of a skin slot; the slot index is appended, as in Skins + "12".
    /// </summary>
    const string Skins = "Canvas/Menu Skins/Skin ";

    static void Tap(string target, string method) => Commands.Tap(target, method);

    [Fact]
    public void MenuOpensWithStoredChoices()
    {
        PlayerPrefs.SetString("Username", "Ana");
        PlayerPrefs.SetInt("Skin12", 1);
        PlayerPrefs.SetInt("Sound", 1);
        Load("Menu");
        Assert.True(Shown("Canvas/Menu Principal"));
        Assert.False(Find("Canvas/Menu Skins").activeSelf);
        Assert.Equal("Ana", Get<InputField>("InputField").text);
        // Skin12 stored as 1 shows slot 12 unlocked: Use is visible and the padlock (Candado) is
        // hidden.
        Assert.True(Find(Skins + "12").activeSelf && Find(Skins + "12/Use").activeSelf);
        Assert.False(Find(Skins + "12/Candado").activeSelf);
        Assert.Equal("Roto2", Get<Text>(Skins + "12/Nombre").text);
        // Sound stored as 1 means muted, which the soundOff sprite shows.
        Assert.Equal("soundOff", Get<Image>("Sound").sprite.name);
        Assert.All(Options, o => Assert.False(Find(o).activeSelf));
        // The rate button starts at zero scale.
        Assert.Equal(0f, Find("Canvas/Menu Principal/OPCIONES/Panel/Boton Rate").transform.localScale.magnitude);
        // Opening the menu leaves both RemoveAds and Rate at 1.
        Assert.Equal((1, 1), (Pref("RemoveAds"), Pref("Rate")));
    }

    [Fact]
    public void PlayStartsTheMatch()
    {
        Load("Menu");
        Tap("Menu", "Play");
        // With no name stored, Play saves a default name, and the match's player carries it.
        Assert.Equal("你", PlayerPrefs.GetString("Username"));
        Assert.Equal("你", Get<Player>("player").username);
    }

    [Fact]
    public void SkinsMenuAndBack()
    {
        Load("Menu");
        Tap("Menu", "MenuSkins");
        Assert.False(Shown("Canvas/Menu Principal"));
        Assert.True(Shown("Canvas/Menu Skins"));
        // Opening the skins menu queries the media flag and loads a banner through the bridge.
        Assert.Contains("ILBridge.getMediaFlag()", Output);
        Assert.Contains("ILBridge.mediaLoadBanner(false)", Output);
        Tap("Menu", "MenuPrincipal");
        Assert.True(Shown("Canvas/Menu Principal"));
        Assert.False(Shown("Canvas/Menu Skins"));
        Assert.All(Options, o => Assert.False(Find(o).activeSelf));
        Assert.DoesNotContain("[exception]", Output);
    }

    [Fact]
    public void SoundMutesEverySource()
    {
        Load("Menu");
        Assert.Equal("soundOn", Get<Image>("Sound").sprite.name);
        Tap("Menu", "Sound");
        // Sound pref 1 means muted, and every AudioSource is muted; tapping again stores 0, and a
        // source played afterwards shows up in Output.
        Assert.Equal((1, "soundOff"), (Pref("Sound"), Get<Image>("Sound").sprite.name));
        Assert.All(Object.FindObjectsOfType(typeof(AudioSource)), a => Assert.True(((AudioSource)a).mute));
        Tap("Menu", "Sound");
        Assert.Equal((0, "soundOn"), (Pref("Sound"), Get<Image>("Sound").sprite.name));
        Get<AudioSource>("Coupon Yes").Play();
        Assert.Contains("[audio] Coupon Yes", Output);
    }

    [Fact]
    public void CouponBranches()
    {
        Load("Menu");
        Tap("Menu", "Coupon");
        Commands.Run("type Cupon Input NOPE");
        Tap("Menu", "Coupon");
        // The two taps before a valid code each play Coupon No, and no skin is unlocked.
        Assert.Equal(2, Output.Split("[audio] Coupon No").Length - 1);
        Assert.Equal(0, Enumerable.Range(0, Scenes.SkinCount).Sum(i => Pref("Skin" + i)));
        Commands.Run("type Cupon Input 2808");
        Tap("Menu", "Coupon");
        // Range(5, 18) covers skins 5 to 22: this code unlocks all of them except 12, which the
        // next code unlocks on its own.
        Assert.All(Enumerable.Range(5, 18), i => Assert.Equal(i == 12 ? 0 : 1, Pref("Skin" + i)));
        Commands.Run("type Cupon Input FC288");
        Tap("Menu", "Coupon");
        Assert.Contains("[audio] Coupon Yes", Output);
        Assert.Equal(1, Pref("Skin12"));
        Assert.True(Find(Skins + "12").activeSelf && Find(Skins + "12/Use").activeSelf);
        Assert.Equal("Roto2", Get<Text>(Skins + "12/Nombre").text);
    }

    [Fact]
    public void LinksOpenTheirUrls()
    {
        Load("Menu");
        foreach (var link in new[] { "PrivacyPolicy", "Twitter", "Instagram", "YouTube" }) Tap("Menu", link);
        // Each of the four links logs exactly one https URL.
        Assert.Equal(4, Output.Split("[url] https://").Length - 1);
        Assert.Contains("[url] https://twitter.com/studio_example", Output);
    }

    [Fact]
    public void DarkOverlayTakesTaps()
    {
        Load("Menu");
        Tap("Menu", "FondoNegroOn");
        Assert.True(Get<Image>("Fondo Negro").raycastTarget);
        Tap("Menu", "FondoNegroOff");
        Assert.False(Get<Image>("Fondo Negro").raycastTarget);
    }

    [Fact]
    public void SlotsShowTheirState()
    {
        PlayerPrefs.SetInt("TrySkin", 4);
        PlayerPrefs.SetInt("skinPlayer", 3);
        Load("Menu");
        Tap("Menu", "MenuSkins");
        // Opening the skins menu with these prefs leaves every skin unlocked and clears TrySkin.
        Assert.All(Enumerable.Range(0, Scenes.SkinCount), i => Assert.Equal(1, Pref("Skin" + i)));
        Assert.Equal(0, Pref("TrySkin"));
        // Locking skin 13 and running one frame switches its slot to padlock, ad and achievement
        // (Logro) and hides Use; the equipped skin 3 shows the tick, while the trial skin 4 does
        // not.
        PlayerPrefs.SetInt("Skin13", 0);
        Frame();
        Assert.True(Shown(Skins + "13/Candado") && Shown(Skins + "13/Ad") && Shown(Skins + "13/Logro"));
        Assert.False(Shown(Skins + "13/Use"));
        Assert.True(Shown(Skins + "14/Use"));
        Assert.False(Shown(Skins + "14/Candado"));
        Assert.True(Shown(Skins + "3/Tick"));
        Assert.False(Shown(Skins + "4/Tick"));
    }

    [Fact]
    public void VideoEquipsTheSkin()
    {
        Load("Menu");
        Tap("Menu", "MenuSkins");
        // Use on a slot plays the confirm video before it equips skin 7.
        Tap(Skins + "7", "Use");
        Assert.Contains("ILBridge.mediaLoadConfirmVideo()", Output);
        Assert.Equal(7, Pref("skinPlayer"));
    }

    [Fact]
    public void UnlockBySocialLinkOrAd()
    {
        Load("Menu");
        Tap("Menu", "MenuSkins");
        // Four skins are locked again, and each unlocks its own way: 5 by opening a social link, 8
        // by a finished rewarded ad, 9 through its Ad child; Buy on 3 changes nothing.
        foreach (var i in new[] { 3, 5, 8, 9 }) PlayerPrefs.SetInt("Skin" + i, 0);
        Tap(Skins + "5", "Buy");
        Assert.Contains("[url] https://twitter.com/sampledev", Output);
        Tap(Skins + "8", "Buy");
        Assert.Contains("[ads] rewardedVideo Finished", Output);
        Assert.Contains("[audio] Skin Unlocked", Output);
        Tap(Skins + "9/Ad", "Buy");
        Assert.Equal((1, 1, 1), (Pref("Skin5"), Pref("Skin8"), Pref("Skin9")));
        Assert.False(Find(Skins + "9/Ad").activeSelf);
        Assert.True(Find(Skins + "9/Use").activeSelf);
        Tap(Skins + "3", "Buy");
        Assert.Equal(0, Pref("Skin3"));
    }

    [Fact]
    public void TrialSkinForOneGame()
    {
        Load("Menu");
        // TryAd from the main menu starts a match wearing skin 9, with TrySkin already back at 0.
        Tap(Skins + "9", "TryAd");
        Assert.Equal("skin 9", Get<SpriteRenderer>("player").sprite.name);
        Assert.Equal(0, Pref("TrySkin"));
    }

    [Fact]
    public void EquipButton()
    {
        Load("Menu");
        Tap("Menu", "MenuSkins");
        Tap(Skins + "4/Use", "Use");
        Assert.Equal(4, Pref("skinPlayer"));
        Assert.True(Shown(Skins + "4/Tick"));
        // Slot 11 shows Coming Soon and slot 12 does not.
        Assert.False(Shown(Skins + "12/Coming Soon"));
        Assert.True(Shown(Skins + "11/Coming Soon"));
        // Even with slot 12's SkinCollection disabled, locking Skin12 hides the slot after one
        // frame.
        Get<SkinCollection>(Skins + "12").enabled = false;
        PlayerPrefs.SetInt("Skin12", 0);
        Frame();
        Assert.False(Find(Skins + "12").activeSelf);
    }

    [Fact]
    public void NoWatchAdButtonsWithoutAds()
    {
        Load("Menu");
        Tap("Menu", "MenuSkins");
        PlayerPrefs.SetInt("Skin8", 0);
        PlayerPrefs.SetInt("Skin13", 0);
        Frame();
        // Locked skin 8 gets no ad button, while locked skin 13 does.
        Assert.False(Shown(Skins + "8/Ad"));
        Assert.True(Shown(Skins + "13/Ad"));
    }

    [Fact]
    public void StatsShowStoredTotals()
    {
        foreach (var (key, value) in new[] { ("totalGames", 3), ("totalKills", 14), ("totalScore", 900), ("topKills", 6), ("topScore", 420) })
            PlayerPrefs.SetInt(key, value);
        Load("Menu");
        // The five Text children show totalGames, totalKills, totalScore, topKills and topScore,
        // in that order.
        Assert.Equal(new[] { "3", "14", "900", "6", "420" }, Get<Stats>("Stats").GetComponentsInChildren<Text>().Select(t => t.text));
    }

    [Fact]
    public void AchievementThresholds()
    {
        foreach (var (key, value) in new[] { ("totalScore", 25000), ("topKills", 19), ("topScore", 2000), ("totalKills", 499) })
            PlayerPrefs.SetInt(key, value);
        Load("Menu");
        // Each stat sits at or just under a threshold; skins 13 to 22 must come out as 1, 1, 0, 1,
        // 0, 0, 1, 1, 1, 0.
        Assert.Equal(new[] { 1, 1, 0, 1, 0, 0, 1, 1, 1, 0 }, Enumerable.Range(13, 10).Select(i => Pref("Skin" + i)));
    }

    [Fact]
    public void RatePromptAfterEightGames()
    {
        PlayerPrefs.SetInt("totalGames", 8);
        Load("Menu");
        // After 8 games the rate panel is not shown on load but appears within 0.5 s, with the
        // overlay taking taps.
        Assert.False(Shown("Rate Panel"));
        Commands.Wait(0.5f);
        Assert.True(Shown("Rate Panel"));
        Assert.True(Get<Image>("Fondo Negro").raycastTarget);
    }

    [Fact]
    public void RatePromptConditions()
    {
        // Each pass reloads the menu with new prefs: 15 games with a new top and no rating shows
        // the panel, 12 games does not, and a rating already given keeps it away even at 8; NewTop
        // ends at 0.
        foreach (var (games, newTop, rate, shows) in new[] { (15, 1, 0, true), (12, 1, 0, false), (8, 0, 1, false) })
        {
            PlayerPrefs.SetInt("totalGames", games);
            PlayerPrefs.SetInt("NewTop", newTop);
            PlayerPrefs.SetInt("Rate", rate);
            Load("Menu");
            Commands.Wait(0.6f);
            Assert.Equal(shows, Shown("Rate Panel"));
        }
        Assert.Equal(0, Pref("NewTop"));
    }

    [Fact]
    public void RemoveAdsOnlyWhenPaid()
    {
        Load("Menu");
        Tap("IAP", "BuyRemoveAds");
        // By default the purchase fails and unlocks nothing; with TestPays it unlocks skins 5 to
        // 22 except 12, as the coupon does, and marks remove_ads as purchased.
        Assert.Contains("OnPurchaseFailed", Output);
        Assert.Equal(0, Pref("Skin5"));
        Assert.False(IAPManager.Instance.IsPurchased("remove_ads"));
        UnityPurchasing.TestPays = true;
        Tap("IAP", "BuyRemoveAds");
        Assert.All(Enumerable.Range(5, 18), i => Assert.Equal(i == 12 ? 0 : 1, Pref("Skin" + i)));
        Assert.True(IAPManager.Instance.IsPurchased("remove_ads"));
        // An unknown product id is logged as unrecognized.
        IAPManager.Instance.ProcessPurchase(new PurchaseEventArgs(new Product("coins")));
        Assert.Contains("Unrecognized product: 'coins'", Output);
    }

    [Fact]
    public void SkippedAdsGiveNothing()
    {
        Load("Menu");
        Tap("Menu", "MenuSkins");
        PlayerPrefs.SetInt("Skin9", 0);
        Advertisement.TestResult = ShowResult.Skipped;
        Tap(Skins + "9", "Buy");
        Tap(Skins + "9/Ad", "Buy");
        Tap(Skins + "9", "TryAd");
        // With skipped ads, neither Buy path nor TryAd unlocks or trials skin 9, and the skins
        // menu stays open.
        Assert.Equal((0, 0), (Pref("Skin9"), Pref("TrySkin")));
        Assert.True(Shown("Canvas/Menu Skins"));
    }
}
