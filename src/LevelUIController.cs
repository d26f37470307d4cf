using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

/// <summary>
/// Level-select screen for the selected mission. Start reads the unlocked count from
/// GameController, then shows a lock overlay and disables the parent Button for every stage past
/// that count. Play hides the ad banner, shows the loading panel and loads PlayScene after a short
/// click delay. Back and the Escape key both return to MissionSelection.
/// </summary>
public class LevelUIController : MonoBehaviour
{
    /// <summary>
    /// Each entry is a lock overlay whose parent object must carry a Button, because
    /// InstantiateStages looks the Button up through transform.parent.
    /// </summary>
    public GameObject[] stagesArray;
    private int unlockedLevels = 1;
    public GameObject loadingPanel;
    public GameObject StoreUI;


    // Use this for initialization
    void Start()
    {
        // The stored count is read once, so progress unlocked while this screen is open is not
        // shown until it reloads.
        unlockedLevels = Singleton<GameController>.Instance.GetUnlockLevels();
        StartCoroutine(InstantiateStages());

        print("uk : Level Selection");

    }

    // Update is called once per frame
    void Update()
    {
        // On Android, Unity reports the hardware back button as KeyCode.Escape, so this handles
        // the back button too.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("MissionSelection");
            Resources.UnloadUnusedAssets();
        }
    }

    /// <summary>
    /// Marks levels below unlockedLevels, the saved progress, as playable and shows the lock
    /// overlay on the rest.
    /// </summary>
    IEnumerator InstantiateStages()
    {
        Debug.Log("unlocked stages " + unlockedLevels);

        for (int i = 0; i < stagesArray.Length; i++)
        {
            // The index is zero-based. With unlockedLevels 3, entries 0 to 2 (levels 1 to 3) are
            // open and entry 3 onward is locked.
            if (i < unlockedLevels)
            {

                stagesArray[i].SetActive(false);
                stagesArray[i].transform.parent.GetComponent<Button>().interactable = true;
            }
            else
            {
                stagesArray[i].SetActive(true);
                stagesArray[i].transform.parent.GetComponent<Button>().interactable = false;
            }

        }
        yield return new WaitForSeconds(0.2f);

    }

    public void Play()
    {
        GameObject admob = GameObject.FindGameObjectWithTag("Admob");
        if (admob != null)
        {
            admob.SendMessage("HideBanner");
        }

        // The loading panel appears in the same frame, while the scene load waits for the 0.08
        // second delay inside the coroutine.
        StartCoroutine(waitforSound(2));
        loadingPanel.SetActive(true);
    }

    #region BUTTONS METHODS
    /// <summary>
    /// Id 1 loads MissionSelection, 2 loads PlayScene and 3 loads MainMenu; any other id only plays
    /// the click. WaitForSeconds runs on scaled time, so this needs Time.timeScale to be above 0.
    /// </summary>
    IEnumerator waitforSound(int id)
    {
        //sfx

        if (Constants.isSoundOn() && Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.ButtonClick();
        }
        yield return new WaitForSeconds(0.08f);


        switch (id)
        {
            case 1:
                Application.LoadLevel("MissionSelection");
                // UnloadUnusedAssets is called after the load is requested, so assets the old
                // scene no longer uses can be freed.
                Resources.UnloadUnusedAssets();
                break;

            case 2:
                Application.LoadLevel("PlayScene");
                Resources.UnloadUnusedAssets();
                break;
            case 3:
                Application.LoadLevel("MainMenu");
                Resources.UnloadUnusedAssets();
                break;
        }


    }


    public void BackClicked()
    {
       
        StartCoroutine(waitforSound(1));
    }
    #endregion

}
