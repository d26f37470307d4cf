using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Main menu screen. Start plays the menu music and sound, shows the banner, logs the screen to
/// analytics and slides the settings button in after one second. Each button passes an id to
/// waitforSound. After a click and 0.2 seconds, ids 0, 7, 8 and 9 run a fade through the Fading
/// component on the sound controller's object. Id 0 then starts an async load of GamePlay, and
/// Update copies its progress onto progressSlider; ids 7, 8 and 9 open the exit, settings or
/// vehicle-selection panels.
/// </summary>
public class MainMenuUiController : MonoBehaviour
{

    public GameObject ExitUI = null;
    public GameObject SettingsUI = null;
    public GameObject StoreUI = null;
    public GameObject popUp = null;

    public GameObject SpinUI = null;
    private UIHandler uiHandler;
    public GameObject exitBtn, backBtn;
    public GameObject loadingScene, vehicleselection, mainmenus;
    /// <summary>
    /// Stays null until Play's load starts, so Update leaves the slider alone before then.
    /// </summary>
    AsyncOperation ap;
    public Image progressSlider;

    public GameObject settingsBtn, moreGamesBtn, removeAdsBtn, playBTn;

    void Start()
    {
        uiHandler = FindObjectOfType<UIHandler>();

        // Unity's object-to-bool test treats both a missing and a destroyed sound controller as
        // false.
        if(Singleton<GameController>.Instance.soundController) Singleton<GameController>.Instance.soundController.PlayMainMenuMusic();

        IntegrationManager.Instance.ShowBanner();

        IntegrationManager.Instance.UpdateAnalytics("Main Menu Screen");

        StartCoroutine(waitToShowAnim());

        if(Singleton<GameController>.Instance.soundController) Singleton<GameController>.Instance.soundController.PlayMainMenuSound();
    }

    IEnumerator waitToShowAnim()
    {
        yield return new WaitForSeconds(1);

        // After the one-second wait, the settings button tweens to local x -311.11 over 0.25
        // seconds with easeInExpo.
        LeanTween.moveLocalX(settingsBtn, -311.110f, 0.25f).setEase(LeanTweenType.easeInExpo);
    }

    void Update()
    {
        if (ap !=null)
        {
            // fillAmount tracks AsyncOperation.progress, which rises toward 1 while GamePlay
            // loads.
            progressSlider.fillAmount = ap.progress;
        }
      
    }

    #region Buttons Methods

    public void Play()
    {


        // Id 0 is the play path: fade, swap the menu for the loading screen, then load GamePlay
        // asynchronously.
        StartCoroutine(waitforSound(0));

    }
    public void VehicleSelection()
    {
        IntegrationManager.Instance.HideBanner();
        // The banner is hidden at once, before the 0.2 second delay and the fade that lead to the
        // vehicle panel.
        StartCoroutine(waitforSound(9));
    }


    public void Share()
    {
        IntegrationManager.Instance.Share();
    }
    public void settingPressed()
    {
        StartCoroutine(waitforSound(8));

        print("Settings Btn click");
    }

    public void CrossPressed()
    { 
        StartCoroutine(waitforSound(7));
    }

    #endregion
    /// <summary>
    /// val is the product id passed from the button's event and is forwarded unchanged as a
    /// non-consumable purchase.
    /// </summary>
    public void RomoveAdsPressed(string val)
    {
        IntegrationManager.Instance.Purchase_NonConsumable(val);
    }

    #region Sound And Animation

    /// <summary>
    /// Unlike LevelUIController, this click ignores Constants.isSoundOn and plays whenever a sound
    /// controller exists. Ids other than 0, 7, 8 and 9 only play the click.
    /// </summary>
    IEnumerator waitforSound(int id)
    {
        //sfx
        if (Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.ButtonClick();
        }
        yield return new WaitForSeconds(0.2f);

        switch (id)
        {
           

            case 0:
                // play button code

                Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = true;

                // Every case uses the same sequence. Enable Fading, reset alpha to 0, start a fade
                // to 1, wait the duration BeginFade returns, then disable Fading before showing
                // the next panel.
                Singleton<GameController>.Instance.soundController.GetComponent<Fading>().alpha = 0;

                float fadeTime = Singleton<GameController>.Instance.soundController.GetComponent<Fading>().BeginFade(1);
                yield return new WaitForSeconds(fadeTime);

                Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = false;

                // uiHandler was found in Start with FindObjectOfType, so a UIHandler must exist in
                // this scene.
                uiHandler.mainMenuPanel.SetActive(false);

                exitBtn.SetActive(false);
                backBtn.SetActive(true);

                loadingScene.SetActive(true);
                if (IntegrationManager.Instance != null)
                {
                    IntegrationManager.Instance.HideBanner();
                }

                // Keeping the operation in ap lets Update drive the progress bar until the scene
                // switches.
                ap = SceneManager.LoadSceneAsync("GamePlay");
                break;

            case 7:
                Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = true;

                Singleton<GameController>.Instance.soundController.GetComponent<Fading>().alpha = 0;
                float exitFadeTime = Singleton<GameController>.Instance.soundController.GetComponent<Fading>().BeginFade(1);
                yield return new WaitForSeconds(exitFadeTime);
                Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = false;
                ExitUI.SetActive(true);

                // The exit panel is shown before IntegrationManager is told about it and the exit
                // is logged to analytics.
                IntegrationManager.Instance.ExitGamePanel();
                IntegrationManager.Instance.UpdateAnalytics("Exit Button");
                break;

            case 8:
                //settings btn code
                Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = true;

                Singleton<GameController>.Instance.soundController.GetComponent<Fading>().alpha = 0;

                float settingsFadeTime = Singleton<GameController>.Instance.soundController.GetComponent<Fading>().BeginFade(1);
                yield return new WaitForSeconds(settingsFadeTime);

                Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = false;
                SettingsUI.SetActive(true);
                break;

            case 9:
                Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = true;

                Singleton<GameController>.Instance.soundController.GetComponent<Fading>().alpha = 0;

                float vehicleSelectionFadeTime = Singleton<GameController>.Instance.soundController.GetComponent<Fading>().BeginFade(1);
                yield return new WaitForSeconds(vehicleSelectionFadeTime);

                Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = false;

                exitBtn.SetActive(false);
                backBtn.SetActive(true);
                // Vehicle selection is a panel swap inside this scene; no scene is loaded.
                mainmenus.SetActive(false);
                vehicleselection.SetActive(true);
                break;
        }
    }
    #endregion
}
