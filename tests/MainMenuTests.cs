/*
 * Drives the main menu scene through command strings and checks its objects, saved values and log
 * lines: music, ads, analytics, the car shop, the second car screen, the store, game services and
 * billing. Each test sends commands through Type, either "wait" with seconds or an object name
 * followed by a method and its arguments. It then asserts on objects looked up by name, their
 * active state, label texts, PlayerPrefs, cash and the log. Tests that leave for GamePlay step
 * Engine.Frame in a bounded loop until Scene changes, so a stalled load ends in a failed Assert
 * rather than a hang. Several tests begin with "wait 0.1" then "MyPopup ButtonClicked" to close
 * the popup that is up by then; J24 reads its title as "Billing Initiated Success".
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : Play
{
    /// <summary>
    /// The scene name given to the base class; the loading loops compare Scene against the same
    /// string.
    /// </summary>
    public MainMenuTests() : base("MainMenu") { }

    [Fact]
    public void J1_MainMenuOpensWithMusicBannerAnalyticsAndSlidingSettingsButton()
    {
        Assert.Contains("Music plays MainMenuMusic", Log);
        Assert.Contains("Admob shows banner 1", Log);
        Assert.Contains("Analytics: screen Main Menu Screen", Log);
        // SettingsBtn starts at x 0 and after 1.3 s must sit at -311.11, compared to two decimal
        // places.
        Assert.Equal(0, Find("SettingsBtn").transform.localPosition.x);
        Type("wait 1.3");
        Assert.Equal(-311.11f, Find("SettingsBtn").transform.localPosition.x, 2);
    }

    [Fact]
    public void J2_PlayFadesShowsLoadingAndLoadsGamePlayWithProgress()
    {
        Type("MainMenuUiController Play", "wait 0.3");
        // Only checks that the fade has begun after 0.3 s, not any particular alpha.
        Assert.True(Get<Fading>("GameController").alpha > 0);
        List<float> progress = new List<float>();
        // Stops when Scene leaves MainMenu or after 100 frames; fill is sampled only while
        // LoadingScene is active, so one value strictly between 0 and 1 proves the bar was seen
        // mid-load, not just at its ends.
        for (int i = 0; i < 100 && Scene == "MainMenu"; i++)
        {
            Engine.Frame();
            if (Active("LoadingScene")) progress.Add(Get<Image>("ProgressBar").fillAmount);
        }
        Assert.Equal("GamePlay", Scene);
        Assert.Contains(progress, p => p > 0 && p < 1);
        Assert.Contains("Admob hides banner 1", Log);
    }

    [Fact]
    public void J3_CarSelectionSettingsAndExitPanelWithItsAd()
    {
        // Opening the shop and pressing Back at once must return to MainMenuPanel; the shop is
        // then opened a second time to check its own state.
        Type("MainMenuUiController VehicleSelection", "wait 1", "VehicleSelection BackBtnClicked");
        Assert.True(Active("MainMenuPanel"));
        Assert.False(Active("CarShopUI"));
        Type("MainMenuUiController VehicleSelection", "wait 1");
        Assert.True(Active("CarShopUI") && Active("Car0"));
        Assert.False(Active("MainMenuPanel"));
        Assert.True(Active("BackBtn"));
        Type("MainMenuUiController settingPressed", "wait 1");
        Assert.True(Active("SettingsUI"));
        // Pressing the cross opens ExitUI, which also shows a Chartboost interstitial and logs its
        // own analytics screen.
        Type("MainMenuUiController CrossPressed", "wait 1");
        Assert.True(Active("ExitUI"));
        Assert.Contains("Chartboost shows an interstitial", Log);
        Assert.Contains("Analytics: screen Exit Button", Log);
    }

    [Fact]
    public void J4_ShareSendsTheGameDescription()
    {
        Type("MainMenuUiController Share");
        Assert.Contains("Share to apps: Car Combat Race - Racing and fighting in Car Combat Race!", Log);
    }

    [Fact]
    public void J5_RemoveAdsPurchaseAnswersUnpaid()
    {
        // The store answers the remove_ads purchase as unpaid, so a failure popup names the
        // product and Remove_Ads stays 0.
        Type("wait 0.1", "MyPopup ButtonClicked", "MainMenuUiController RomoveAdsPressed remove_ads", "wait 0.1");
        Assert.Equal("Purchase Failed", Text("Title"));
        Assert.Contains("remove_ads", Text("Message"));
        Assert.Equal(0, PlayerPrefs.GetInt("Remove_Ads"));
    }

    void OpenCarShop() => Type("MainMenuUiController VehicleSelection", "wait 1");

    [Fact]
    public void J6_CarSelectionWrapsPicksShowsStatsLockPriceAndTint()
    {
        OpenCarShop();
        // Left from car 0 wraps round to Car4, showing its stats, price 10000 and the centre lock;
        // Right wraps back to the unlocked Car0, which makes Continue interactable.
        Type("VehicleSelection ArrowBtnClicked Left");
        Assert.True(Active("Car4") && Active("Stats4") && !Active("Car0"));
        Assert.Equal("10000", Text("VehiclePrice"));
        Assert.True(Active("CenterLock"));
        Type("VehicleSelection ArrowBtnClicked Right");
        Assert.True(Active("Car0"));
        Assert.False(Active("CenterLock"));
        Assert.True(Get<Button>("ContinueBtn").interactable);
        // Car 2 costs 7000 and is saved as SelectedVehicle; colour 1 tints its body exactly (0, 0,
        // 1), compared field by field.
        Type("VehicleSelection DirectVehicleShow 2", "VehicleSelection ColorClicked 1");
        Assert.Equal("7000", Text("VehiclePrice"));
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedVehicle"));
        Assert.Equal(new Color(0, 0, 1), Get<VehicleSelection>("VehicleSelection").vehicleBodyList[2].GetComponent<MeshRenderer>().material.color);
    }

    [Fact]
    public void J7_BuyingACarAndAColourWithCashClampsAndUnlocks()
    {
        OpenCarShop();
        // With 6500 cash, buying car 1 leaves 500, so car 1 costs 6000; only LowerLock1 clears
        // while LowerLock2 stays.
        Constants.SetTotalCash(6500);
        Assert.True(Active("LowerLock1"));
        Type("VehicleSelection DirectVehicleShow 1", "VehicleSelection PurchaseActiveVehicle");
        Assert.Equal(500, Constants.GetTotalCash());
        Assert.False(Active("CenterLock"));
        Assert.False(Active("LowerLock1"));
        Assert.True(Active("LowerLock2"));
        // The colour purchase takes cash from 500 to 0; afterwards only the bought colour's button
        // is interactable.
        Type("VehicleSelection ColorBuyBtnClicked 0");
        Assert.True(Active("PurchasingPopUp"));
        Type("VehicleSelection PurchaseActiveColor");
        Assert.Equal(0, Constants.GetTotalCash());
        Assert.False(Active("ColorLock0"));
        Assert.True(Get<Button>("Color0").interactable);
        Assert.False(Get<Button>("Color1").interactable);
    }

    [Fact]
    public void J8_StoreCarPurchaseIsUnpaidAndRewardedVideosLoadTheRace()
    {
        OpenCarShop();
        // The store purchase of car 1 answers unpaid, so Vehicle_1 stays 0.
        Type("VehicleSelection DirectVehicleShow 1", "VehicleSelection vehicleBuyBtnClicked", "wait 0.1");
        Assert.Contains("purchase of car1 answers unpaid", Log);
        Assert.Equal(0, PlayerPrefs.GetInt("Vehicle_1"));
        Type("VehicleSelection showUnityAdRewarded");
        Assert.True(Active("CarLoadingPanel"));
        Assert.False(Active("CarShopUI"));
        // Each IncentivizedHeyApp call logs one rewarded video, so two calls count 2; 0.2 s later
        // the race opened from CarLoadingPanel has loaded.
        Type("VehicleSelection IncentivizedHeyApp", "VehicleSelection IncentivizedHeyApp");
        Assert.Equal(2, Count("Heyzap shows a rewarded video"));
        Type("wait 0.2");
        Assert.Equal("GamePlay", Scene);
    }

    [Fact]
    public void J9_ContinueLoadsTheRaceWithTheProgressBar()
    {
        OpenCarShop();
        Type("VehicleSelection ContinueBtnClicked");
        Assert.True(Active("CarLoadingPanel"));
        float seen = 0;
        // seen is read before each frame, so it holds the fill from the last frame before the
        // switch to GamePlay; at most 10 frames are allowed.
        for (int i = 0; i < 10 && Scene == "MainMenu"; i++)
        {
            seen = Get<Image>("CarProgressBar").fillAmount;
            Engine.Frame();
        }
        Assert.True(seen > 0);
        Assert.Equal("GamePlay", Scene);
    }

    [Fact]
    public void J10_SecondCarScreenBuysWithCoinsPointsToStoreGoesBackAndPlays()
    {
        Type("wait 0.1", "MyPopup ButtonClicked", "VehicleSelectionPanel SetActive true");
        Assert.True(Active("VehiclePanels"));
        Assert.Contains("Analytics: screen Vehicle Selection Screen", Log);
        Type("VehicleSelectionPanel RightArrowPressed");
        // Vehicle 1 is locked at 3000 with RaceBtn hidden, and GameController's SelectedVehicle
        // follows the panel's index.
        Assert.True(Active("Vehicle1") && Active("VehicleStats1") && Active("LockImg") && !Active("RaceBtn"));
        Assert.Equal("3000", Text("VehiclePrice_"));
        Assert.Equal(1, GameController.Instance.SelectedVehicle);

        Type("VehicleSelectionPanel VehiclePurchasedPressed");
        // With 0 cash the purchase shows NOT ENOUGH CASH; its button opens Store and removes the
        // popup clone.
        Assert.Equal("NOT ENOUGH CASH", Text("Title"));
        Type("PopUp(Clone) ButtonClicked");
        Assert.True(Active("Store"));
        Assert.False(Active("PopUp(Clone)"));

        // A 5000 cash reward, then the reward popup is closed.
        Type("IntegrationManager ShowUnityAds_RewardedVideo Cash 5000", "MyPopup ButtonClicked");
        Assert.Equal("5000", Text("TotalCash"));
        Type("VehicleSelectionPanel VehiclePurchasedPressed");
        // Confirming spends 3000 of 5000, leaving 2000 in TotalCoins, and swaps the lock for
        // RaceBtn.
        Assert.Equal("CONFIRMATION", Text("Title"));
        Type("PopUp(Clone) ButtonClicked");
        Assert.Equal(0, PlayerPrefs.GetInt("VehicleBuy_1"));
        Assert.Equal("2000", Text("TotalCoins"));
        Assert.True(Active("RaceBtn"));
        Assert.False(Active("LockImg"));

        // Back returns to mission selection; reopening the panel and pressing Play goes on to the
        // missile screen.
        Type("VehicleSelectionPanel BackBtnPressed", "wait 1");
        Assert.True(Active("MissionSelectionPanel") && Active("BackMissionSelectionBtn"));
        Assert.False(Active("VehicleSelectionPanel") || Active("VehiclePanels"));
        Type("VehicleSelectionPanel SetActive true", "VehicleSelectionPanel PlayBtnPressed", "wait 1");
        Assert.False(Active("VehicleSelectionPanel"));
        Assert.True(Active("BackMissileScreenBtn"));
    }

    [Fact]
    public void J17_TopBarStoreFreeCashMoreGamesRateUsAndWatchVideo()
    {
        Assert.Equal("0", Text("TotalCash"));
        Type("TopBar StoreBtnPressed");
        Assert.True(Active("Store") && Active("StoreBackBtn"));
        Type("TopBar FreeCashPressed");
        // Free cash opens a Store clone under PopUpParent rather than the top bar's own Store.
        Assert.Equal("PopUpParent", Find("Store(Clone)").transform.parent.gameObject.name);
        Type("TopBar MoreGames");
        Assert.True(Active("MoreGamesPanel"));
        Type("TopBar ExitMoreGamePanel");
        Assert.False(Active("MoreGamesPanel"));
        // Leaving the more-games panel shows a Heyzap interstitial; Rate Us logs the store page it
        // opens.
        Assert.Contains("Heyzap shows an interstitial", Log);
        Type("TopBar RateUs");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.carcombatrace", Log);
        Type("TopBar WatchVideo");
        Assert.Equal(1, Clones("WatchVideoPopUp"));
    }

    [Fact]
    public void J18_StoreSlidesInShowsPricesAndCashPackIsUnpaid()
    {
        Type("wait 0.1", "MyPopup ButtonClicked", "TopBar StoreBtnPressed", "wait 0.02");
        // After 0.02 s the Store is still below -600 on y and after 0.6 s more it rests at 0, so
        // the slide ends within 0.62 s.
        Assert.True(Find("Store").transform.localPosition.y < -600);
        Type("wait 0.6");
        Assert.Equal(0, Find("Store").transform.localPosition.y);
        Assert.Equal("$0.99", Text("Price_cp_1"));
        Assert.Equal("$4.99", Text("Price_cp_3"));
        // The cp_2 pack answers unpaid: the failure message names it and cash stays 0; Back
        // destroys the Store, so Find gives null.
        Type("Store CurrencyPack cp_2", "wait 0.1");
        Assert.Equal("Purchase Failed", Text("Title"));
        Assert.Contains("cp_2", Text("Message"));
        Assert.Equal(0, Constants.GetTotalCash());
        Type("Store BackBtnClicked");
        Assert.Null(Find("Store"));
    }

    [Fact]
    public void J19_GameServicesNameLeaderboardAchievementsResetAndSubmit()
    {
        Type("wait 0.1");
        Assert.Contains("Game services: signed in Local Player", Log);
        Assert.Equal("Local Player", Text("PlayerName"));
        // Assert.Same requires the very same sprite 0.1 s later, so the icon is not loaded again.
        Sprite icon = Get<Image>("PlayerIcon").overrideSprite;
        Assert.NotNull(icon);
        Type("wait 0.1");
        Assert.Same(icon, Get<Image>("PlayerIcon").overrideSprite);
        Constants.SetTotalCash(700);
        // The 700 cash is submitted as the score and read back from the leaderboard for Local
        // Player.
        Type("LeaderBoard ProfileAction");
        Assert.Contains("Game services: score 700 submitted to leaderboard_high_score", Log);
        Assert.Contains("Game services: leaderboard leaderboard_high_score, Local Player 700", Log);
        // Achievement first_race is listed with its 5; after the reset the list is empty.
        Type("LeaderBoard SubmitAchievement first_race true 5", "LeaderBoard ShowAchievementUI");
        Assert.Contains("Game services: achievements [first_race 5]", Log);
        Type("LeaderBoard ResetAchievements", "LeaderBoard ShowAchievementUI");
        Assert.Contains("Game services: achievements []", Log);

        // The label is kept from before the reload; after Connect it must still read "Closed", so
        // connecting leaves the old scene's label alone.
        Text name = Get<Text>("PlayerName");
        Application.LoadLevel("MainMenu");
        Type("wait 0.1");
        name.text = "Closed";
        Singleton<UM_GameServiceManager>.Instance.Connect();
        Assert.Equal("Closed", name.text);
    }

    [Fact]
    public void J24_AdsRewardsNotificationsAndBilling()
    {
        Type("wait 0.1");
        Assert.Equal("Billing Initiated Success", Text("Title"));
        IntegrationManager ads = IntegrationManager.Instance;
        ads.ShowAdmobInterstetials();
        Assert.Contains("Admob shows an interstitial", Log);
        // Each provider's cash reward adds to the total: 0 + 500 = 500, + 200 = 700, + 100 = 800.
        ads.ShowUnityAds_RewardedVideo("Cash", 500);
        Assert.Equal("500", Text("TotalCash"));
        ads.ShowHeyzApp_RewardsVideo("Cash", 200);
        Assert.Equal("700", Text("TotalCash"));
        ads.ShowChartBoost_RewardedVideo("Cash", 100);
        Assert.Equal("800", Text("TotalCash"));
        // With the listener cleared, the bare Show adds nothing: the next 300 reward gives 800 +
        // 300 = 1100.
        Heyzap.HZIncentivizedAd.SetDisplayListener(null);
        Heyzap.HZIncentivizedAd.Show();
        ads.ShowHeyzApp_RewardsVideo("Cash", 300);
        Assert.Equal("1100", Text("TotalCash"));
        // A rewarded video with no arguments leaves the total at 1100.
        ads.ShowUnityAds_RewardedVideo();
        Assert.Equal("1100", Text("TotalCash"));
        ads.GamePausePanel();
        Assert.Contains("Heyzap shows an interstitial", Log);
        ads.LocalNotifications();
        // The notification is scheduled 86400 s, 24 hours, ahead.
        Assert.Contains("Notification 1 in 86400 s: Car Combat Race: Your car is waiting, come back and race!", Log);
    }
}
