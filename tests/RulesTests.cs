/*
 * Checks clamping rules on saved progress and stored values, the no-ads flag and purchase errors,
 * all starting from the main menu. Each assertion reads values that the calls just before it
 * wrote, so the order of calls within a test carries the meaning.
 */
using UnityEngine;
using Xunit;

public class RulesTests : Play
{
    public RulesTests() : base("MainMenu") { }

    [Fact]
    public void J23_ProgressAndSavedValuesAreClamped()
    {
        GameController game = GameController.Instance;
        // Unlocking twelve levels in a row caps progress at 10.
        for (int level = 1; level <= 12; level++)
        {
            game.SelectedLevel = level;
            game.SetUnlockLevels();
        }
        Assert.Equal(10, game.GetUnlockLevels());
        game.SelectedMission = 2;
        game.SelectedLevel = 1;
        // Calling unlock twice at mission 2, level 1 gives 2, not 3, so repeated calls at the same
        // level do not stack.
        game.SetUnlockLevels();
        game.SetUnlockLevels();
        Assert.Equal(2, game.GetUnlockLevels());
        game.MissionUnLock();
        // The default of 1 proves that the key exists and holds 0.
        Assert.Equal(0, PlayerPrefs.GetInt("Mission_2", 1));

        Constants.SetTotalCash(100);
        // Cash and missile totals never go below 0, whether set negative or over-consumed.
        Constants.SetTotalCash(-150);
        Assert.Equal(0, Constants.GetTotalCash());
        Constants.SetTotalCash(100);
        Constants.ConsumeTotalCash(150);
        Assert.Equal(0, Constants.GetTotalCash());
        Constants.SetTotalMissile(-5);
        Assert.Equal(0, Constants.GetTotalMissile());

        Constants.setSound(1);
        Constants.setMusic(1);
        // With sound on, the store button plays no click, and a direct request starts the menu
        // music exactly once.
        Type("TopBar StoreBtnPressed");
        game.soundController.PlayMainMenuMusic();
        Assert.Equal(0, Count("plays ButtonClick"));
        Assert.Equal(1, Count("plays MainMenuMusic"));
    }

    [Fact]
    public void RemoveAdsSuppressesEveryAd()
    {
        Type("wait 0.1");
        // With Remove_Ads set, none of the ad calls below adds a "shows" log line, and a rewarded
        // video grants no cash.
        PlayerPrefs.SetInt("Remove_Ads", 1);
        int shown = Count(" shows ");
        IntegrationManager ads = IntegrationManager.Instance;
        ads.ShowBanner();
        ads.ShowAdmobInterstetials();
        ads.ExitGamePanel();
        ads.GamePausePanel();
        ads.MoreGameExitPanel();
        ads.EveryLoadingScreen();
        ads.SettingsGamePanel();
        ads.SpecialAdsCalling();
        ads.ShowUnityAds_RewardedVideo("Cash", 5);
        Assert.Equal(shown, Count(" shows "));
        Assert.DoesNotContain("AdColony", Log);
        Assert.Equal(0, Constants.GetTotalCash());
    }

    [Fact]
    public void PurchaseBeforeBillingConnectsShowsAnError()
    {
        // Buying before billing connects opens an error dialog and logs no unpaid answer.
        IntegrationManager.Instance.Purchase_Consumable("cp_1");
        Assert.Equal("Error", Text("Title"));
        Assert.Equal("Inapp manager not initiated (Inapp)", Text("Message"));
        Assert.DoesNotContain("answers unpaid", Log);
    }
}
