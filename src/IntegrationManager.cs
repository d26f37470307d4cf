using UnityEngine;
using System.Collections;
using System;
using SA.Common.Pattern;
using UnityEngine.UI;
using Heyzap;
using UnityEngine.Advertisements;
using System.Collections.Generic;
using ChartboostSDK;

#if UNITY_IPHONE
using UnityEngine.SocialPlatforms.GameCenter;
#endif

public class IntegrationManager : MonoBehaviour {

	[Header("	***Google Ads Settings***")]
	public myPlatform[] Settings;

	public bool NeedPopup=false;
	public GameObject CanvasObj;
	public GameObject PopUpObj;

	[Serializable]
	public class myPlatform{
		public typeOfPlatform PlatformType;
		public enum typeOfPlatform{Google,Windows,IOS};
		[HideInInspector] public string Name = "Google Mobile Ads";
		[Space(10)] [Tooltip ("Please enter the Banner ads ID ~AldeVia")] public string AdmobBannerID = string.Empty;
		[Tooltip ("Please enter the Admob interstitial ads ID ~AldeVia")][Space(10)] public string AdmobInterstetialID = string.Empty;
		[Space(10)] [Tooltip ("Please enter the Admob rewarded video ads ID ~AldeVia")]public string AdmobRewardedVideoID = string.Empty;


		public string getBannerID(){
			return AdmobBannerID;
		}

		public string getInterstitialID(){
			return AdmobInterstetialID;
		}

		public string getRewardedID(){
			return AdmobRewardedVideoID;
		}
	}


	public bool hasUnityAds, hasGoogleMobileAds, hasHeyzappAds,hasChartboostAds, hasLocalNotification, hasAnalytics, hasInappPurchases;

	protected static IntegrationManager _instance = null;
	private static bool ObjCreated = false;
	public static IntegrationManager Instance{
		get{
			if( _instance == null )
			{
				_instance = UnityEngine.Object.FindObjectOfType(typeof(IntegrationManager)) as IntegrationManager;
			}
			return _instance;
		}
	}
	void Awake(){
		
		if (!ObjCreated) {
			DontDestroyOnLoad (gameObject);
			ObjCreated = true;
		}
        else {
			Destroy (gameObject);
		}
    }

	void Start(){

		if (hasAnalytics) {
			StartGoogleAnalytics ();
		}

		if (hasGoogleMobileAds) {
			StartAdmob ();
		}

		if (hasUnityAds) {
			StartUnityAds ();
		}

		if(hasHeyzappAds){
			StartHeyzApp ();
		}
		if (hasLocalNotification) {
			LoadLaunchNotification ();
		}
		if (hasInappPurchases) {
			UM_InAppPurchaseManager.Client.Connect ();
			UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
			UM_InAppPurchaseManager.Client.OnServiceConnected += OnConnectFinished;
		}

		if (hasChartboostAds) {
			StartChartboost ();		
		}

		if (hasServices) {
			if (Singleton<UM_GameServiceManager>.Instance.ConnectionSate != UM_ConnectionState.CONNECTED) {
				Singleton<UM_GameServiceManager>.Instance.Connect ();
			}
		}
	}
	#region AdmobAds

	public void StartAdmob(){
		for (int p = 0; p < Settings.Length; p++) {
			if (Settings [p].PlatformType == myPlatform.typeOfPlatform.Google) {
				GoogleMobileAdSettings.Instance.Android_BannersUnitId = Settings [p].getBannerID ();
				GoogleMobileAdSettings.Instance.Android_InterstisialsUnitId = Settings [p].getInterstitialID ();
				GoogleMobileAdSettings.Instance.Android_RewardedVideoAdUnitId=Settings [p].getRewardedID ();
			} else if (Settings [p].PlatformType == myPlatform.typeOfPlatform.IOS) {
				GoogleMobileAdSettings.Instance.IOS_BannersUnitId= Settings [p].getBannerID ();
				GoogleMobileAdSettings.Instance.IOS_InterstisialsUnitId = Settings [p].getInterstitialID ();
				GoogleMobileAdSettings.Instance.IOS_RewardedVideoAdUnitId = Settings [p].getRewardedID ();
			} else if (Settings [p].PlatformType == myPlatform.typeOfPlatform.Windows){
				GoogleMobileAdSettings.Instance.WP8_BannersUnitId= Settings [p].getBannerID ();
				GoogleMobileAdSettings.Instance.WP8_InterstisialsUnitId = Settings [p].getInterstitialID ();
				GoogleMobileAdSettings.Instance.WP8_RewardedVideoAdUnitId = Settings [p].getRewardedID ();
			}
		}
		UM_AdManager.ResetActions ();
		UM_AdManager.Init ();
		UM_AdManager.StartInterstitialAd ();
		UM_AdManager.LoadInterstitialAd ();
		banner=UM_AdManager.CreateAdBanner (TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);
	}

