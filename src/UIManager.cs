using System.Collections;
using System;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Gameplay HUD and run controller. Start clears the completion flag, finds the player and scene
/// controller, fills in the target, timer and missile labels, and applies the saved control scheme.
/// Update stops once the run is complete; before that it reads the F and G keys, counts the timer
/// down and fires the main weapon every 0.22 seconds while fire is held. A win goes through
/// GameCompleted and a timeout through DelayGameOver and then GameOver. Both use Fading, which
/// stops the car, fades the screen, sets Time.timeScale to 0 and spawns the result UI.
/// </summary>
public class UIManager : MonoBehaviour
{
    public GameObject[] PlayerList;
    public RCCCarCamera rccCarCamera;
    public Text TargetStatus_lbl;
    public Text timer_lbl;
    public Text cashCollect_lbl;
    bool IsGameStart;
    public GameObject pausePanel;
    [HideInInspector]
    public PlayerController playerController;
    GameSceneController gameSceneController;
    public GameObject LevelComppleteUI_Prefab;
    public GameObject GameOverUI_Prefab;
    public GameObject UIParent;
    public int TotalCashEarn;
    public int TotalTargetKill;
    public GameObject coin_particle;
    public GameObject CoinEffectPos;
    public Scrollbar playerHealthSlider;
    public Text missileCount_txt;
    public Text EndingMsg_txt;
    /// <summary>
    /// GogaFire shoots index 0 and MissileBtn shoots index 1, so the player's array needs at least
    /// two launchers.
    /// </summary>
    private WeaponLauncher[] playerWeaponLauncher;
    bool isFire;
    float fireTimer;
    public float timerCounter;
    /// <summary>
    /// Cooldown flag for RefreshBtn; Delay sets it back to true one second after each accepted
    /// press.
    /// </summary>
    bool canRefresh = true;

    void Start()
    {
        // The flag is stored on the GameController singleton, so it is cleared here before Update
        // first checks it.
        Singleton<GameController>.Instance.isGameCompleted = false;
        playerController = FindObjectOfType<PlayerController>();
        gameSceneController = FindObjectOfType<GameSceneController>();
        UITargetStatus(0);
        InitializeTimer();
        IsGameStart = true;
        playerWeaponLauncher = FindObjectOfType<PlayerController>().weaponLauncher;
        MissileCountUI();

        // This must run after playerController is assigned, because every control method reaches
        // the car through it.
        ControlSwitching();
    }
    void Update()
    {
        // Once the run is complete, keyboard input, the timer and auto-fire all stop.
        if (Singleton<GameController>.Instance.isGameCompleted)
            return;

        if (Input.GetKeyDown(KeyCode.F))
        {
            FireBtn(true);
        }
        else if (Input.GetKeyUp(KeyCode.F))
        {
            FireBtn(false);
        }


        if (Input.GetKeyDown(KeyCode.G))
            MissileBtn();

        Timer();

        if ((isFire) && playerWeaponLauncher != null)
        {
            // If fire is pressed at t=5.00, FireBtn sets fireTimer to 5.00. The first shot comes
            // on the first frame after 5.22, then every 0.22 seconds, and no shot fires at the
            // moment of pressing.
            if (Time.time - fireTimer > 0.22f)
            {
                GogaFire();
                fireTimer = Time.time;
            }
        }
    }
  
    public void FireBtn(bool val)
    {
        isFire = val;
        // Resetting fireTimer on press makes the first shot wait a full interval instead of firing
        // at once after a long gap.
        if (val == true)
            fireTimer = Time.time;
    }

    public void GogaFire()
    {
        playerWeaponLauncher[0].Shoot();
    }
    public void RefreshBtn()
    {
        if (canRefresh == true)
        {
            playerController.RefreshClicked();
            canRefresh = false;
            // Invoke runs on scaled time, so while paused the refresh stays locked.
            Invoke("Delay", 1);
        }
       
    }
    void Delay()
    {
        canRefresh = true;
    }

    public void MissileBtn()
    {
        // A missile fires only while the stored count is above 0, but the label is refreshed in
        // either case.
        if (Constants.GetTotalMissile() > 0)
        {
            playerWeaponLauncher[1].Shoot();
            Constants.SetTotalMissile(-1);
        }
        MissileCountUI();
    }
    void MissileCountUI()
    {
        int totalMissile = Constants.GetTotalMissile();
        missileCount_txt.text = totalMissile.ToString();
    }
    public void CoinParticle()
    {
        GameObject _particle = Instantiate(coin_particle);
        _particle.transform.SetParent(CoinEffectPos.transform, false);
        // Each coin effect removes itself after one second, so repeated pickups do not pile up.
        Destroy(_particle, 1);
    }
    public void GameCompleted()
    {
        Singleton<GameController>.Instance.isGameCompleted = true;
        // Progress is saved before the fade starts, using the SelectedLevel kept on
        // GameController.
        Singleton<GameController>.Instance.SetUnlockLevels();
        StartCoroutine(Fading(LevelComppleteUI_Prefab, 2));
    }
    public void EndingMsg(string val)
    {
        EndingMsg_txt.gameObject.SetActive(true);
        EndingMsg_txt.text = val;
    }
    public void GameOver()
    {
        StartCoroutine(Fading(GameOverUI_Prefab, 1));
    }

