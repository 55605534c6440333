/*
 * Checks the main menu scene end to end. Each test drives the menu through the Run helpers,
 * chiefly Do with command strings such as "click Class.Method", "key RightArrow", "swipe left",
 * "wait 0.5" and "frames 1". It then reads back saved PlayerPrefs, label text, sprites, active
 * objects and the engine log. Steps share state only through PlayerPrefs and the scene, so setting
 * a pref such as Coins before the clicks changes what the menu does. Carousel pages count from 1
 * at x 0, and each page shifts its strip by a fixed width, so an asserted x gives the page
 * reached.
 */
using System.IO;
using System.Net;
using System.Threading;
using UnityEngine;
using Xunit;
using static Run;

/// <summary>The main menu's jobs, M1 to M15, and the rules they rest on.</summary>
public class MenuTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so every test begins with its own Start.
    /// </summary>
    public MenuTests() { Start(); }

    [Fact]
    public void M1_FirstStartSetsTheDefaultsAndASecondStartKeepsTheSavedValues()
    {
        // A first start must write the defaults: gun 0 unlocked, guns 1 to 8 locked, mission 1
        // unlocked and missions 2 to 15 locked, with the labels and both menu sounds following
        // them.
        Assert.Equal("Unlock", PlayerPrefs.GetString("GunIndex0"));
        for (int gun = 1; gun < 9; gun++) Assert.Equal("Lock", PlayerPrefs.GetString("GunIndex" + gun));
        Assert.Equal(1000, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(2, PlayerPrefs.GetInt("HealthPacks"));
        Assert.Equal(2, PlayerPrefs.GetInt("SheildPacks"));
        Assert.Equal(500, PlayerPrefs.GetInt("TotalAmo"));
        Assert.Equal(10, PlayerPrefs.GetInt("ClipAmount"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level_Index"));
        Assert.Equal("Unlocked", PlayerPrefs.GetString("Mission1"));
        for (int mission = 2; mission <= 15; mission++) Assert.Equal("Locked", PlayerPrefs.GetString("Mission" + mission));
        Assert.Equal("1000", Text("CoinsAmount"));
        Assert.Equal(":   2", Text("Health_Amount"));
        Assert.Equal("1", Text("level_index_text"));
        Assert.True(Obj("MainMenuSound").GetComponent<AudioSource>().isPlaying);
        Assert.True(Obj("ClickSound").GetComponent<AudioSource>().isPlaying);

        // Start(freshPrefs: false) reopens the menu over the saved prefs, so 4321 coins and the
        // unlocked mission 2 must come back, both in the prefs and in the coin label.
        PlayerPrefs.SetInt("Coins", 4321);
        PlayerPrefs.SetString("Mission2", "Unlocked");
        Start(freshPrefs: false);
        Assert.Equal(4321, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("Unlocked", PlayerPrefs.GetString("Mission2"));
        Assert.Equal("4321", Text("CoinsAmount"));
    }

    [Fact]
    public void M2_MissionMapShowsStatusesAndMovesPagesAndLocations()
    {
        // Mission 1 completed and mission 2 unlocked give all three statuses: a completed sprite
        // for 1, an uncompleted one with a live button for 2, and a locked one with no button for
        // 3.
        PlayerPrefs.SetString("Mission1", "Completed");
        PlayerPrefs.SetString("Mission2", "Unlocked");
        Do("click MenuUIManager.showLevelScreen", "frames 1");
        Assert.True(Active("MissionScreen"));
        Assert.False(Active("SettingArea"));
        Assert.Equal("levelCompleted", Sprite("StatusPng1"));
        Assert.Equal("levelUncompleted", Sprite("StatusPng2"));
        Assert.True(Button("Mission2"));
        Assert.Equal("LevelLocked", Sprite("StatusPng3"));
        Assert.False(Button("Mission3"));

        // One right step moves the mission strip by one page width, 1150, from 0 to -1150, and
        // lights the second dot. A right swipe then goes back to page 1, so the swipe and the
        // arrow key turn opposite ways.
        Do("key RightArrow", "wait 1");
        Assert.Equal(-1150f, Obj("MissionPages").transform.localPosition.x);
        Assert.Equal("indexOn", Sprite("levelindex2"));
        Assert.Equal("indexOff", Sprite("levelindex1"));
        Do("swipe right", "wait 1");
        Assert.Equal(0f, Obj("MissionPages").transform.localPosition.x);
        Assert.Equal("indexOn", Sprite("levelindex1"));

        // Back from the missions lands on the level screen, whose location carousel steps on its
        // own: one right shows Location2 and hides Location1.
        Do("click MenuUIManager.BackMission", "key RightArrow", "wait 1");
        Assert.True(Active("LevelScreen"));
        Assert.False(Active("MissionScreen"));
        Assert.Equal("indexOn", Sprite("Locationindex2"));
        Assert.True(Active("Location2"));
        Assert.False(Active("Location1"));
        // levelBack returns to the main screen and brings back the setting area that the mission
        // screen had hidden.
        Do("click MenuUIManager.showMissionScreen", "click MenuUIManager.levelBack");
        Assert.True(Active("MainScreen"));
        Assert.False(Active("MissionScreen"));
        Assert.True(Active("SettingArea"));
    }

    [Fact]
    public void M2_ThePageCarouselStopsAtItsEnds()
    {
        // A left step on page 1 does nothing. Three right steps from page 1 stop at page 3, x = -2
        // × 1150 = -2300, so the index stays at 3 and no fourth page exists.
        Do("click MenuUIManager.showLevelScreen", "key LeftArrow", "wait 1");
        Assert.Equal(0f, Obj("MissionPages").transform.localPosition.x);
        Do("key RightArrow", "wait 1", "key RightArrow", "wait 1", "key RightArrow", "wait 1");
        Assert.Equal(-2300f, Obj("MissionPages").transform.localPosition.x);
        Assert.Equal(3, Get<MenuUIManager>().levelScrollerIndex);
    }

    [Fact]
    public void M3_ChoosingAMissionSetsTheLevelAndShowsTheGuns()
    {
        // Choosing mission 7 stores 7 in the static MenuUIManager.levelindex, which the play tests
        // also read, and swaps the mission screen for the gun screen.
        Do("click MenuUIManager.showLevelScreen", "click MenuUIManager.Level7");
        Assert.Equal(7, MenuUIManager.levelindex);
        Assert.True(Active("GunsScreen"));
        Assert.False(Active("MissionScreen"));
    }

    [Fact]
    public void M4_GunCarouselHasNinePagesAndEnablesNextOnlyOnUnlockedGuns()
    {
        // Page n of the gun carousel checks the pref GunIndex(n-1). With only GunIndex2 added,
        // page 2 (gun 1, locked) disables Next and shows the lock. Page 3 (gun 2) enables Next and
        // hides its lock.
        PlayerPrefs.SetString("GunIndex2", "Unlock");
        Do("click MenuUIManager.showLevelScreen", "click MenuUIManager.Level1");
        Assert.True(Button("NextButton"));
        Do("key RightArrow", "wait 0.5");
        Assert.Equal("indexOn", Sprite("GunIndex2"));
        Assert.Equal("GunLocked", Sprite("Gun2Status"));
        Assert.False(Button("NextButton"));
        Do("swipe left", "wait 0.5");
        Assert.True(Button("NextButton"));
        Assert.False(Obj("Gun3Status").activeSelf);
        // Seven more steps from page 3 reach page 9. Gun pages are 400 wide, so x = -(9 - 1) × 400
        // = -3200.
        for (int page = 3; page < 10; page++) Do("key RightArrow", "wait 0.5");
        Assert.Equal(9, Get<GunScreenScroller>().ObjectIndex);
        Assert.Equal(-3200f, Obj("GunPages").transform.localPosition.x);
        Do("click MenuUIManager.BackGunScreen");
        Assert.True(Active("MissionScreen"));
        Assert.False(Active("GunsScreen"));
    }

    [Fact]
    public void M5_BuyingAGunWithCoinsUnlocksItOrShowsItsMoneyPrice()
    {
        // Page 2 holds gun 1. With the default 1000 coins, Yes fails: the not-enough popup shows
        // the gun's money price, and GunIndex1 stays locked.
        Do("click MenuUIManager.showLevelScreen", "click MenuUIManager.Level1", "key RightArrow", "wait 0.5");
        Do("click MenuUIManager.PurchaseGun", "click MenuUIManager.Yes");
        Assert.True(Active("NotEnoughCoinForGun"));
        Assert.Equal("1 . 99 ?", Text("Gun_Price"));
        Assert.Equal("Lock", PlayerPrefs.GetString("GunIndex1"));
        Do("click MenuUIManager.ok_Gun");
        Assert.True(Active("GunsScreen"));

        // No closes the confirmation without buying and returns to the gun screen.
        Do("click MenuUIManager.PurchaseGun", "click MenuUIManager.No");
        Assert.True(Active("GunsScreen"));
        Assert.False(Active("ConfirmationPopup"));

        // Gun 1 costs 5000 coins: exactly 5000 unlocks it, leaves 0, and turns on Next for that
        // page.
        PlayerPrefs.SetInt("Coins", 5000);
        Do("click MenuUIManager.PurchaseGun", "click MenuUIManager.Yes");
        Assert.Equal("Unlock", PlayerPrefs.GetString("GunIndex1"));
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
        Assert.True(Active("GunsScreen"));
        Assert.True(Button("NextButton"));
    }

    [Fact]
    public void M5_EachGunPageHasItsOwnPrice()
    {
        // Gun 8, on page 9, costs 100000 coins. 99999 falls one short and shows its money price,
        // while 100000 buys it and leaves 0.
        PlayerPrefs.SetInt("Coins", 99999);
        Do("click MenuUIManager.showLevelScreen", "click MenuUIManager.Level1");
        for (int page = 2; page < 10; page++) Do("key RightArrow", "wait 0.5");
        Do("click MenuUIManager.PurchaseGun", "click MenuUIManager.Yes");
        Assert.Equal("9 . 99 ?", Text("Gun_Price"));
        Assert.Equal("Lock", PlayerPrefs.GetString("GunIndex8"));
        PlayerPrefs.SetInt("Coins", 100000);
        Do("click MenuUIManager.ok_Gun", "click MenuUIManager.PurchaseGun", "click MenuUIManager.Yes");
        Assert.Equal("Unlock", PlayerPrefs.GetString("GunIndex8"));
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void M6_BuyingAGunWithMoneyUnlocksItOnlyWhenBillingSaysPaid()
    {
        // Two steps reach page 3, which holds gun 2. BuyGun unlocks it only once Billing.Paid is
        // set; before that, the gun stays locked and the gun screen stays up.
        Do("click MenuUIManager.showLevelScreen", "click MenuUIManager.Level1", "key RightArrow", "wait 0.5", "key RightArrow", "wait 0.5");
        Do("click MenuUIManager.BuyGun");
        Assert.Equal("Lock", PlayerPrefs.GetString("GunIndex2"));
        Assert.True(Active("GunsScreen"));

        Soomla.Store.Billing.Paid = true;
        Do("click MenuUIManager.BuyGun");
        // The paid purchase touches only GunIndex2: gun 1 stays locked, and the 1000 coins are not
        // spent.
        Assert.Equal("Unlock", PlayerPrefs.GetString("GunIndex2"));
        Assert.Equal("Lock", PlayerPrefs.GetString("GunIndex1"));
        Assert.Equal(1000, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void M7_StoreOpensWithAnAdAndGoesBackWhereItWasOpened()
    {
        // Opening the store logs an interstitial ad and a Store_Screen event. Five right steps
        // from page 1 stop at page 5, x = -4 × 400 = -1600.
        Do("click MenuUIManager.showStoreScreen");
        Assert.True(Active("StoreScreen"));
        Assert.False(Active("MainScreens"));
        Assert.True(Logged("Ads: interstitial shown") && Logged("Analytics: screen Store_Screen"));
        for (int page = 0; page < 5; page++) Do("key RightArrow", "wait 0.5");
        Assert.Equal(-1600f, Obj("StorePages").transform.localPosition.x);
        // BackStore returns to wherever the store was opened from. From the main screen, that is
        // the main screen with its setting area. From the missions, it is the mission screen with
        // the setting area still hidden.
        Do("click MenuUIManager.BackStore");
        Assert.True(Active("MainScreen"));
        Assert.True(Active("SettingArea"));

        Do("click MenuUIManager.showLevelScreen", "click MenuUIManager.showStoreScreen", "click MenuUIManager.BackStore");
        Assert.True(Active("MissionScreen"));
        Assert.False(Active("SettingArea"));
    }

    [Fact]
    public void M8_CoinPacksHaveSixPages()
    {
        Do("click MenuUIManager.showStoreScreen", "click MenuUIManager.ShowCOinScreen");
        Assert.True(Active("CoinsScreenPack"));
        Assert.False(Active("StoreScreen"));
        // Six right steps from page 1 stop at page 6: x = -5 × 400 = -2000, with the sixth dot
        // lit.
        for (int page = 0; page < 6; page++) Do("key RightArrow", "wait 0.5");
        Assert.Equal(-2000f, Obj("CoinPages").transform.localPosition.x);
        Assert.Equal("indexOn", Sprite("StoreIndex6"));
        Do("click MenuUIManager.BackCOinScreen");
        Assert.True(Active("StoreScreen"));
        Assert.False(Active("CoinsScreenPack"));
    }

    [Fact]
    public void M9_BuyingPacksWithCoinsAddsThemOrSaysNotEnough()
    {
        // Health pack 1 costs 3000 and adds 5 packs. A first No leaves 2 packs, and Yes then turns
        // 3500 coins into 500 and 2 packs into 7.
        PlayerPrefs.SetInt("Coins", 3500);
        Do("click MenuUIManager.showStoreScreen", "click MenuUIManager.ShowHealthScreen");
        Do("click MenuUIManager.StoreConfirmationPopUpWithHealth1");
        Assert.True(Active("StoreItem_Confiramtion_PopUp"));
        Assert.False(Active("HealthScreenPack"));
        Do("click MenuUIManager.StoreItem_No");
        Assert.Equal(2, PlayerPrefs.GetInt("HealthPacks"));
        Assert.True(Active("HealthScreenPack"));

        Do("click MenuUIManager.StoreConfirmationPopUpWithHealth1", "click MenuUIManager.StoreItem_Yes");
        Assert.Equal(7, PlayerPrefs.GetInt("HealthPacks"));
        Assert.Equal(500, PlayerPrefs.GetInt("Coins"));

        // With 500 coins left, the second buy fails. It shows the store's not-enough popup in
        // place of the pack screen, and okStore brings the pack screen back.
        Do("click MenuUIManager.StoreConfirmationPopUpWithHealth1", "click MenuUIManager.StoreItem_Yes");
        Assert.Equal(7, PlayerPrefs.GetInt("HealthPacks"));
        Assert.True(Active("NotEnoughCoinsPopupStore"));
        Assert.False(Active("HealthScreenPack"));
        Do("click MenuUIManager.okStore");
        Assert.True(Active("HealthScreenPack"));
        Assert.False(Active("NotEnoughCoinsPopupStore"));
    }

    [Theory]
    [InlineData("Bullets", "Bullets", 4, 15000, 1000)]
    [InlineData("Sheild", "Shield", 2, 5000, 15)]
    [InlineData("Missiles", "Missiles", 3, 10000, 20)]
    public void M9_EachPackAddsItsAmountForItsPrice(string screen, string item, int pack, int price, int amount)
    {
        // For the shield row, the screen methods are spelled Sheild, the popup method Shield, and
        // the pref key SheildPacks.
        string key = item == "Shield" ? "SheildPacks" : item;
        int before = PlayerPrefs.GetInt(key);
        // Coins are set to exactly the price, so a buy must leave 0. Bullets pack 4 costs 15000
        // for 1000, shield pack 2 costs 5000 for 15, and missiles pack 3 costs 10000 for 20.
        PlayerPrefs.SetInt("Coins", price);
        Do("click MenuUIManager.showStoreScreen", "click MenuUIManager.Show" + screen + "Screen");
        Do("click MenuUIManager.StoreConfirmationPopUpWith" + item + pack, "click MenuUIManager.StoreItem_Yes");
        Assert.Equal(before + amount, PlayerPrefs.GetInt(key));
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
        Do("click MenuUIManager.Back" + screen + "Screen");
        Assert.True(Active("StoreScreen"));
    }

    [Fact]
    public void M9_ATapThatJittersAPixelTurnsNoPage()
    {
        Do("click MenuUIManager.showStoreScreen", "click MenuUIManager.ShowMissilesScreen");
        // The touch begins at x 301 and ends at x 300, a one-pixel move, with each phase set
        // before its own Engine.Frame call. The missile carousel must stay on page 1 at x 0.
        Input.SetTouch(TouchPhase.Began, 301f, 300f);
        Engine.Frame();
        Input.SetTouch(TouchPhase.Ended, 300f, 300f);
        Engine.Frame();
        Do("wait 0.5");
        Assert.Equal(1, Get<MissilesScreen>().ObjectIndex);
        Assert.Equal(0f, Obj("MissilePages").transform.localPosition.x);
    }

    [Fact]
    public void M9_OkStoreReturnsToThePackScreenOfTheLatestShortfall()
    {
        // With 0 coins both buys fail. okStore goes to the pack screen of the latest failure,
        // bullets, not to the health screen of the first.
        PlayerPrefs.SetInt("Coins", 0);
        Do("click MenuUIManager.showStoreScreen", "click MenuUIManager.ShowHealthScreen");
        Do("click MenuUIManager.StoreConfirmationPopUpWithHealth1", "click MenuUIManager.StoreItem_Yes", "click MenuUIManager.okStore");
        Do("click MenuUIManager.BackHealthScreen", "click MenuUIManager.ShowBulletsScreen");
        Do("click MenuUIManager.StoreConfirmationPopUpWithBullets1", "click MenuUIManager.StoreItem_Yes", "click MenuUIManager.okStore");
        Assert.True(Active("BulletsScreenPack"));
        Assert.False(Active("HealthScreenPack"));
    }

    [Fact]
    public void M10_SettingsLinksVideoAndPause()
    {
        // On_Setting turns on both animators with isRotate and isSlide false, and Close_Setting
        // sets both to true.
        Do("click MenuUIManager.On_Setting");
        Animator button = Obj("Setting_Button").GetComponent<Animator>(), popup = Obj("Setting_Popup").GetComponent<Animator>();
        Assert.True(button.enabled && popup.enabled);
        Assert.False(button.GetBool("isRotate") || popup.GetBool("isSlide"));
        Do("click MenuUIManager.Close_Setting");
        Assert.True(button.GetBool("isRotate") && popup.GetBool("isSlide"));
        // Game2Link hands its address to Application.OpenURL, which stores it in Engine.OpenedUrl.
        // In the menu too, P sets timeScale to 0 and R sets it back to 1.
        Do("click MenuUIManager.Game2Link");
        Assert.Equal("https://play.google.com/store/apps/details?id=com.example.game2", Engine.OpenedUrl);
        Do("click MenuUIManager.WatchVideo");
        Assert.True(Logged("Ads: interstitial shown"));
        Do("key P");
        Assert.Equal(0f, Time.timeScale);
        Do("key R");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void M11_QuitAsksFirst()
    {
        // Quit only asks: it opens the confirmation popup with an ad and a Quit_Game event.
        // Quit_No closes the popup without a quit request, and only Quit_Yes sets
        // Engine.QuitRequested.
        Do("click MenuUIManager.Quit");
        Assert.True(Active("Quit_ConfirmationPopUp"));
        Assert.True(Logged("Ads: interstitial shown") && Logged("Analytics: screen Quit_Game"));
        Do("click MenuUIManager.Quit_No");
        Assert.False(Active("Quit_ConfirmationPopUp"));
        Assert.False(Engine.QuitRequested);
        Do("click MenuUIManager.Quit", "click MenuUIManager.Quit_Yes");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void M12_PlayGameShowsTheLoadAndLoadsThePlayScene()
    {
        // PlayGame, with mission 2 chosen, brings up the loading screen together with an ad and a
        // GamePlay_Scene event.
        Do("click MenuUIManager.showLevelScreen", "click MenuUIManager.Level2", "click MenuUIManager.PlayGame");
        Assert.True(Active("LoadingScreen"));
        Assert.True(Logged("Ads: interstitial shown") && Logged("Analytics: screen GamePlay_Scene"));
        // The loading slider rises by 0.25 each frame. The play scene is loaded on the third
        // frame, where the mission label reads 2, the level chosen in the menu.
        Do("frames 1");
        Assert.Equal(0.25f, Obj("loading").GetComponent<UnityEngine.UI.Slider>().value);
        Do("frames 1");
        Assert.Equal(0.5f, Obj("loading").GetComponent<UnityEngine.UI.Slider>().value);
        Do("frames 1");
        Assert.Equal("SniperWarfare", Engine.SceneName(Application.loadedLevel));
        Assert.Equal("2", Text("MissionindexText"));
    }

    [Fact]
    public void M13_AdConfigurationIsStoredAndKeptWhenADownloadFails()
    {
        using (var server = new HttpListener())
        {
            // The port runs from 18000 to 18999 by process id (id 4321 gives 18321), so separate
            // test processes seldom pick the same one.
            int port = 18000 + System.Environment.ProcessId % 1000;
            server.Prefixes.Add("http://localhost:" + port + "/");
            server.Start();
            // This thread answers exactly one request with the local AdsData.xml and then ends.
            new Thread(() =>
            {
                HttpListenerContext context = server.GetContext();
                byte[] body = File.ReadAllBytes("AdsData.xml");
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }).Start();
            // Leaving the using block stops the listener, so the file has to be fetched while
            // Start runs. The WWW class here fetches inside its constructor.
            Start("http://localhost:" + port + "/AdsData.xml", freshPrefs: false);
        }
        // After two frames, the parsed values are in PlayerPrefs as strings: the ad ids and
        // per-event numbers such as OnPlay 2 and OnPause 4.
        Do("frames 2");
        Assert.Equal("banner-id", PlayerPrefs.GetString("AdmobBanner"));
        Assert.Equal("chartboost-api-key", PlayerPrefs.GetString("CBAPIKey"));
        Assert.Equal("2", PlayerPrefs.GetString("OnPlay"));
        Assert.Equal("4", PlayerPrefs.GetString("OnPause"));
        // Runs each ad hook once. None of them has an assertion, so the test only requires that
        // none throws.
        Do("click XmlAds.OnPlay", "click XmlAds.OnExit", "click XmlAds.OnReplay", "click XmlAds.OnNext", "click XmlAds.OnHome", "click XmlAds.OnPause");

        // Starting again without the server must keep the values saved from the first download,
        // such as OnExit 3, so a failed download leaves the stored configuration in place.
        Start(freshPrefs: false);
        Do("frames 2");
        Assert.Equal("banner-id", PlayerPrefs.GetString("AdmobBanner"));
        Assert.Equal("3", PlayerPrefs.GetString("OnExit"));
    }

    [Fact]
    public void M14_MenuArtChangesOnItsTimers()
    {
        var art = Get<RandomSprites>();
        // The text image starts with no sprite. After 5.1 seconds, each menu image must hold a
        // sprite from its own list: text, large gun, and small gun for both small guns.
        Assert.Null(Obj("TextSprite").GetComponent<UnityEngine.UI.Image>().sprite);
        Do("wait 5.1");
        Assert.Contains(Obj("TextSprite").GetComponent<UnityEngine.UI.Image>().sprite, art.TextSprites);
        Assert.Contains(Obj("Gun1Sprite").GetComponent<UnityEngine.UI.Image>().sprite, art.LargeGunSprites);
        Assert.Contains(Obj("Gun2Sprite").GetComponent<UnityEngine.UI.Image>().sprite, art.SmallGunSprites);
        Assert.Contains(Obj("Gun3Sprite").GetComponent<UnityEngine.UI.Image>().sprite, art.SmallGunSprites);
    }

    [Fact]
    public void M15_TheSoomlaExampleOpensTheShopWindow()
    {
        // A second Start on top of the constructor's still has to log the shop window line.
        Start();
        Assert.Contains("Soomla: shop window opened", Engine.Log);
    }
}
