/*
 * Button handlers for a panel shown over gameplay. Replay reloads the current scene, Home loads
 * the main menu, and wResume turns the car and ambient audio back on and hides the panel. Each
 * handler plays a click when sound is enabled and sets Time.timeScale back to 1, since UIManager
 * sets it to 0 when pausing or ending a run. Replay and Home then request an interstitial through
 * AdsCalling.
 */
using UnityEngine;

public class BaseUI : MonoBehaviour {

    public void Replay()
    {
        if (Constants.isSoundOn() && Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.ButtonClick();
        }

        // Time.timeScale is global and survives a scene load, so leaving it at 0 would freeze the
        // reloaded scene.
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);

        AdsCalling();
    }

    public void Home()
    {
        if (Constants.isSoundOn() && Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.ButtonClick();
        }

        Time.timeScale = 1;
        Application.LoadLevel("MainMenu");

        AdsCalling();
    }
    public void wResume()
    {
        // The car and ambient loops are restored whatever the sound setting is; only the click
        // checks Constants.isSoundOn.
        if (Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.carSound_Status(true);
            Singleton<GameController>.Instance.soundController.inGameAmbient_Status(true);
        }
        if (Constants.isSoundOn() && Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.ButtonClick();
        }
        Time.timeScale = 1;
        // Hiding this object closes the pause panel this script is attached to, so it can be shown again.
        gameObject.SetActive(false);
    }


    public void AdsCalling()
    {
        // When no IntegrationManager exists in the scene, no ad is requested and nothing fails.
        if (IntegrationManager.Instance != null)
        {
            IntegrationManager.Instance.ShowAdmobInterstetials();
        }
    }

}
