/*
 * Applies a chosen steering scheme to carControllerObj, turns that controller on, and then
 * destroys this chooser. The buttons and tilt choices are saved under "WhichCarControlSelect" (0
 * for buttons, 1 for tilt), which UIManager reads later; the steering-wheel choice is not saved.
 */
using UnityEngine;

public class CarControlSettings : MonoBehaviour {

    public RCCCarControllerV2 carControllerObj;

    UIManager uiManager;

	void Start () {
        uiManager = FindObjectOfType<UIManager>();
	}
	
    public void ButtonsControl()
    {
        SetValues(false, false);
        PlayerPrefs.SetInt("WhichCarControlSelect", 0);
        
    }
    public void SteeringControl()
    {
        SetValues(false, true);
    }

    public void TiltControl()
    {
        SetValues(true, false);
        PlayerPrefs.SetInt("WhichCarControlSelect", 1);

    }
    /// <summary>
    /// The flags are set before the controller is enabled, and the chooser destroys itself, so each
    /// scene gets exactly one choice.
    /// </summary>
    void SetValues(bool tilt, bool steering)
    {
        carControllerObj.useAccelerometerForSteer = tilt;
        carControllerObj.steeringWheelControl = steering;
        carControllerObj.enabled = true;
        Destroy(this.gameObject);
    }
}
