using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Store : MonoBehaviour {

    public TweenPosition tweenPos;
    public Text[] listItem;
    IntegrationManager instance;
	// Use this for initialization
	void Start () 
    {
        tweenPos.enabled = true;
        tweenPos.ResetToBeginning();
        tweenPos.PlayForward();

        DevConsoleInappValueAssign();

    }
	
	// Update is called once per frame
	void Update ()
     {

	}
  
    public void BackBtnClicked()
    {
        if (SceneManager.GetActiveScene().name == "MainMenu")
        {
            Destroy(this.gameObject);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
        
    }
    public void CurrencyPack(string val)
    {
        IntegrationManager.Instance.Purchase_Consumable(val);
    }

    #region Code to set inApp purchase dev console values
    void DevConsoleInappValueAssign()
    {
        #if UNITY_ANDROID
        foreach (GoogleProductTemplate product in AndroidInAppPurchaseManager.Client.Inventory.Products)
        {
         
            Debug.Log(product.Title);
            Debug.Log(product.OriginalJson);
            if(product.SKU== "cp_1")
            {
                listItem[0].text = product.LocalizedPrice;
            }
            else if (product.SKU == "cp_2")
            {
                listItem[1].text = product.LocalizedPrice;
            }
            else if (product.SKU == "cp_3")
            {
                listItem[2].text = product.LocalizedPrice;
            }
         
        }
        #endif

    }
    #endregion
}