	private int banner;
	public Text BannerValuestatus;
	public void ShowBanner(){
		if (PlayerPrefs.GetInt ("Remove_Ads") == 1) {
			return;
		}
		UM_AdManager.ShowBanner (banner);
	}

	public void HideBanner(){
		UM_AdManager.HideBanner (banner);
	}
	public void ShowAdmobInterstetials(){
		if (PlayerPrefs.GetInt ("Remove_Ads") == 1) {
			return;
		}

        UM_AdManager.ShowInterstitialAd();
        UM_AdManager.LoadInterstitialAd ();
	}

	public void ShowAdmobRewardedVideo(){
        //Nothing Here From Admob
    }
	#endregion
	#region UnityAds
	[Tooltip ("Please enter the Unity ID according to your plateform ~AldeVia")]
	//Unity Ads
	public string UnityAds_AndroidID = string.Empty;
	public string UnityAds_iOSID = string.Empty, UnityAds_zoneID = string.Empty;
	[Header("	***Unity Ads Settings***")]
	[Space(10)]
	public bool UnityTestAds = false;

	public void StartUnityAds()
	{
		if (string.IsNullOrEmpty (UnityAds_AndroidID)) {
			Debug.LogError ("Failed to initialize Unity Ads. Game ID is null or empty.");
			return;
		}

		if (!Advertisement.isSupported) {
			Debug.LogWarning ("Unable to initialize Unity Ads. Platform not supported.");
			return;
		}

		if (Advertisement.isInitialized) {
			Debug.Log ("Unity Ads is already initialized.");
			return;
		}

		Debug.Log (String.Format ("Initialize Unity Ads using Game ID {0} with Test Mode {1}.", UnityAds_AndroidID, UnityTestAds ? "enabled" : "disabled"));
		if (UnityTestAds) {
			Advertisement.Initialize (UnityAds_AndroidID, UnityTestAds);
		} else {
			Advertisement.Initialize (UnityAds_AndroidID);
		}
	}
	//Its for Skippable Ads 
	public bool hasUnityAds_SkippableVideo(){
		return Advertisement.IsReady ();
	}
	// Its for Rewarded Videos
	public bool hasUnityAds_RewardedVideo(){
		return Advertisement.IsReady (UnityAds_zoneID);
	}
	// Its for Rewarded Videos
	public bool hasChartBoost_RewardedVideo(){
		return Chartboost.hasRewardedVideo (CBLocation.Default);
	}
	public void ShowUnity_SkipableVideo(){
		if (Advertisement.IsReady () && hasUnityAds) {
			Advertisement.Show ();
		}
	}
	private string _reward = "";
	private int _value = 0;
	public void ShowUnityAds_RewardedVideo(string typeOfReward, int valueOfReward){
		if (PlayerPrefs.GetInt ("Remove_Ads") == 1) {
			return;
		}

		if (Advertisement.IsReady (UnityAds_zoneID)) {
			_value = valueOfReward;
			_reward = typeOfReward;
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show (UnityAds_zoneID, options);
		}
	}

    public void ShowUnityAds_RewardedVideo() {
        if (PlayerPrefs.GetInt("Remove_Ads") == 1) {
            return;
        }


        if (Advertisement.IsReady(UnityAds_zoneID))
        {
            _reward = "";
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show(UnityAds_zoneID, options);
        }
    }

