using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A message box. Its button acts on the tag it was given: "ok" closes it, "Vehicle_N" buys car N
/// of the second selection screen, "StoreButton" opens the store.
/// </summary>
public class PopUp : MonoBehaviour
{
    public Text title_txt, message_txt, button_txt;
    string popUpTag;

    public void setPopUp(string title, string message, string buttonText, string tag)
    {
        title_txt.text = title;
        message_txt.text = message;
        button_txt.text = buttonText;
        popUpTag = tag;
    }

    public void ButtonClicked()
    {
        if (popUpTag.StartsWith("Vehicle_"))
        {
            int index = int.Parse(popUpTag.Substring("Vehicle_".Length));
            VehicleSelection_ vehicleScreen = FindObjectOfType<VehicleSelection_>();
            PlayerPrefs.SetInt("VehicleBuy_" + index, 0);
            Constants.ConsumeTotalCash(vehicleScreen.vehiclePrice_val[index]);
            vehicleScreen.VehiclePriceUI();
            vehicleScreen.TotalCoinsUI();
        }
        else if (popUpTag == "StoreButton")
        {
            FindObjectOfType<TopBarUI>().StoreBtnPressed();
        }
        Destroy(gameObject);
    }
}
