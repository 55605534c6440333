/*
 * Builds the MainMenu scene: two sounds, a canvas whose MainScreens group holds four screens with
 * only MainScreen starting active, a hidden store screen, and a MenuUIManager wired to every
 * screen, pack and popup. Packs and popups start inactive. Each page script is made with Filled
 * under the screen it belongs to, and the data, purchase, store, ads and mission-art objects sit
 * at the root.
 */
using System;
using Soomla.Store.Example;
using UnityEngine;
using static Build;

/// <summary>
/// The MainMenu scene: the menu manager, the game data, and each screen holding its carousel, as a
/// menu starts (main screen shown, other screens and popups hidden).
/// </summary>
public static class MenuScene
{
    public static void Build()
    {
        Sound("MainMenuSound");
        Sound("ClickSound");
        GameObject canvas = Make("Canvas");
        GameObject mainScreens = Make("MainScreens", canvas);
        GameObject mainScreen = Make("MainScreen", mainScreens);
        GameObject missionScreen = Make("MissionScreen", mainScreens, false);
        GameObject levelScreen = Make("LevelScreen", mainScreens, false);
        GameObject gunsScreen = Make("GunsScreen", mainScreens, false);
        GameObject storeScreen = Make("StoreScreen", canvas, false);

        // The fields are assigned before Fill(menu, canvas) below because Fill skips fields
        // already set, so only the manager's remaining empty fields get placeholders under the
        // canvas.
        var menu = Add<MenuUIManager>(Make("MenuUIManager", canvas));
        menu.MainScreens = mainScreens;
        menu.MainScreen = mainScreen;
        menu.MissionScreen = missionScreen;
        menu.LevelScreen = levelScreen;
        menu.GunsScreen = gunsScreen;
        menu.StoreScreen = storeScreen;
        menu.CoinsScreenPack = Make("CoinsScreenPack", canvas, false);
        menu.BulletsScreenPack = Make("BulletsScreenPack", canvas, false);
        menu.HealthScreenPack = Make("HealthScreenPack", canvas, false);
        menu.SheildScreenPack = Make("SheildScreenPack", canvas, false);
        menu.MissilesScreenPack = Make("MissilesScreenPack", canvas, false);
        menu.ConfirmationPopup = Widget("ConfirmationPopup", canvas, false);
        menu.Quit_ConfirmationPopUp = Widget("Quit_ConfirmationPopUp", canvas, false);
        menu.NotEnoughCoins = Widget("NotEnoughCoins", canvas, false);
        menu.NotEnoughCoinForGun = Widget("NotEnoughCoinForGun", canvas, false);
        // Gun_Price is a child of the NotEnoughCoinForGun popup, so it is active in the hierarchy
        // only while that popup is.
        menu.Gun_Price = Widget("Gun_Price", menu.NotEnoughCoinForGun);
        menu.NotEnoughCoinsPopupStore = Widget("NotEnoughCoinsPopupStore", canvas, false);
        menu.StoreItem_Confiramtion_PopUp = Widget("StoreItem_Confiramtion_PopUp", canvas, false);
        menu.LoadingScreen = Widget("LoadingScreen", canvas, false);
        // The loading slider sits on a widget inside LoadingScreen.
        menu.loading = Add<UnityEngine.UI.Slider>(Widget("loading", menu.LoadingScreen));
        Fill(menu, canvas);

        MissionLevelScroller missionPages = Filled<MissionLevelScroller>("MissionPages", missionScreen);
        Filled<LocationScreenScroller>("LocationPages", levelScreen);
        Filled<GunScreenScroller>("GunPages", gunsScreen);
        Filled<StoreScreenScroller>("StorePages", storeScreen);
        // The store sub-screen is built with its placeholders, then hidden.
        Filled<StoreSubScreenController>("StoreSubScreen", storeScreen).gameObject.SetActive(false);
        Filled<CoinsPack>("CoinPages", menu.CoinsScreenPack);
        Filled<BulletsScreen>("BulletPages", menu.BulletsScreenPack);
        Filled<HealthScreen>("HealthPages", menu.HealthScreenPack);
        Filled<SheildScreen>("SheildPages", menu.SheildScreenPack);
        Filled<MissilesScreen>("MissilePages", menu.MissilesScreenPack);

        var missions = Add<MissionPngController>(Make("MissionPngController"));
        // The controller sits at the root, but its placeholders are made under the mission pages
        // object.
        Fill(missions, missionPages.gameObject);
        Filled<RandomSprites>("RandomSprites", mainScreen);
        Add<WeponData>(Make("WeponData"));
        Add<Purchasing>(Make("Purchasing"));
        Add<Example>(Make("SoomlaExample"));
        var ads = Add<XmlAds>(Make("XmlAds"));
        // The ADS_URL environment variable replaces the component's url when it is set; otherwise
        // the component keeps its own value.
        ads.url = Environment.GetEnvironmentVariable("ADS_URL") ?? ads.url;
    }
}
