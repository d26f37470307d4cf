/*
 * Runs a second vehicle selection screen indexed by ArrowCounter, in which the PlayerPrefs flag
 * "VehicleBuy_i" is inverted: 0 means owned, so the race button shows, and 1 means locked, so the
 * buy button and lock image show. Arrow presses cycle through vehicleList, refresh stats and
 * price, and write the index to GameController.Instance.SelectedVehicle. Buying opens a PopUp
 * instance under parent, either a confirmation tagged "Vehicle_" plus the index or a
 * not-enough-cash prompt. Back and play run a coroutine that plays the click sound, fades through
 * the Fading component on the sound controller, and then switches UIHandler panels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VehicleSelection_ : MonoBehaviour {
    private UIHandler uiHandler;

    public GameObject parent, BuyBtn, price_txt, raceBtn, lockImg, popUp;       //vehicleScreen
    public int[] vehiclePrice_val;
    public GameObject[] vehicleStatsList;

    public GameObject[] vehicleList;
    public Text totalcoin_txt;

    [HideInInspector]
    public int ArrowCounter;
    // Use this for initialization
    void Start () {
        // Start shows vehicle 0's buy state and stats but does not call VehiclePriceUI, so the
        // price text and SelectedVehicle are first set by an arrow press.
        ArrowCounter = 0;       
        InitVehicle();
        VehicleUI();
        TotalCoinsUI();
        VehicleStats();        
    }

    void OnEnable ()
    {
        // Found here rather than in Start because OnEnable runs first, and OnDisable reuses this
        // reference to hide the same panels.
        uiHandler = FindObjectOfType<UIHandler>();
        for (int i = 0; i < uiHandler.vehiclePanelsObj.Length; i++)
        {
            uiHandler.vehiclePanelsObj[i].SetActive (true);
        }
        IntegrationManager.Instance.UpdateAnalytics ("Vehicle Selection Screen");
    }


    void OnDisable ()
    {
        for (int i = 0; i < uiHandler.vehiclePanelsObj.Length; i++)
        {
            uiHandler.vehiclePanelsObj[i].SetActive(false);
        }
    }


    public void TotalCoinsUI()
    {
        totalcoin_txt.GetComponent<Text>().text = Constants.GetTotalCash().ToString ();
    }


    void InitVehicle()
    {
        // Defaults are written only when none of the five keys exist: vehicle 0 owned and 1 to 4
        // locked. The five keys are fixed and do not follow vehicleList's length.
        if (!PlayerPrefs.HasKey ("VehicleBuy_0") && !PlayerPrefs.HasKey ("VehicleBuy_1") && !PlayerPrefs.HasKey ("VehicleBuy_2")
            && !PlayerPrefs.HasKey ("VehicleBuy_3") && !PlayerPrefs.HasKey ("VehicleBuy_4"))
        {
            PlayerPrefs.SetInt ("VehicleBuy_0", 0);  
            PlayerPrefs.SetInt ("VehicleBuy_1", 1);  
            PlayerPrefs.SetInt ("VehicleBuy_2", 1);  
            PlayerPrefs.SetInt ("VehicleBuy_3", 1);
            PlayerPrefs.SetInt ("VehicleBuy_4", 1);           
  
        }
    }

    public void LeftArrowPressed()
    {
        if (GameController.Instance.soundController != null)
            GameController.Instance.soundController.ButtonClick();

        // Wraps from the first vehicle to the last: with 5 vehicles, 0 becomes 5 and then 4 after
        // the decrement.
        if (ArrowCounter == 0)
        {
            ArrowCounter = vehicleList.Length;
        }

        for (int i = 0; i < vehicleList.Length; i++)
            vehicleList[i].SetActive(false);

        ArrowCounter--;
        vehicleList[ArrowCounter].SetActive(true);
        VehicleStats();
        VehiclePriceUI();
    }

    public void RightArrowPressed()
    {
        if (GameController.Instance.soundController != null)
            GameController.Instance.soundController.ButtonClick();

        // Wraps from the last vehicle to the first: with 5 vehicles, 4 becomes -1 and then 0 after
        // the increment.
        if (ArrowCounter == vehicleList.Length - 1)
        {
            ArrowCounter = -1;
        }

        for (int i = 0; i < vehicleList.Length; i++)
            vehicleList[i].SetActive(false);

        ArrowCounter++;
        vehicleList[ArrowCounter].SetActive(true);
        VehicleStats();
        VehiclePriceUI();
    }


    //Vehicle UI
    public void VehicleUI()
    {       
        // GetInt returns 0 for a missing key, which this screen treats as owned.
        if(PlayerPrefs.GetInt("VehicleBuy_" + ArrowCounter) == 0)
        {
            BuyBtn.SetActive(false);
            raceBtn.SetActive(true);
            lockImg.SetActive(false);
        }
        else
        {
            BuyBtn.SetActive(true);
            lockImg.SetActive(true);
            raceBtn.SetActive(false);
        }
    }

    public void VehicleStats()
    {
        for(int i = 0; i < vehicleStatsList.Length; i++)
        {
            vehicleStatsList[i].SetActive(false);
        }
        vehicleStatsList[ArrowCounter].SetActive (true);
    }

    public void VehiclePriceUI()
    {
        price_txt.GetComponent<Text>().text = vehiclePrice_val[ArrowCounter].ToString();
        print("vehicle Price " + vehiclePrice_val[ArrowCounter]);
        VehicleUI();
        VehicleStats();
        // Each arrow press ends here, so the GameController selection follows the shown vehicle.
        GameController.Instance.SelectedVehicle = ArrowCounter;
        print("SelectedVehicle " + GameController.Instance.SelectedVehicle);
    }

    public void VehiclePurchasedPressed()
    {
       
        // Unlike the arrow handlers, the click sound here also depends on the sound setting.
        if (Constants.isSoundOn())
        {
            if (GameController.Instance.soundController != null)
                GameController.Instance.soundController.ButtonClick();
        }       

        // Only locked vehicles react; pressing buy on an owned one does nothing.
        if (PlayerPrefs.GetInt("VehicleBuy_" + ArrowCounter) == 1)
        {
            // Equal cash is enough: a price of 5000 against 5000 cash opens the confirmation.
            if (vehiclePrice_val[ArrowCounter] <= Constants.GetTotalCash())
            {
                GameObject c = Instantiate (popUp);
                c.GetComponent<PopUp>().setPopUp("CONFIRMATION", "Are You Sure?", "yes", "Vehicle_" + ArrowCounter);
                // Passing false keeps the popup's local layout rather than its world position when
                // reparented.
                c.transform.SetParent(parent.transform, false);
            }
            else
            {
                GameObject c = Instantiate (popUp);
                c.GetComponent<PopUp>().setPopUp("NOT ENOUGH CASH", "Go to store to buy cash.", "Store", "StoreButton");
                c.transform.SetParent(parent.transform, false);
            }
        }

    }

    //Listeners
    public void BackBtnPressed()
    {
        StartCoroutine(waitforSound(1));
    }

    public void PlayBtnPressed()
    {
        StartCoroutine(waitforSound(2));
    }

    IEnumerator waitforSound(int id)
    {
        if (Constants.isSoundOn())
        {
            if (GameController.Instance.soundController != null)
                GameController.Instance.soundController.ButtonClick();
        }
        // The short pause lets the click start before the fade begins.
        yield return new WaitForSeconds(0.05f);
        switch (id)
        {
            case 1:
            {
                // Fading is enabled only for the transition: alpha is reset to 0, BeginFade(1)
                // returns the duration to wait, and the component is then disabled.
                GameController.Instance.soundController.GetComponent<Fading>().enabled = true;
                GameController.Instance.soundController.GetComponent<Fading>().alpha = 0;
                float fadeTime = GameController.Instance.soundController.GetComponent<Fading>().BeginFade(1);
                yield return new WaitForSeconds(fadeTime);
                GameController.Instance.soundController.GetComponent<Fading>().enabled = false;
                uiHandler.vehicleSelectionPanel.SetActive(false);
                uiHandler.missionSelectionPanel.SetActive(true);
                uiHandler.backVehicleScreenBtn.SetActive(false);
                uiHandler.backMissionSelectionBtn.SetActive(true);
                // Frees assets no longer referenced after the panel switch.
                Resources.UnloadUnusedAssets();
                break;
            }

            // Play hides the vehicle panel and shows backMissileScreenBtn; other id values do
            // nothing after the pause.
            case 2:
            {
                GameController.Instance.soundController.GetComponent<Fading>().enabled = true;
                GameController.Instance.soundController.GetComponent<Fading>().alpha = 0;
                float fadeTime = GameController.Instance.soundController.GetComponent<Fading>().BeginFade(1);
                yield return new WaitForSeconds(fadeTime);
                GameController.Instance.soundController.GetComponent<Fading>().enabled = false;

                uiHandler.vehicleSelectionPanel.SetActive(false);
                uiHandler.backVehicleScreenBtn.SetActive(false);
                uiHandler.backMissileScreenBtn.SetActive(true);
                Resources.UnloadUnusedAssets();
                break;
            }
        }
    }


}
