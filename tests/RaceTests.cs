/*
 * Exercises the race and mission-selection scenes through scripted commands, then reads back UI
 * text, clone counts, component flags, scene names and log lines. Each test class loads the scene
 * named in its base constructor call: GamePlay for RaceTests and MissionSelection for
 * LevelSelectionTests. Order matters within a test, because waits must pass before timed results
 * such as the game-over panel, coin particle removal or the refresh cooldown can be checked.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests : Play
{
    public RaceTests() : base("GamePlay") { }

    RCCCarControllerV2 Car => Get<RCCCarControllerV2>("PlayerCar");

    [Fact]
    public void J12_TimerRunsOutShowsFailureThenGameOverAndStopsTime()
    {
        Assert.Equal("60", Text("Timer"));
        // Once the 60 shown at start runs down to 0, the failure message must already be visible,
        // but the game-over panel must not exist yet.
        Type("wait 60");
        Assert.Equal("0", Text("Timer"));
        Assert.True(Get<Text>("EndingMsg").enabled);
        Assert.Equal("You Are failed to complete this misison", Text("EndingMsg"));
        Assert.Equal(0, Clones("GameOverUI"));
        // The game-over panel appears only after a further 2.6 s, and at that point time is frozen
        // and the player controller is disabled.
        Type("wait 2.6");
        Assert.Equal(1, Clones("GameOverUI"));
        Assert.Equal(0, Time.timeScale);
        Assert.False(Get<PlayerController>("PlayerCar").enabled);
    }

    [Fact]
    public void J13_FireShootsAtMostEvery022sAndMissilesStopAtZero()
    {
        // Holding the fire button for one second yields 4 bullets, and holding F for one second
        // adds 4 more, so the button and the key share one firing cadence.
        Type("UIManager FireBtn true", "wait 1", "UIManager FireBtn false", "wait 1");
        Assert.Equal(4, Clones("Bullet"));
        Type("key F 1", "wait 1");
        Assert.Equal(8, Clones("Bullet"));
        Assert.Equal("3", Text("MissileCount"));
        Type("key G 0.1");
        Assert.Equal(1, Clones("Missile"));
        // Three missiles are in stock. The first G press spends one, and the next three presses
        // add only two more clones, so firing stops at zero and both the label and the stored
        // total read 0.
        Type("key G", "key G", "key G");
        Assert.Equal(3, Clones("Missile"));
        Assert.Equal("0", Text("MissileCount"));
        Assert.Equal(0, Constants.GetTotalMissile());
    }

    [Fact]
    public void J14_TargetsCashCoinEffectAndLevelCompleteUnlocksTheNextLevel()
    {
        // The hit from PlayerCar itself does not count. Only the two missile hits raise progress
        // to 2/5 and cash to 1000, and the struck target is removed.
        Type("key G", "hit TargetCar0 PlayerCar", "hit TargetCar0 Missile(Clone)", "hit TargetCar1 Missile(Clone)");
        Assert.Equal("2/5", Text("TargetStatus"));
        Assert.Equal("1000", Text("CashCollect"));
        Assert.Null(Find("TargetCar0"));
        // The coin effect is parented under CoinEffectPos and is gone within 1.1 s.
        Assert.Equal("CoinEffectPos", Find("CoinParticle(Clone)").transform.parent.gameObject.name);
        Type("wait 1.1");
        Assert.Null(Find("CoinParticle(Clone)"));
        Type("hit TargetCar2 Missile(Clone)", "hit TargetCar3 Missile(Clone)");
        // Four kills are not enough; the completion panel appears only after the fifth kill and a
        // one-second wait.
        Assert.Equal(0, Clones("LevelCompleteUI"));
        Type("hit TargetCar4 Missile(Clone)", "wait 1");
        Assert.Equal("5/5", Text("TargetStatus"));
        Assert.Equal(1, Clones("LevelCompleteUI"));
        Assert.Equal(2, GameController.Instance.GetUnlockLevels());
        Assert.True(GameController.Instance.isGameCompleted);
        // After completion the timer stays frozen even when timeScale is forced back to 1 for two
        // seconds.
        string timer = Text("Timer");
        Time.timeScale = 1;
        Type("wait 2");
        Assert.Equal(timer, Text("Timer"));
    }

    [Fact]
    public void J15_ControlSwitchingAndTheOneTimeChooser()
    {
        Assert.False(Car.useAccelerometerForSteer);
        Assert.Equal(0.01f, Car.gyroTiltMultiplier);
        // Switching controls turns on accelerometer steering, raises the tilt multiplier from 0.01
        // to 2, saves choice 1, and keeps the car disabled until the chooser is answered.
        Type("UIManager ControlSwitchingBtnClicked");
        Assert.True(Car.useAccelerometerForSteer);
        Assert.Equal(2f, Car.gyroTiltMultiplier);
        Assert.Equal(1, PlayerPrefs.GetInt("WhichCarControlSelect"));
        Assert.False(Car.enabled);
        // Picking steering-wheel control re-enables the car, turns accelerometer steering off and
        // destroys the one-time chooser.
        Type("CarControlSettings SteeringControl");
        Assert.True(Car.steeringWheelControl && Car.enabled);
        Assert.False(Car.useAccelerometerForSteer);
        Assert.Null(Find("CarControlSettings"));
    }

    [Fact]
    public void J16_PauseResumeRefreshReplayAndHome()
    {
        Type("UIManager PauseBtnPressed");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Active("PausePanel"));
        Assert.Contains("Heyzap shows an interstitial", Log);
        Type("PausePanel wResume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Active("PausePanel"));
        Assert.Contains("CarSound plays CarEngine", Log);
        Type("UIManager PauseBtnPressed");
        Assert.True(Active("PausePanel"));
        // With the sound controller set to null, resuming must still restore time and hide the
        // panel; the original controller is put back afterwards.
        SoundController sound = GameController.Instance.soundController;
        GameController.Instance.soundController = null;
        Type("PausePanel wResume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Active("PausePanel"));
        GameController.Instance.soundController = sound;

        Transform car = Find("PlayerCar").transform;
        car.eulerAngles = new Vector3(30, 45, 10);
        // Refresh levels the car: x and z return to 0 while the 45 degree heading is kept.
        Type("UIManager RefreshBtn");
        Assert.Equal(0, car.eulerAngles.x, 2);
        Assert.Equal(45, car.eulerAngles.y, 2);
        Assert.Equal(0, car.eulerAngles.z, 2);
        car.eulerAngles = new Vector3(30, 45, 10);
        // A second refresh straight away leaves the tilt at 30, and one works again only after a
        // one-second wait, so refresh has a cooldown.
        Type("UIManager RefreshBtn");
        Assert.Equal(30, car.eulerAngles.x, 2);
        Type("wait 1", "UIManager RefreshBtn");
        Assert.Equal(0, car.eulerAngles.x, 2);

        UIManager race = Get<UIManager>("UIManager");
        // Replay reloads GamePlay with a new UIManager instance and resets timeScale to 1.
        Type("UIManager GameCompleted", "wait 1", "LevelCompleteUI(Clone) Replay");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("GamePlay", Scene);
        Assert.NotSame(race, Get<UIManager>("UIManager"));
        Assert.Contains("Admob shows an interstitial", Log);
        Type("UIManager GameCompleted", "wait 1");
        // Home must still reach the main menu with no sound controller, and progress stays at 2
        // unlocked levels.
        GameController.Instance.soundController = null;
        Type("LevelCompleteUI(Clone) Home", "wait 0.1");
        Assert.Equal("MainMenu", Scene);
        Assert.Contains("Analytics: screen Main Menu Screen", Log);
        Assert.Equal(2, GameController.Instance.GetUnlockLevels());
    }

    [Fact]
    public void J22_CameraFollowsRoadScrollsAndSideHitSoundRestsTwoSeconds()
    {
        Transform camera = Find("MainCamera").transform;
        // With the car at z 50 the camera settles at z 40, ten units behind and facing straight
        // ahead.
        Find("PlayerCar").transform.position = new Vector3(0, 0, 50);
        Type("wait 0.1");
        Assert.Equal(40, camera.position.z, 1);
        Assert.Equal(0, camera.eulerAngles.y, 1);
        Material road = Get<MeshRenderer>("Road").material;
        Vector2 offset = road.textureOffsets["_MainTex"];
        Type("wait 0.02");
        // Over 0.02 s the road texture offset moves by -0.012 in x, a scroll of 0.6 per second.
        Assert.Equal(offset.x - 0.012f, road.textureOffsets["_MainTex"].x, 4);

        // Entering, leaving and re-entering the traffic car within two seconds plays the side-hit
        // sound once. A second sound plays only after a two-second rest.
        Type("enter PlayerCar TrafficCar", "exit PlayerCar TrafficCar", "enter PlayerCar TrafficCar");
        Assert.Equal(1, Count("Effects plays SideHit"));
        Type("wait 2", "enter PlayerCar TrafficCar");
        Assert.Equal(2, Count("Effects plays SideHit"));
    }
}

public class LevelSelectionTests : Play
{
    public LevelSelectionTests() : base("MissionSelection") { }

    [Fact]
    public void J11_LocksFromSavedProgressPlayHidesBannerBackAndEscapeReload()
    {
        // On fresh progress only Level1 is playable and Lock2 is shown.
        Assert.True(Get<Button>("Level1").interactable);
        Assert.False(Get<Button>("Level2").interactable);
        Assert.True(Active("Lock2"));
        // Saving 3 under the key "1_" and reloading with Escape unlocks Level3, while Lock4 stays
        // shown.
        PlayerPrefs.SetInt("1_", 3);
        Type("key Escape");
        Assert.True(Get<Button>("Level3").interactable);
        Assert.False(Active("Lock3"));
        Assert.True(Active("Lock4"));
        LevelUIController levels = Get<LevelUIController>("LevelUIController");
        // Back reloads the same scene, which the new LevelUIController instance confirms.
        Type("LevelUIController BackClicked", "wait 0.1");
        Assert.Equal("MissionSelection", Scene);
        Assert.NotSame(levels, Get<LevelUIController>("LevelUIController"));
        Type("LevelUIController Play");
        Assert.Contains("Admob hides banner 1", Log);
        Assert.True(Active("LoadingPanel"));
        Type("wait 0.1");
        Assert.Equal("PlayScene", Scene);
    }
}
