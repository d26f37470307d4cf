/*
 * Drives the endless-runner scene through its countdown, lane changes, jump, slide, flight and
 * stamina, then a hurdle crash, continue and respawn. Each test waits out the three-second
 * countdown first, because input is ignored until it ends. Held keys go through Engine.Press and
 * must be released, and frame stepping checks effects that a single timed wait cannot show.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunnerTests : Play
{
    public RunnerTests() : base("PlayScene") { }

    SubWayPlayerController Player => Get<SubWayPlayerController>("Player");

    [Fact]
    public void J20_CountdownLanesJumpSlideFlightAndStamina()
    {
        Assert.Equal("3", Text("Counting"));
        Image stamina = Get<Image>("StaminaBar");
        float full = stamina.fillAmount;
        Vector3 start = Player.transform.position;
        // Input during the countdown moves nothing and drains no stamina; the counter drops from 3
        // to 2 after one second.
        Type("key Space 1", "key RightArrow");
        Assert.Equal("2", Text("Counting"));
        Assert.Equal(start, Player.transform.position);
        Assert.Equal(full, stamina.fillAmount);
        Type("wait 2.1");
        Assert.False(Active("CountingPanel"));
        Assert.Contains("InGameSound plays StartRun", Log);
        float z = Player.transform.position.z;
        Type("key RightArrow", "wait 0.3");
        // One lane right lands at x 2.65 and lane 1, and back left returns to x 2 and lane 0, a
        // step of 0.65, while forward motion continues.
        Assert.Equal(2.65f, Player.transform.position.x);
        Assert.Equal(1, Player.currentLane);
        Assert.True(Player.transform.position.z > z);
        Type("key LeftArrow", "wait 0.3");
        Assert.Equal(2f, Player.transform.position.x);
        Assert.Equal(0, Player.currentLane);
        Type("key UpArrow");
        Assert.Contains("PlayerModel animator isJump", Log);
        // A jump raises the collider center to 1.2, and a slide lowers it to 0.25.
        Assert.Equal(1.2f, Player.playerCollider.center.y);
        Type("wait 0.3", "key DownArrow");
        Assert.Matches("PlayerModel animator isSlide[01]", Log);
        Assert.Equal(0.25f, Player.playerCollider.center.y);

        float running = stamina.fillAmount;
        Assert.True(running < 1);
        // Holding Space starts flight: after one frame the player is above y 1 and stamina has
        // dropped by 0.25 at once. After 3.5 more, stamina is empty and gravity is back on.
        Engine.Press(KeyCode.Space);
        Game.Frames(1);
        Assert.Contains("InGameSound plays FlyStart", Log);
        Assert.True(Player.transform.position.y > 1);
        Assert.Equal(running - 0.25f, stamina.fillAmount, 2);
        Game.Frames(3.5);
        Assert.Equal(0, stamina.fillAmount);
        Assert.True(Get<Rigidbody>("Player").useGravity);
        Engine.Release(KeyCode.Space);
    }

    [Fact]
    public void J21_HurdleCrashShakesSoundsOffersContinueAndRespawnsBlinking()
    {
        Type("wait 3.2");
        Transform camera = Find("MainCamera").transform;
        Vector3 still = camera.localPosition;
        // The hurdle hit plays the death sound and animation and stops camera follow while the
        // camera shakes. The camera returns to rest within 0.6 s.
        Type("hit Player Hurdle");
        Assert.Contains("InGameSound plays Die", Log);
        Assert.Contains("PlayerModel animator isDie", Log);
        Assert.False(Get<SmoothFollowingT>("MainCamera").enabled);
        Assert.NotEqual(still, camera.localPosition);
        Type("wait 0.6");
        Assert.Equal(still, camera.localPosition);
        Assert.False(Active("ContinuePanel"));
        // The continue panel appears only after about 3.1 s in total.
        Type("wait 2.5");
        Assert.True(Active("ContinuePanel"));
        Assert.True(GameController.Instance.ref_sceneController.isDiedPlayer);

        float z = Player.transform.position.z;
        // Continuing plays a rewarded video to completion, shows the model again, moves the player
        // back 5 units in z and clears the death flag.
        Type("ContinuePanel ContinueBtnClicked");
        Assert.Contains("Unity Ads shows rewardedVideo: Finished", Log);
        Assert.False(Active("ContinuePanel"));
        Assert.True(Active("PlayerModel"));
        Assert.Equal(z - 5, Player.transform.position.z, 3);
        Assert.False(GameController.Instance.ref_sceneController.isDiedPlayer);

        Type("wait 3.2");
        SkinnedMeshRenderer mesh = Get<SkinnedMeshRenderer>("PlayerModel");
        bool blinked = false;
        // Over 20 frames the mesh must be hidden at least once, which shows the blink.
        for (int i = 0; i < 20; i++)
        {
            Engine.Frame();
            blinked |= !mesh.enabled;
        }
        Assert.True(blinked);
        float running = Player.transform.position.z;
        Type("key Space 0.5");
        // Half a second of Space must carry the player more than 5 units forward.
        Assert.True(Player.transform.position.z > running + 0.2f * 25);
        // A hurdle hit during the blink causes no second death, and the mesh ends visible.
        Type("hit Player Hurdle", "wait 4");
        Assert.Equal(1, Count("animator isDie"));
        Assert.True(mesh.enabled);
    }
}