    private void HandleShowResult (ShowResult result)
	{
		switch (result) {
		case ShowResult.Finished:
			Debug.Log ("Video completed. User rewarded credits.");
			if (_reward.Equals ("Continue")) {
				ContinueGame (true);
			}
			if (_reward == "Cash") {
				Constants.SetTotalCash (_value);
				FindObjectOfType<TopBarUI> ().TotalCashUI ();
			}
			if (NeedPopup) {
				GameObject m_Popup = Instantiate (PopUpObj);
				m_Popup.name = "MyPopup";
				m_Popup.transform.SetParent (CanvasObj.transform, false);
				m_Popup.GetComponent <PopUp> ().setPopUp ("Get your reward", "You have completed the video, collect your reward of (Unity)", "Collect", "ok");
			}
			break;
		case ShowResult.Skipped:
			Debug.LogWarning ("Video was skipped.");
			if (_reward.Equals ("Continue")) {
				ContinueGame (false);
			}
			if (NeedPopup) {
				GameObject m_Popup = Instantiate (PopUpObj);
				m_Popup.name = "MyPopup";
				m_Popup.transform.SetParent (CanvasObj.transform, false);
				m_Popup.GetComponent <PopUp> ().setPopUp ("Video Skipped", "You have skipped the video, try again (Unity) ", "OK", "ok");
			}
			break;
		case ShowResult.Failed:
			Debug.LogError ("Video failed to show.");
			if (_reward.Equals ("Continue")) {
				ContinueGame (false);
			}
			if (NeedPopup) {
				GameObject m_Popup = Instantiate (PopUpObj);
				m_Popup.name = "MyPopup";
				m_Popup.transform.SetParent (CanvasObj.transform, false);
				m_Popup.GetComponent <PopUp> ().setPopUp ("Video Failed", "Check you internet connection (Unity)", "OK", "ok");
			}
			break;
		}
	}
	#endregion

	#region Heyzap Ads
	public Text HeyzappTxt;
	[Header("	***Heyzapp Ads Settings***")]
	[Space(10)][TextArea] public string HeyzappID=string.Empty;
		
	public void StartHeyzApp(){
		if (HeyzappID != string.Empty) {
			HeyzapAds.Start (HeyzappID, HeyzapAds.FLAG_NO_OPTIONS);
			HeyzappFetch();

			if (HeyzappTxt != null) {
				HeyzappTxt.text = "Heyzap Available Status = " + HZInterstitialAd.IsAvailable ();
			}
		}

	}

	public void HeyzappFetch(){		
		HZInterstitialAd.Fetch ();
		HZIncentivizedAd.Fetch ();
	}

	// Its for Rewarded Videos
	public bool hasHeyzappAds_RewardedVideo(){
		return HZIncentivizedAd.IsAvailable ();
	}

    public void ShowHeyzApp_SkipableVideo_Or_Interstitial(){
		if (PlayerPrefs.GetInt ("Remove_Ads") == 1) {
			return;
		}

        if (HZInterstitialAd.IsAvailable ()) {
			HZInterstitialAd.Show ();
		} else {
			HZInterstitialAd.Fetch ();
			Advertisement.Show ();
		}
			
		if (HeyzappTxt != null) {
			HeyzappTxt.text = "btn Heyzap Available Status = " + HZInterstitialAd.IsAvailable ();
		}

	}
		
