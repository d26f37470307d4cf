/*
 * Connects the game's UI to a game-service singleton. It shows the player's name and avatar,
 * submits the total score before opening the leaderboard, and opens or resets achievements. When
 * the service is not connected, each UI action calls Connect instead of acting. Update polls the
 * connection state every frame and rewrites the name label. The hasServices flag gates the event
 * hooks, the per-frame polling and the UI actions.
 */
using UnityEngine;
using SA.Common.Pattern;
using UnityEngine.UI;

public class LeaderBoardManager : MonoBehaviour
{
	/// <summary>
	/// Set when the small-photo load is requested in Update, so the load is requested at most once
	/// per component. Nothing here clears it.
	/// </summary>
	public bool isAvatarLoaded;
	public Texture2D defaultIcon;

	public Image PlayerIcon;
	public Text PlayerName;
	public bool hasServices;

	/// <summary>
	/// The same leaderboard id is used both for submitting the score and for opening the
	/// leaderboard UI.
	/// </summary>
	public string LeaderBoard = "leaderboard_high_score";
	/// <summary>
	/// Overwritten by Constants.GetTotalScore before each submit, so the initial 100 is never sent.
	/// </summary>
	private int hiScore = 100;



	private void OnEnable()
	{
		if (hasServices) {
			UM_GameServiceManager.OnPlayerConnected += OnPlayerConnected;
			UM_GameServiceManager.OnPlayerDisconnected += OnPlayerDisconnected;  
		}
	}

	private void OnDisable()
	{
		// Removing a handler that was never added does nothing for a C# event, so this runs safely
		// even when hasServices kept OnEnable from subscribing.
		UM_GameServiceManager.OnPlayerConnected -= OnPlayerConnected;
		UM_GameServiceManager.OnPlayerDisconnected -= OnPlayerDisconnected;
	}



	private void OnPlayerConnected()
	{
		// When Player is null, the label keeps its previous text.
		if(Singleton<UM_GameServiceManager>.Instance.Player != null){
			PlayerName.text = Singleton<UM_GameServiceManager>.Instance.Player.Name;
		}
	}



	void OnPlayerDisconnected () 
	{

		PlayerName.text = string.Empty;
	}


	public void Share()
	{
		IntegrationManager.Instance.Share();
	}


	private void SubmitScore()
	{
		hiScore = Constants.GetTotalScore();
		Singleton<UM_GameServiceManager>.Instance.SubmitScore(LeaderBoard, hiScore);

	}

	public void ProfileAction()
	{
		if(hasServices)
			ShowLeaderBoardUI();
	}

	public void ShowAchievementUI()
	{
		if(hasServices){
			// When not connected, this only starts a connection. The achievements UI is not opened
			// afterwards, so the user has to call again.
			if(Singleton<UM_GameServiceManager>.Instance.ConnectionSate == UM_ConnectionState.CONNECTED) {
				Singleton<UM_GameServiceManager>.Instance.ShowAchievementsUI ();
			} else {
				Singleton<UM_GameServiceManager>.Instance.Connect();
			}
		}
	}


	public void ResetAchievements()
	{
		if(hasServices){
			if(Singleton<UM_GameServiceManager>.Instance.ConnectionSate == UM_ConnectionState.CONNECTED) {
				Singleton<UM_GameServiceManager>.Instance.ResetAchievements ();
			} else {
				Singleton<UM_GameServiceManager>.Instance.Connect();
			}
		}
	}

	/// <summary>
	/// This is not gated by hasServices or by the connection state, unlike the UI actions.
	/// </summary>
	public void SubmitAchievement(string ACH_ID,bool isInceamentalACH,float incValue)
	{
		if(isInceamentalACH){
			Singleton<UM_GameServiceManager>.Instance.IncrementAchievement(ACH_ID, incValue);
		}else{
			Singleton<UM_GameServiceManager>.Instance.UnlockAchievement(ACH_ID);
		}
	}


	public void ShowLeaderBoardUI()
	{
		if(hasServices){
			if(Singleton<UM_GameServiceManager>.Instance.ConnectionSate == UM_ConnectionState.CONNECTED) {
				// The score is submitted just before opening the board, so the board is asked for
				// right after the current total is sent.
				SubmitScore();
				Singleton<UM_GameServiceManager>.Instance.ShowLeaderBoardUI (LeaderBoard);
			} else {
				Singleton<UM_GameServiceManager>.Instance.Connect();
			}
		}
	}


	private void OnScoreSubmitted(GK_LeaderboardResult result) {
		if(result.IsSucceeded) {
			// The player's entry is read from the all-time, global collection.
			GK_Score score = result.Leaderboard.GetCurrentPlayerScore(GK_TimeSpan.ALL_TIME, GK_CollectionType.GLOBAL);
			IOSNativePopUpManager.showMessage("Leaderboard " + score.LongScore, "Score: " + score.LongScore + "\nRank:" + score.Rank);
		}
	}

	private void OnAuthFinished(SA.Common.Models.Result res) {
		if(res.IsSucceeded) {
			IOSNativePopUpManager.showMessage("Player Authed ", "ID: " + GameCenterManager.Player.Id + "\nAlias: " + GameCenterManager.Player.Alias);

			GameCenterManager.LoadLeaderboardInfo(LeaderBoard);
		} else {
			IOSNativePopUpManager.showMessage("Game Center ", "Player authentication failed");
		}
	}

	void Start ()
	{
		
	}

	void Update()
	{
		if(hasServices){
		if(Singleton<UM_GameServiceManager>.Instance.ConnectionSate == UM_ConnectionState.CONNECTED) {

			// The photo is polled every frame. The load is requested once per component, guarded
			// by isAvatarLoaded, and a sprite is built once for each photo that arrives.
			if(Singleton<UM_GameServiceManager>.Instance.Player.SmallPhoto != null) {
				Texture2D IconTexture =  Singleton<UM_GameServiceManager>.Instance.Player.SmallPhoto;
				// The sprite is rebuilt only when the photo texture changes. On the first frame
				// with a photo, overrideSprite is null, so one sprite is built with a centre pivot
				// and 100 pixels per unit. Later frames with the same texture skip this.
				if (PlayerIcon.overrideSprite == null || PlayerIcon.overrideSprite.texture != IconTexture)
					PlayerIcon.overrideSprite = Sprite.Create (IconTexture, new Rect (0, 0, IconTexture.width, IconTexture.height), new Vector2 (0.5f, 0.5f), 100);
			}else {
				if(!isAvatarLoaded){
					isAvatarLoaded = true;
					Singleton<UM_GameServiceManager>.Instance.Player.LoadSmallPhoto();
				}
			}
			// While hasServices is set, these per-frame writes replace whatever OnPlayerConnected
			// or OnPlayerDisconnected last put in the label.
			PlayerName.text  = Singleton<UM_GameServiceManager>.Instance.Player.Name;
		} else {
			PlayerName.text = "Disconnected";
		}}
	}
}
