using UnityEngine;

/// <summary>
/// Offered after a crash in the runner: a rewarded video lets the player go on.
/// </summary>
public class ContinuePanel : MonoBehaviour
{
    public SubWayPlayerController player;
    public GameObject continueBtn;

    public void ContinueBtnClicked()
    {
        IntegrationManager.Instance.ShowUnityAds_RewardedVideo("Continue", 0);
    }

    /// <summary>
    /// true hides the panel and respawns the player; false takes the continue offer away.
    /// </summary>
    public void canPlayMore(bool isPlay)
    {
        if (isPlay)
        {
            gameObject.SetActive(false);
            player.AgainContinueGame();
        }
        else
        {
            continueBtn.SetActive(false);
        }
    }
}