    #region Control Switching
    public void ControlSwitchingBtnClicked()
    {
        // Toggles between 0 and 1; any stored value other than 0 becomes 0. The new scheme is then
        // applied.
        int swType = PlayerPrefs.GetInt("WhichCarControlSelect", 0);
        if (swType == 0)
            PlayerPrefs.SetInt("WhichCarControlSelect", 1);
        else
            PlayerPrefs.SetInt("WhichCarControlSelect", 0);

        ControlSwitching();

    }
    void ControlSwitching()
    {
        print("Control Switching call ");
        int swType = PlayerPrefs.GetInt("WhichCarControlSelect", 0);
        if (swType == 0)
        {
            ButtonsControl();
        }
        else
        {
            TiltControl();
        }
    }
    void ButtonsControl()
    {
        // Button driving uses a tiny tilt multiplier of 0.01, against 2 for tilt control.
        playerController.gameObject.GetComponent<RCCCarControllerV2>().gyroTiltMultiplier = 0.01f;
        SetValues(false, false);
        PlayerPrefs.SetInt("WhichCarControlSelect", 0);

    }
    void TiltControl()
    {
        playerController.gameObject.GetComponent<RCCCarControllerV2>().gyroTiltMultiplier = 2f;
        SetValues(true, false);
        PlayerPrefs.SetInt("WhichCarControlSelect", 1);

    }
    void SetValues(bool tilt, bool steering)
    {
        // steeringWheelControl is always passed false here, so only buttons or tilt can be active.
        playerController.gameObject.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = tilt;
        playerController.gameObject.GetComponent<RCCCarControllerV2>().steeringWheelControl = steering;
    }


    IEnumerator Fading(GameObject objPrefab, int val)
    {

        if (val == 1)
        {
            //GameOver
        }

        else if (val == 2)
        {
            //Level Complete

        }

        // The car and player scripts are disabled first so the player cannot drive during the
        // fade.
        playerController.gameObject.GetComponent<RCCCarControllerV2>().enabled = false;
        playerController.enabled = false;
        // WaitForSeconds(0) still yields, so the fade begins on a later frame.
        yield return new WaitForSeconds(0);

        Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = true;

        Singleton<GameController>.Instance.soundController.GetComponent<Fading>().alpha = 0;

        float fadeTime = Singleton<GameController>.Instance.soundController.GetComponent<Fading>().BeginFade(1);
        // The wait runs on scaled time, so time can be frozen only after it ends, as done just
        // below.
        yield return new WaitForSeconds(fadeTime);

        Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = false;

        // Gameplay stays frozen under the result UI. BaseUI's Replay, Home and wResume set the
        // scale back to 1.
        Time.timeScale = 0;

        GameObject obj = Instantiate(objPrefab);
        // worldPositionStays false keeps the prefab's own UI layout inside UIParent.
        obj.transform.SetParent(UIParent.transform, false);
    }
    #endregion

    #region Target And Timer
    public void UITargetStatus(int val)
    {
        TotalTargetKill += val;
        // Adds val to the running kill count and shows it against the scene total, for example
        // "3/10". Start passes 0 to show the initial count.
        TargetStatus_lbl.text = TotalTargetKill + "/" + gameSceneController.GetTotalTargetTokill().ToString();
    }
    public void UICollectCash()
    {
        cashCollect_lbl.text = TotalCashEarn.ToString();
    }
    void InitializeTimer()
    {
        // The countdown starts from the time limit the GameSceneController gives for this level.
        timerCounter = gameSceneController.GetTotalTimeTokill();
    }

    void Timer()
    {

        // IsGameStart becomes false on expiry, so DelayGameOver runs only once per run.
        if (!IsGameStart)
            return;
        timerCounter -= Time.deltaTime;

        if (timerCounter <= 0)
        {
            IsGameStart = false;
            DelayGameOver();
        }
        // Convert.ToInt16 rounds to the nearest value with ties to even, so 12.6 shows 13, 12.5
        // shows 12, and -0.01 shows 0.
        timer_lbl.text = Convert.ToInt16(timerCounter).ToString();
    }
    public void DelayGameOver()
    {
        EndingMsg_txt.gameObject.SetActive(true);
        EndingMsg_txt.enabled = true;
        EndingMsg_txt.text = "You Are failed to complete this misison";
        // GameOver follows two scaled seconds later, leaving the failure message on screen before
        // the fade.
        Invoke("GameOver", 2);
    }
    #endregion

    #region Pause Btn
    public void PauseBtnPressed()
    {
        // Freezes gameplay and WaitForSeconds-based coroutines until BaseUI.wResume sets the scale
        // back to 1.
        Time.timeScale = 0;
        pausePanel.SetActive(true);

        AdsCalling();
    }
   
    public void AdsCalling()
    {
        if (IntegrationManager.Instance != null)
        {
            // Pausing asks IntegrationManager for its pause-panel ad, and skips the request when
            // no manager exists.
            IntegrationManager.Instance.GamePausePanel();
        }
    }
    #endregion
}
