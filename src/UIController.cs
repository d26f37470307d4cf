using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The runner's HUD: start countdown, stamina bar and the player's controls (arrows change lane,
/// Up jumps, Down slides, Space held flies).
/// </summary>
public class UIController : MonoBehaviour
{
    public SubWayPlayerController player;
    public GameObject countingPanel;
    public Text counting_txt;
    public Image staminaBar;
    // Stamina used per second, from a full bar of 1.
    public float runStaminaUse = 0.01f;
    public float flyStaminaUse = 0.25f;

    void Update()
    {
        // The player is held still during the countdown and after a crash, so no key moves it then.
        if (!player.isDied)
        {
            if (Input.GetKeyDown(KeyCode.LeftArrow))
                player.ShowDragBehaviour(new Vector2(-1, 0));
            if (Input.GetKeyDown(KeyCode.RightArrow))
                player.ShowDragBehaviour(new Vector2(1, 0));
            if (Input.GetKeyDown(KeyCode.UpArrow))
                player.isJump = true;
            if (Input.GetKeyDown(KeyCode.DownArrow))
                player.isSlide = true;
            if (Input.GetKeyDown(KeyCode.Space))
            {
                player.PlayerCurrentState(true);
                player.PlayFlyStartSound();
            }
        }
        if (Input.GetKeyUp(KeyCode.Space))
        {
            Land();
        }
    }

    public void ShowCounting(float remainingTime)
    {
        countingPanel.SetActive(true);
        counting_txt.text = ((int)System.Math.Ceiling(remainingTime)).ToString();
    }

    public void OffCountingPanel()
    {
        countingPanel.SetActive(false);
    }

    /// <summary>
    /// Flying uses stamina faster than running; an empty bar brings a flying player down.
    /// </summary>
    public void DecreaseStamina(bool isFlying)
    {
        staminaBar.fillAmount = Mathf.Clamp01(staminaBar.fillAmount - (isFlying ? flyStaminaUse : runStaminaUse) * Time.deltaTime);
        if (isFlying && staminaBar.fillAmount <= 0)
        {
            Land();
        }
    }

    void Land()
    {
        player.PlayerCurrentState(false);
        player.ButtonRelease();
    }
}
