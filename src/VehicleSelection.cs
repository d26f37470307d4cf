/*
 * Drives a vehicle and colour selection screen in which the index Counter picks the shown vehicle,
 * its stats panel, its body for tinting and its price, so vehicleList, vehicleBodyList, StatsList
 * and the five-entry vehiclePriceList must cover the same indices. Ownership lives in PlayerPrefs
 * flags "Vehicle_i" and "Color_i", where 1 means owned and 0 or a missing key means locked, and
 * CenterLock, VehicleLowerLocksEnable and ColorEnable turn those flags into lock overlays and
 * button states. The chosen vehicle and colour are saved to PlayerPrefs as they change.
 * Continuing, or finishing a rewarded video, loads the "GamePlay" scene asynchronously, and Update
 * mirrors its progress into a fill image.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Heyzap;
using UnityEngine.Advertisements;


public class VehicleSelection : MonoBehaviour
{

    public GameObject[] vehicleList;

    public GameObject[] vehicleBodyList;
    public Color[] vehicleColorList;
    public Image progressSlider;

    [HideInInspector]
    public int Counter, ColorCounter;

    /// <summary>
    /// Prices indexed by Counter; with more than five vehicles, CenterLock and
    /// PurchaseActiveVehicle would index past the end.
    /// </summary>
    int[] vehiclePriceList = new int[] { 5000, 6000, 7000, 8000, 10000 };

    /// <summary>
    /// Prices indexed by ColorCounter, set in ColorBuyBtnClicked and read in PurchaseActiveColor.
    /// </summary>
    int[] colorPriceList = new int[] { 1000, 1500, 2000, 2500, 3000 };

    SoundController soundController;

    public GameObject mainmmenu, loadingPanel, vehicleSelection_UI, MsgPopUp, carsPanel;

    public GameObject[] vehicle_LowerLockList, ColorBtnList, ColorList;
    public GameObject vehicle_CenterLock, buyBtn, continueBtn;
    public Text vehicleBuy_txt;
    public GameObject[] StatsList;

    /// <summary>
    /// Non-null only after a scene load starts; Update polls it while it is set.
    /// </summary>
    AsyncOperation ap;

    enum AdsType { heyzap, unityAds, nul };
    AdsType video_Via;           //selected ads to show

    private void OnEnable()
    {
        PlayerPrefs.SetInt("SelectedVehicle", 0);
        IsVideoAdsAvailable();
    }

    void Awake()
    {
        // Awake runs before Start has seeded the lock flags, so on a first launch CenterLock here
        // sees vehicle 0 as locked; Start repeats it after seeding.
        ShowVehicle();
        CenterLock();
        ColorEnable();
        StatsShow();
        soundController = FindObjectOfType<SoundController>();
    }

    void Start()
    {
        // Seeds the flags before anything reads them in this method; the second call at the end
        // finds "Vehicle_0" present and does nothing.
        InitVehicleLock();
        VehicleLowerLocksEnable();
        CenterLock();
        ColorEnable();
        InitVehicleLock();
    }



    void InitVehicleLock()
    {
        // Using "Vehicle_0" as the marker means defaults are written once: vehicle 0 owned, all
        // others locked, with the count taken from vehicle_LowerLockList.
        if (!PlayerPrefs.HasKey("Vehicle_0"))
        {
            for (int i = 0; i < vehicle_LowerLockList.Length; i++)
            {
                if (i == 0)
                {
                    PlayerPrefs.SetInt("Vehicle_" + i, 1);
                }
                else
                {
                    PlayerPrefs.SetInt("Vehicle_" + i, 0);
                }

            }
        }
    }

    void Update()
    {
        if (ap != null)
        {
            progressSlider.fillAmount = ap.progress;
        }
    }

    public void VehicleLowerLocksEnable()
    {
        for (int i = 0; i < vehicle_LowerLockList.Length; i++)
        {
            // A lower lock icon shows only where the flag is 0, and missing keys also read as 0.
            vehicle_LowerLockList[i].SetActive(PlayerPrefs.GetInt("Vehicle_" + i) == 0);
        }
    }

    public void ArrowBtnClicked(string arrowName)
    {
        if (arrowName.Equals("Left"))
        {
            print("counter" + Counter);
            // Wraps around: with 5 vehicles, Left at 0 sets 5 and then decrements to 4; Right at 4
            // sets -1 and then increments to 0. Any argument other than "Left" moves right.
            if (Counter == 0)
            {
                Counter = vehicleList.Length;
            }
            Counter--;
           
            ShowVehicle();
        }
        else
        {
            if (Counter == vehicleList.Length - 1)
            {
                Counter = -1;
            }
            Counter++;
         
            ShowVehicle();
        }
        if (soundController != null)
        {
            soundController.ButtonClick();
        }
    }

    void ShowVehicle()
    {

        for (int i = 0; i < vehicleList.Length; i++)
        {
            vehicleList[i].SetActive(false);
        }
        // Every change of Counter goes through here, so the saved selection, stats, center lock
        // and colour buttons stay in step with the shown vehicle.
        vehicleList[Counter].SetActive(true);
        SetSelectedVehicle(Counter);
        StatsShow();
        CenterLock();
        ColorEnable();
    }

    public void ColorClicked(int index)
    {
        // Tints only the current vehicle's body.
        vehicleBodyList[Counter].GetComponent<MeshRenderer>().material.color = vehicleColorList[index];
        if (soundController != null)
        {
            soundController.ButtonClick();
        }
        SetSelectedVehicleColor(index);
    }

    public void DirectVehicleShow(int index)
    {
        Counter = index;
        ShowVehicle();
        if (soundController != null)
        {
            soundController.ButtonClick();
        }
    }

    void StatsShow()
    {
        for (int i = 0; i < StatsList.Length; i++)
        {
            StatsList[i].SetActive(false);
        }
        StatsList[Counter].SetActive(true);
    }
    public void ContinueBtnClicked()
    {
        loadingPanel.SetActive(true);
        vehicleSelection_UI.SetActive(false);
        ap = SceneManager.LoadSceneAsync("GamePlay");
    }


    public void BackBtnPopUp()
    {
        if (soundController != null)
        {
            soundController.ButtonClick();
        }
        MsgPopUp.SetActive(false);
        carsPanel.SetActive(true);
    }

    public void BackBtnClicked()
    {
        if (soundController != null)
        {
            soundController.ButtonClick();
        }
        mainmmenu.SetActive(true);
        vehicleSelection_UI.SetActive(false);
    }

    public GameObject purchasingPopUp;

    public void ColorBuyBtnClicked(int index)
    {
        // Remembered so PurchaseActiveColor knows which colour to unlock and charge for.
        ColorCounter = index;
        // The cash check only logs; purchasingPopUp opens in both branches, and no cash is
        // deducted here.
        if (Constants.GetTotalCash() >= colorPriceList[index])
        {
            print("buy success");
        }
        else
        {
            print("not buy");
        }
        purchasingPopUp.SetActive(true);
    }

    public void vehicleBuyBtnClicked()
    {
        // Counter values 1 to 3 map to store product ids; any other value starts no purchase.
        if (Counter == 1)
        {
            IntegrationManager.Instance.Purchase_Consumable("car1");
        }
        else if (Counter == 2)
        {
            IntegrationManager.Instance.Purchase_Consumable("car2");
        }
        else if (Counter == 3)
        {
            IntegrationManager.Instance.Purchase_Consumable("car3");
        }
    }

    public void UnlimitedEnergyClicked()
    {
        if (soundController != null)
        {
            soundController.ButtonClick();
        }
    }


    public void SetSelectedVehicle(int index)
    {
        PlayerPrefs.SetInt("SelectedVehicle", index);
    }

    public void SetSelectedVehicleColor(int index)
    {
        PlayerPrefs.SetInt("SelectedVehicleColor", index);
    }

    public void PurchaseActiveVehicle()
    {
        // Marks the shown vehicle owned, deducts its price, and then refreshes both lock displays
        // so the screen matches the new flag.
        PlayerPrefs.SetInt("Vehicle_" + Counter, 1);
        Constants.ConsumeTotalCash(vehiclePriceList[Counter]);
        CenterLock();
        VehicleLowerLocksEnable();
    }

    public void PurchaseActiveColor()
    {
        PlayerPrefs.SetInt("Color_" + ColorCounter, 1);
        Constants.ConsumeTotalCash(colorPriceList[ColorCounter]);
        ColorEnable();
    }

    void ColorEnable()
    {
        for (int i = 0; i < ColorBtnList.Length; i++)
        {
            // An unowned colour shows its lock button and disables its swatch; an owned one hides
            // the lock and enables the swatch.
            if (PlayerPrefs.GetInt("Color_" + i) == 0)
            {
                ColorBtnList[i].SetActive(true);
                ColorList[i].GetComponent<Button>().interactable = false;
            }
            else
            {
                ColorBtnList[i].SetActive(false);
                ColorList[i].GetComponent<Button>().interactable = true;
            }
        }
    }

    public void CenterLock()
    {
        if (PlayerPrefs.GetInt("Vehicle_" + Counter) == 0)
        {
            vehicle_CenterLock.SetActive(true);
            buyBtn.SetActive(true);
            continueBtn.GetComponent<Button>().interactable = false;
        }
        else
        {
            vehicle_CenterLock.SetActive(false);
            buyBtn.SetActive(false);
            continueBtn.GetComponent<Button>().interactable = true;
        }
        // The price text is refreshed even for owned vehicles, where the buy button is hidden.
        vehicleBuy_txt.text = vehiclePriceList[Counter].ToString();
    }

    private void VideoResultComplete()
    {
        loadingPanel.SetActive(true);
        vehicleSelection_UI.SetActive(false);
        ap = SceneManager.LoadSceneAsync("GamePlay");
    }

    void IsVideoAdsAvailable()             //to check which video ad to show
    {
        // Heyzap is preferred, then the Unity Ads placement, and otherwise no source is recorded.
        if (HZIncentivizedAd.IsAvailable()) video_Via = AdsType.heyzap;
        else if (Advertisement.IsReady("rewardedVideoZone")) video_Via = AdsType.unityAds;
        else video_Via = AdsType.nul;
    }

    public void IncentivizedHeyApp()
    {
        // The listener is registered before Show so the completion state reaches it; only
        // "incentivized_result_complete" loads the scene.
        HZIncentivizedAd.SetDisplayListener((adState, adTag) =>
        {
            if (adState.Equals("incentivized_result_complete"))
            {
                VideoResultComplete();
            }
        });
        HZIncentivizedAd.Show();
        HZIncentivizedAd.Fetch();
    }
    public void showUnityAdRewarded()
    {
        Advertisement.Show("rewardedVideoZone", new ShowOptions
        {
            resultCallback = result =>
            {
                // Only a finished view loads the scene; skipped and failed results change nothing.
                if (result.ToString() == "Finished")
                {
                    VideoResultComplete();
                }
                if (result.ToString() == "Skipped")
                {
                }
                if (result.ToString() == "Failed")
                {
                }
            }
        });
    }

}
