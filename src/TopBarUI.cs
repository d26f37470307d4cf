using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Top-bar buttons for the menu. On Start it shows the cash balance from Constants. Its handlers
/// open the store and more-games panels, spawn the free-cash and popUp prefabs, open the app's
/// store page for rating, and pass purchase ids to IntegrationManager. The click sound plays
/// whenever a sound controller exists, whatever the sound setting.
/// </summary>
public class TopBarUI : MonoBehaviour
{
    public GameObject storeUI;
    public GameObject backBtn;

    public GameObject totalCash_txt;
    public GameObject popUp;

    public GameObject MoreGamesPanel;
    public GameObject freeCashUI;
    public GameObject popUpParent;

    private UIHandler uiHandler;
    // Use this for initialization
    void Start()
    {
        // The balance is written only here, so code that changes cash must call TotalCashUI again
        // to refresh the label.
        TotalCashUI();

        uiHandler = FindObjectOfType<UIHandler>();
    }

    public void StoreBtnPressed()
    {
        if (Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.ButtonClick();
        }
        storeUI.SetActive(true);
        backBtn.SetActive(true);
    }

    public void FreeCashPressed()
    {
        // Each press creates another instance. SetParent with worldPositionStays false keeps the
        // prefab's local layout under popUpParent.
        GameObject obj = Instantiate(freeCashUI);
        obj.transform.SetParent(popUpParent.transform, false);
        print("Free Cash CLicked");
    }

    public void TotalCashUI()
    {
        totalCash_txt.GetComponent<Text>().text = Constants.GetTotalCash().ToString();
    }

    public void MoreGames()
    {
        if (Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.ButtonClick();
        }
        MoreGamesPanel.SetActive(true);
    }

    public void RateUs()
    {
        if (Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.ButtonClick();
        }
        // The store page address is built from Application.bundleIdentifier, so it always points
        // at the running app.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
    }

    public void ExitMoreGamePanel()
    {
       
        if (Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.ButtonClick();
        }
        MoreGamesPanel.SetActive(false);

        // Needs uiHandler, which Start finds, so a UIHandler must exist in the scene.
        uiHandler.backMoreGame.SetActive(false);
        IntegrationManager.Instance.SpecialAdsCalling();

    }


    public void WatchVideo()
    {
        if (Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.ButtonClick();
        }
        // This instance gets no parent, unlike the free-cash popup, so it appears at the scene
        // root.
        Instantiate(popUp);
    }

    public void PurchaseNonConsumable(string InAppID)
    {
        IntegrationManager.Instance.Purchase_NonConsumable(InAppID);
    }
}