	public void ShowHeyzApp_RewardsVideo(string typeOfReward, int valueOfReward){
		if (PlayerPrefs.GetInt ("Remove_Ads") == 1) {
			return;
		}


		if (HZIncentivizedAd.IsAvailable()) {
			HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag) {
				if (adState.Equals ("incentivized_result_complete")) {
					if (typeOfReward.Equals ("Cash")) {
						Constants.SetTotalCash (valueOfReward);
						FindObjectOfType<TopBarUI> ().TotalCashUI ();
					} else if (typeOfReward.Equals ("Gold")) {
					} else if (typeOfReward.Equals ("Coin")) {
					} else if (typeOfReward.Equals ("Continue")) {
						ContinueGame (true);
					}
				}
				if (adState.Equals ("incentivized_result_incomplete")) {
					if (typeOfReward.Equals ("Continue")) {
						ContinueGame (false);
					}
				}
			};
			HZIncentivizedAd.SetDisplayListener (listener);
			HZIncentivizedAd.Show ();
		} else {
			ShowUnityAds_RewardedVideo (typeOfReward, valueOfReward);
			print ("Show unity Rewarded Video Instead of heyzap");
		}
		HZIncentivizedAd.Fetch ();

	}

    public void ShowHeyzApp_RewardsVideo() {
        if (PlayerPrefs.GetInt("Remove_Ads") == 1) {
            return;
        }

        if (HZIncentivizedAd.IsAvailable()) {
            HZIncentivizedAd.AdDisplayListener listener = delegate (string adState, string adTag) {
                if (adState.Equals("incentivized_result_complete")) {

                    if (NeedPopup) {
                        GameObject m_Popup = Instantiate(PopUpObj);
                        m_Popup.name = "MyPopup";
                        m_Popup.transform.SetParent(CanvasObj.transform, false);
                        m_Popup.GetComponent<PopUp>().setPopUp("Get your reward", "You have completed the video, collect your reward of (Heyzap)", "Collect", "ok");
                    }
                }
                if (adState.Equals("incentivized_result_incomplete")) {
                    if (NeedPopup) {
                        GameObject m_Popup = Instantiate(PopUpObj);
                        m_Popup.name = "MyPopup";
                        m_Popup.transform.SetParent(CanvasObj.transform, false);
                        m_Popup.GetComponent<PopUp>().setPopUp("Video incompleted", "Check you internet connection (heyzapp)", "OK", "ok");
                    }
                }
                
            };
            HZIncentivizedAd.SetDisplayListener(listener);
            HZIncentivizedAd.Show();
        } else {
            if (NeedPopup) {
                GameObject m_Popup = Instantiate(PopUpObj);
                m_Popup.name = "MyPopup";
                m_Popup.transform.SetParent(CanvasObj.transform, false);
                m_Popup.GetComponent<PopUp>().setPopUp("Video Unavailable", "Check you internet connection (heyzapp)", "OK", "ok");
            }
            ShowUnityAds_RewardedVideo();
            print("Show unity Rewarded Video Instead of heyzap");
        }
        HZIncentivizedAd.Fetch();

    }

    #endregion

    #region Continue Game
    public void ContinueGame(bool isPlay){
		ContinuePanel m_ContinuePanel = FindObjectOfType<ContinuePanel> ();
		if (m_ContinuePanel) {
			m_ContinuePanel.canPlayMore (isPlay);
		}
	}

    #endregion

    public void SpecialAdsCalling() {
        if (PlayerPrefs.GetInt("Remove_Ads") == 1) {
            return;
        }

        if (HZInterstitialAd.IsAvailable() && hasHeyzappAds)
        {
            HZInterstitialAd.Show();
        }
        else if (Chartboost.hasInterstitial(CBLocation.Default) && hasChartboostAds)
        {
            Chartboost.cacheInterstitial(CBLocation.Default);
            Chartboost.showInterstitial(CBLocation.Default);
        }
        else if (Advertisement.IsReady() && hasUnityAds)
        {
            Advertisement.Show();
        }
    }

	#region GoogleAnalytics
	[Header("	***Google Analytics Settings***")]
	[Space(10)][Tooltip ("Please enter the Google Analytics Tracking ID ~AldeVia")]
	public string AnalyticsID = string.Empty;
	public void StartGoogleAnalytics(){
		SA.Analytics.Google.Manager.SetTrackingId (AnalyticsID);
		SA.Analytics.Google.Manager.StartTracking ();
	}

	// To make page hit, you can use screen name

	public void UpdateAnalytics(string ScreenName ){
		SA.Analytics.Google.Manager.Client.SendScreenHit(ScreenName);
	}

	// to make event hit
	public void UpdateAnalytics(string Cat, string Act, string Label, int value = 1) {
		SA.Analytics.Google.Manager.Client.SendEventHit(Cat, Act, Label, value);
	}
	#endregion

	#region Plateform related stuffs
	public VehicleSelection vselection;

	[Header("	***In-App Purchases Settings***")]
	[Space(10)]
	private int inapp;

	void OnConnectFinished(UM_BillingConnectionResult result) {
		if (result.isSuccess) {
			if (NeedPopup) {
				GameObject m_Popup = Instantiate (PopUpObj);
				m_Popup.name = "MyPopup";
				m_Popup.transform.SetParent (CanvasObj.transform, false);
				m_Popup.GetComponent <PopUp> ().setPopUp ("Billing Initiated Success", "Successful to purchased (inapp)", "OK", "ok");
			}
		} else {
			if (NeedPopup) {
				GameObject m_Popup = Instantiate (PopUpObj);
				m_Popup.name = "MyPopup";
				m_Popup.transform.SetParent (CanvasObj.transform, false);
				m_Popup.GetComponent <PopUp> ().setPopUp ("Billing Initiated Failed", "Failed to purchased (inapp)", "OK", "ok");
			}
		}
	}

	private void OnPurchaseFlowFinishedAction(UM_PurchaseResult result) {
		UM_InAppPurchaseManager.Client.OnPurchaseFinished -= OnPurchaseFlowFinishedAction;
		if (result.isSuccess) {
			if (NeedPopup) {

				GameObject m_Popup = Instantiate (PopUpObj);
				m_Popup.name = "MyPopup";
				m_Popup.transform.SetParent (CanvasObj.transform, false);
                if (result.product.id == "remove_ads") {
					PlayerPrefs.SetInt ("Remove_Ads", 1);
				} else if (result.product.id == "cp_1") {
					Constants.SetTotalCash (10000);
				} else if (result.product.id == "cp_2") {
					Constants.SetTotalCash (25000);
				} else if (result.product.id == "cp_3") {
					Constants.SetTotalCash (100000);
				}  else if (result.product.id == "car1") {
					PlayerPrefs.SetInt ("Vehicle_" + vselection.Counter, 1);
					vselection.CenterLock();
					vselection.VehicleLowerLocksEnable ();
				}else if (result.product.id == "car2") {
					PlayerPrefs.SetInt ("Vehicle_" + vselection.Counter, 1);
					vselection.CenterLock();
					vselection.VehicleLowerLocksEnable ();
				} else if (result.product.id == "car3") {
					PlayerPrefs.SetInt ("Vehicle_" + vselection.Counter, 1);
					vselection.CenterLock();
					vselection.VehicleLowerLocksEnable ();
				}
				string item = "Successful purchased: ";
				m_Popup.GetComponent <PopUp> ().setPopUp ("Purchase success", item, "OK", "ok");
			}
		} else {
			if (NeedPopup) {
				GameObject m_Popup = Instantiate (PopUpObj);
				m_Popup.name = "MyPopup";
				m_Popup.transform.SetParent (CanvasObj.transform, false);
				string item = "Successful purchased: " + result.product.id + " =>Failed (Inapp)";
				m_Popup.GetComponent <PopUp> ().setPopUp ("Purchase Failed", item, "OK", "ok");
			}
		}
	}

    public void TestPurchase() {
        if (UM_InAppPurchaseManager.Client.IsConnected) {

            UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
            AndroidInAppPurchaseManager.Instance.Purchase("android.test.Purchased");

        }
        else {
   
            if (NeedPopup) {
                GameObject m_Popup = Instantiate(PopUpObj);
                m_Popup.name = "MyPopup";
                m_Popup.transform.SetParent(CanvasObj.transform, false);
                string item = "Inapp manager not initiated (Inapp)";
                m_Popup.GetComponent<PopUp>().setPopUp("Error", item, "OK", "ok");
            }
        }
    }

    public void Purchase_NonConsumable(string InAppID) {
        if (UM_InAppPurchaseManager.Client.IsConnected) {

            if (UM_InAppPurchaseManager.Client.IsProductPurchased(InAppID))
            {
                if (NeedPopup) {
                    GameObject m_Popup = Instantiate(PopUpObj);
                    m_Popup.name = "MyPopup";
                    m_Popup.transform.SetParent(CanvasObj.transform, false);
                    string item = "You have purchased this product: ";
                    m_Popup.GetComponent<PopUp>().setPopUp("Already purchased", item, "OK", "ok");
                }
            }
            else
            {
                UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
                UM_InAppPurchaseManager.Client.Purchase(InAppID);
            }
        }
        else {
            if (NeedPopup) {
                GameObject m_Popup = Instantiate(PopUpObj);
                m_Popup.name = "MyPopup";
                m_Popup.transform.SetParent(CanvasObj.transform, false);
                string item = "Inapp manager not initiated (Inapp)";
                m_Popup.GetComponent<PopUp>().setPopUp("Error", item, "OK", "ok");
            }
        }
    }

    public void Purchase_Consumable(string InAppID) {
        if (UM_InAppPurchaseManager.Client.IsConnected) {

            UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
            UM_InAppPurchaseManager.Client.Purchase(InAppID);
        }
        else {
            if (NeedPopup) {
                GameObject m_Popup = Instantiate(PopUpObj);
                m_Popup.name = "MyPopup";
                m_Popup.transform.SetParent(CanvasObj.transform, false);
                string item = "Inapp manager not initiated (Inapp)";
                m_Popup.GetComponent<PopUp>().setPopUp("Error", item, "OK", "ok");
            }
        }
    }

    // For Getting Inapp Price
    public string getLocalizePrice(string ProductID) {
        return AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails(ProductID).LocalizedPrice;
    }

    [Serializable]
	public class InAppsManager {
		public Consumable[] Consumable;
		public NonConsumable[] NonConsumable;
	}

	[Serializable]
	public class Consumable{
		public string BundleID;
		public int Cash;
		public int Coins;
	}

	[Serializable]
	public class NonConsumable{
		public string BundleID;
		public string PlayerPrefs;
	}
	#endregion

	#region Plateform Related Stuffs
	[Header("	***Google Play Services***")]
	[Space(10)][Tooltip ("Is this game has serviice then check it ~AldeVia")]
	public bool hasServices = false;
	#endregion

	#region LocalNotfications

	[Header("	***Local Notifications Settings***")]
	[Space(10)][Tooltip ("Please create the notification that you want to be in your game.Also it has settings fo rewards after this notification ~AldeVia")]
	public NotificationManager[] notificationmanager;
	[Serializable]
	public class NotificationManager{
		public string Description;
		public int Seconds;
		public bool isRewarded;
		public rType TypeOfReward;
		public enum rType{Cash,Gold,Coins};
		public int ValueRewards;
	}

	public void LocalNotifications(){
		for (int k = 0; k < notificationmanager.Length; k++) {
			Singleton<UM_NotificationController>.Instance.ScheduleLocalNotification (Application.productName, notificationmanager [k].Description, notificationmanager [k].Seconds);
		}
	}


	private void LoadLaunchNotification() {
		Singleton<AndroidNotificationManager>.Instance.OnNotificationIdLoaded += OnNotificationIdLoaded;
		Singleton<AndroidNotificationManager>.Instance.LocadAppLaunchNotificationId();
	}

	void OnNotificationIdLoaded(int notificationid) {
		if (NeedPopup) {
			if (notificationid >= 1) {
				GameObject m_Popup = Instantiate (PopUpObj);
				m_Popup.name = "MyPopup";
				m_Popup.transform.SetParent (CanvasObj.transform, false);
				string item = "App was laucnhed with notification id: " + notificationid.ToString () + " (Local Notifications)";
				m_Popup.GetComponent <PopUp> ().setPopUp ("Notification ", item, "OK", "ok");
			}
		}
	}
		#endregion

	#region SocialSharing
		
	[Header("	***Social Sharing Settings***")][Space(10)]
	public bool CanShare=true;
	[TextArea] public string Description;
	public Texture2D ShareTexture;
	public typeOfSharing ShareType;
	public enum typeOfSharing{
		Native_Text,
		Native_ScreenShot,
		Facebook_Text,
		Facebook_ScreenShot,
		Facebook_Texture,
		WhatsApp,
		Twitter_text,
		Twitter_ScreenShot}

	public void Share(){

		if (CanShare) {
			if (ShareType == typeOfSharing.Facebook_Text) {
				UM_ShareUtility.FacebookShare (Description);
			} else if (ShareType == typeOfSharing.Facebook_ScreenShot) {
				StartCoroutine (PostFBScreenshot ());
			} else if (ShareType == typeOfSharing.Facebook_Texture) {
				UM_ShareUtility.FacebookShare (Description, ShareTexture);
			} else if (ShareType == typeOfSharing.Native_Text) {
				UM_ShareUtility.ShareMedia (Application.productName, Description);
			} else if (ShareType == typeOfSharing.Native_ScreenShot) {
				StartCoroutine (PostScreenshot ());
			} else if (ShareType == typeOfSharing.Twitter_text) {
				UM_ShareUtility.TwitterShare (Description);
			} else if (ShareType == typeOfSharing.Twitter_ScreenShot) {
				StartCoroutine (PostTwitterScreenshot ());
			} else if (ShareType == typeOfSharing.WhatsApp) {
				UM_ShareUtility.WhatsappShare (Description, ShareTexture);
			}
		}
	}

	// For More Sharing like Button we have additional modifiedfunct
	public void Share_Facebook_Text(){
		UM_ShareUtility.FacebookShare (Description);
	}
	public void Share_Facebook_ScreenShot(){
		StartCoroutine (PostFBScreenshot ());
	}
	public void Share_Facebook_Texture(){
		UM_ShareUtility.FacebookShare (Description, ShareTexture);
	}
	public void Share_Native_Text(){
		UM_ShareUtility.ShareMedia (Application.productName, Description);
	}
	public void Share_Native_ScreenShot(){
		StartCoroutine (PostScreenshot ());
	}
	public void Share_Twitter_text(){
		UM_ShareUtility.TwitterShare (Description);
	}
	public void Share_Twitter_ScreenShot(){
		StartCoroutine (PostTwitterScreenshot ());
	}
	public void Share_WhatsApp_Texture(){
		UM_ShareUtility.WhatsappShare (Description, ShareTexture);
	}
	//Post screeen
	IEnumerator PostScreenshot() {
		yield return new WaitForEndOfFrame();
		int width = Screen.width;
		int height = Screen.height;
		var tex = new Texture2D( width, height, TextureFormat.RGB24, false );
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();

		UM_ShareUtility.ShareMedia (Application.productName, Description, tex);
		Destroy(tex);
	}
	//Twitter Share
	IEnumerator PostTwitterScreenshot() {
		yield return new WaitForEndOfFrame();
		int width = Screen.width;
		int height = Screen.height;
		var tex = new Texture2D( width, height, TextureFormat.RGB24, false );
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();

		UM_ShareUtility.TwitterShare (Description, tex);
		Destroy(tex);
	}
	//FB SHARE
	IEnumerator PostFBScreenshot() {
		yield return new WaitForEndOfFrame();
		int width = Screen.width;
		int height = Screen.height;
		var tex = new Texture2D( width, height, TextureFormat.RGB24, false );
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();

		UM_ShareUtility.FacebookShare (Description, tex);
		Destroy(tex);
	}
	#endregion



	#region ChartboostAds
	[Header("	***Chartboost***")][Space(10)][Tooltip ("Please Enter App ID & App Signature ~AldeVia")]
	public string AppID = string.Empty;
	public string AppSignature = string.Empty;
	bool autocache = true;
	bool showRewardedVideo = true;
	void StartChartboost(){
		Chartboost.Create ();
		Chartboost.CreateWithAppId (AppID, AppSignature);
		Chartboost.cacheInterstitial (CBLocation.Default);
		Chartboost.cacheRewardedVideo (CBLocation.Default);
		Chartboost.didInitialize += didInitialize;
		Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
		Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;
		Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
		Chartboost.didClickRewardedVideo += didClickRewardedVideo;
		Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
		Chartboost.shouldDisplayRewardedVideo += shouldDisplayRewardedVideo;
		Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
	}

	void didInitialize( bool status )
	{
		AddLog( string.Format( "didInitialize: {0}", status ) );
	}

	public void ShowChartBoost_Interstitial(){
		if (PlayerPrefs.GetInt ("Remove_Ads") == 1) {
			return;
		}
		Chartboost.cacheInterstitial (CBLocation.Default);
		Chartboost.showInterstitial (CBLocation.Default);
		Chartboost.cacheInterstitial (CBLocation.Default);
		Debug.Log ("ChartBoost Calling");
	}

	//	***************RewardedVideo Code***********

	public void ShowChartBoost_RewardedVideo(string typeOfReward, int valueOfReward){
		if (PlayerPrefs.GetInt ("Remove_Ads") == 1) {
			return;
		}


		Chartboost.cacheRewardedVideo(CBLocation.Default);

		_value = valueOfReward;
		_reward = typeOfReward;
		Chartboost.showRewardedVideo (CBLocation.Default);
		Chartboost.cacheRewardedVideo (CBLocation.Default);
	}
		

	public void ExitGamePanel(){
		if (PlayerPrefs.GetInt ("Remove_Ads") == 1) {
			return;
		}

		if (Chartboost.hasInterstitial (CBLocation.Default)) {
			Chartboost.showInterstitial (CBLocation.Default);
		} else if (HZInterstitialAd.IsAvailable ()) {
			HZInterstitialAd.Show ();
		}else if (hasUnityAds_SkippableVideo()) {
			Advertisement.Show ();
		} else {
			AdColonyConFig.instance.PlayAdColonyVideo ();
		}
	}
	public void GamePausePanel(){
		if (PlayerPrefs.GetInt ("Remove_Ads") == 1) {
			return;
		}

		if (HZInterstitialAd.IsAvailable ()) {
			HZInterstitialAd.Show ();
		}  else if (hasUnityAds_SkippableVideo()) {
			Advertisement.Show ();
		} else if (Chartboost.hasInterstitial (CBLocation.Default)){
			Chartboost.showInterstitial (CBLocation.Default);
		} else {
			AdColonyConFig.instance.PlayAdColonyVideo ();
		}
	}
	public void MoreGameExitPanel(){
		if (PlayerPrefs.GetInt ("Remove_Ads") == 1) {
			return;
		}
		if (HZInterstitialAd.IsAvailable ()) {
			HZInterstitialAd.Show ();
		} else if (hasUnityAds_SkippableVideo()) {
			Advertisement.Show ();
		} else if (Chartboost.hasInterstitial (CBLocation.Default)){
			Chartboost.showInterstitial (CBLocation.Default);
		} else {
			ShowAdmobInterstetials ();
		}
	}
	public void EveryLoadingScreen(){
		if (PlayerPrefs.GetInt ("Remove_Ads") == 1) {
			return;
		}
		if (HZInterstitialAd.IsAvailable ()) {
			HZInterstitialAd.Show ();
		} else if (hasUnityAds_SkippableVideo()) {
			Advertisement.Show ();
		} else if (Chartboost.hasInterstitial (CBLocation.Default)){
			Chartboost.showInterstitial (CBLocation.Default);
		} else {
			ShowAdmobInterstetials ();
		}
	}

	public void SettingsGamePanel(){
		if (PlayerPrefs.GetInt ("Remove_Ads") == 1) {
			return;
		}
		if (Chartboost.hasInterstitial (CBLocation.Default)) {
			Chartboost.showInterstitial (CBLocation.Default);
		} else if (HZInterstitialAd.IsAvailable ()) {
			HZInterstitialAd.Show ();
		} else if (hasUnityAds_SkippableVideo()) {
			Advertisement.Show ();
		} else {
			AdColonyConFig.instance.PlayAdColonyVideo ();
		}
	}

	public void ShowMoreGames () {
		Chartboost.showMoreApps (CBLocation.Default);
	}
		

	//************ Callback Classes*********************
	void didFailToLoadRewardedVideo( CBLocation location, CBImpressionError error )
	{
		AddLog( string.Format( "didFailToLoadRewardedVideo: {0} at location {1}", error, location ) );
	}
	//	didDismissRewardedVideo
	void didDismissRewardedVideo (CBLocation location)
	{
		AddLog ("didDismissRewardedVideo: " + location);
		if (_reward.Equals ("Continue")) {
			ContinueGame (false);
		}
	}
	//	didCloseRewardedVideo
	void didCloseRewardedVideo (CBLocation location)
	{
		AddLog ("didCloseRewardedVideo: " + location);
	}
	//	didClickRewardedVideo
	void didClickRewardedVideo (CBLocation location)
	{
		AddLog ("didClickRewardedVideo: " + location);
	}


	//	didCacheRewardedVideo
	void didCacheRewardedVideo (CBLocation location)
	{
		AddLog ("didCacheRewardedVideo: " + location);
	}
	//	shouldDisplayRewardedVideo
	bool shouldDisplayRewardedVideo (CBLocation location)
	{
		AddLog ("shouldDisplayRewardedVideo @" + location + " : " + showRewardedVideo);
		return showRewardedVideo;
	}

	void didCompleteRewardedVideo( CBLocation location, int reward)
	{
		if (_reward == "Cash") {
			Constants.SetTotalCash (_value);
			FindObjectOfType<TopBarUI> ().TotalCashUI ();
		}
		if (_reward.Equals ("Continue")) {
			ContinueGame (true);
		}
		AddLog( string.Format( "didCompleteRewardedVideo: reward {0} at location {1}", reward, location ) );
	}

	void didDisplayRewardedVideo( CBLocation location )
	{
		AddLog( "didDisplayRewardedVideo: " + location );
	}





	private void AddLog (string text) {
		Debug.Log(text);
		delegateHistory.Insert(0, text + "\n");
		int historyCount = delegateHistory.Count;
		if (historyCount > 20) {
			delegateHistory.RemoveRange(20, historyCount - 20);
		}
	}
	List<string> delegateHistory = new List<string>();
	#endregion

	#region AgeGates
	private bool ageGate = false;
	#endregion
}
