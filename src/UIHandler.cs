using UnityEngine;

/// <summary>
/// Holds scene references to menu panels and back buttons so other scripts can switch them.
/// MainMenuUiController hides mainMenuPanel and TopBarUI hides backMoreGame through it; both find
/// it with FindObjectOfType.
/// </summary>
public class UIHandler : MonoBehaviour
{
    public GameObject mainMenuPanel;
    public GameObject missionSelectionPanel;

    public GameObject vehicleSelectionPanel;
    public GameObject[] vehiclePanelsObj;

    //Back Btn
    public GameObject backExitBtn;
    public GameObject backMissionSelectionBtn;
    public GameObject backSpin;
    public GameObject backVehicleScreenBtn;
    public GameObject backMissileScreenBtn;
    public GameObject backInapp;
    public GameObject backMoreGame;


}
