/*
 * Runs the player of a lane runner. Update repeats StartGame until a countdown ends, then
 * FixedUpdate moves the player forward and carries out one input flag at a time: lane change, jump
 * or slide. Flight is switched by PlayerCurrentState and moved in Update. Landing and respawn
 * start a blinking phase in which hurdles are ignored. A hurdle hit freezes the player, runs the
 * death effects and calls the scene controller's gameOver after 3 s. AgainContinueGame rewinds the
 * countdown and respawns the player.
 */
using UnityEngine;
using VacuumShaders.CurvedWorld;

public class SubWayPlayerController : MonoBehaviour
{

	/// <summary>
	/// Lanes map to x positions in MoveLeft and MoveRight: -2 at 0.786, -1 at 1.4, 0 at 2, 1 at
	/// 2.65.
	/// </summary>
	public int currentLane;

	public float runSpeed = 10;
	public float leftRightSpeed = 10;


	/// <summary>
	/// FixedUpdate carries out only the first set flag, in the order right, left, jump, slide.
	/// FalseBools clears them all. isDied also holds FixedUpdate still during the countdown.
	/// </summary>
	[HideInInspector]
	public bool isRight,isLeft,isCenter,isJump,isSlide,onlyOnce,isDied;

	public Animator playerAnimator;

	private Rigidbody rigidBodyPlayer;

	public Transform car;
	public CurvedWorld_GlobalController curvedWorld;


	private bool isChangePath;

	/// <summary>
	/// These are the largest change per FixedUpdate of the two bend sizes. The X bend uses
	/// upDownPathChangeSpeed and the Y bend uses leftRightPathChangeSpeed.
	/// </summary>
	public float upDownPathChangeSpeed = 0.001f;
	public float leftRightPathChangeSpeed = 0.001f;

	private bool isGetXAxisTouch;
	private bool isGetYAxisTouch;

	private int xPathValue;
	private int yPathValue;

	public BoxCollider playerCollider;

	public float jumpColliderCenterYValue;
	public float jumpColliderSizeYValue;

	public float	slideColliderCenterYValue;
	public float	slideColliderSizeYValue;


	public float	initYCenterValue;
	public float	initYSizeValue;

	private Rigidbody childRigidBody;
	private BoxCollider childCollider;

	public GameObject playerRagDoll;
	public Vector3 ragDollDirection;

	public float	ragDollForce = 10;



	public GameObject mainCamera;

	public UIController uiController;

	/// <summary>
	/// Blink step in seconds. The mesh flips each step, so a full visible-and-hidden cycle takes
	/// 0.2 s.
	/// </summary>
	private float nextTime = 0.1f;

	private bool isStartBlinking;

	private bool isEnablePlayerMesh;


	private float currentTime;


	private float nextCountingStep =1;
	/// <summary>
	/// Countdown length in seconds, measured from countingCurrentTime.
	/// </summary>
	public float countingTime =3;
	private float countingCurrentTime;

	public SkinnedMeshRenderer playerMeshRendrer;
	public BoxCollider playerTrigger;

	private float triggerInitYCenter;
	private float triggerInitYSize;


	public float triggerFlyingYCenter;
	public float triggerFlyingYSize;


	private float turnAngle = 1;
	private float remainingTime;
	private bool isStartCounting;

	public InGameSoundHandling soundHandler;

	public Rigidbody[] rb;



	private GameObject ragdollObj;

	void Start () {

		currentTime = Time.time;
		countingCurrentTime = Time.time;

		rigidBodyPlayer = GetComponent<Rigidbody> ();

		// The starting collider and trigger shapes are saved here so that RetriveCollider and
		// RetriveTrigger can restore them after a jump, slide or flight change.
		initYCenterValue = playerCollider.center.y;
		initYSizeValue = playerCollider.size.y;	

		childCollider = playerAnimator.gameObject.GetComponent<BoxCollider> ();

		triggerInitYCenter = playerTrigger.center.y;
		triggerInitYSize = playerTrigger.size.y;

	}


	/// <summary>
	/// Update calls this every frame until the countdown ends. For example, with countingTime 3 and
	/// a start at t = 10, at t = 11.5 it shows 1.5; once t passes 13, the run starts. Setting
	/// isDied first keeps FixedUpdate idle while counting.
	/// </summary>
	public void StartGame(){
		isDied = true;
		remainingTime = (countingCurrentTime + countingTime) - Time.time;
		if (remainingTime < 0) {
			isStartCounting = true;
			isDied = false;
			uiController.OffCountingPanel ();
			playerAnimator.SetBool ("startGame", true);
			soundHandler.PlayStartRunSound ();
		} else
			uiController.ShowCounting (remainingTime);

	}

	/// <summary>
	/// Clearing isStartCounting and restamping the origin makes Update run a new full countdown
	/// from now.
	/// </summary>
	public void AgainContinueGame(){
		isStartCounting = false;
		countingCurrentTime = Time.time;
		RestartPlayer ();
		playerAnimator.SetBool ("startGame", false);

	}



	void RestartPlayer(){

		// Steps 5 units back along z, away from the hurdle that was hit.
		transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z - 5);
		playerTrigger.enabled = true;
		playerAnimator.gameObject.SetActive (true);
		SmoothFollowingT mainCameraSmoothFollow = mainCamera.GetComponent<SmoothFollowingT> ();
		if (mainCameraSmoothFollow != null) {
			mainCameraSmoothFollow.enabled = true;
		}


		Singleton<GameController>.Instance.ref_sceneController.isDiedPlayer = false;

		Destroy (ragdollObj);

		if (Singleton<GameController>.Instance.ref_sceneController != null) {
			Singleton<GameController>.Instance.ref_sceneController.stopcalling = false;
		}
		// Seven seconds of blinking, during which hurdle hits are ignored and flight is held off.
		isStartBlinking = true;

		Invoke ("OffBlinking", 7);
	}

	public void PlayFlyStartSound(){
		soundHandler.PlayFlyStartSound ();
	}
	public void PlayHurdleSound(){
		soundHandler.PlayHurdleVoice ();
	}

	void FixedUpdate ()
	{

	    if (isDied)
			return;

		if (isChangePath) {
			// Each bend size steps toward the random integer targets that ChangePath picked.
			curvedWorld._V_CW_X_Bend_Size_GLOBAL = Mathf.MoveTowards (curvedWorld._V_CW_X_Bend_Size_GLOBAL, xPathValue, upDownPathChangeSpeed);
			curvedWorld._V_CW_Y_Bend_Size_GLOBAL = Mathf.MoveTowards (curvedWorld._V_CW_Y_Bend_Size_GLOBAL, yPathValue, leftRightPathChangeSpeed);
		}
		
		if (isRight) { 	
			MoveRight();
		} else if (isLeft) { 	
			MoveLeft();
		} else if (isJump){
			Jump ();
		}else if(isSlide){
			StartSlide ();
		}
			


		// Flight is held off while blinking, so the player keeps running then.
		if (!isStartFlying || isStartBlinking) {
			// runSpeed is a distance per physics step and is not scaled by time. At 50 steps per
			// second, the default 10 covers 500 units per second.
			transform.Translate (Vector3.forward * runSpeed);	
		}

		// Below y = 1 without flight counts as grounded. Above 1 without flight, ResetPlayer eases
		// the tilt back and arms the landing check. At exactly 1, neither branch runs.
		if (transform.position.y < 1 && !isStartFlying) {
			uiController.DecreaseStamina (false);

					
		}  else if (transform.position.y > 1 && !isStartFlying){
			ResetPlayer ();
		}


		// Landing check. While still above 1, the dive animation plays. Once below 1, y snaps to
		// the ground height and 3 s of blinking begin.
		if (isStartChecking && !isStartBlinking) {
			if (transform.position.y > 1 && !isStartFlying) {
				playerAnimator.SetBool ("isFlyingDive", true);
			} else if (transform.position.y < 1 && !isStartFlying) {
				playerAnimator.SetBool ("isFlyingDive", false);
				isStartChecking = false;
				transform.position = new Vector3 (transform.position.x, 0.1960942f, transform.position.z);
				isStartBlinking = true;
				Invoke ("OffBlinking", 3);
			}
		}


		if (isStartBlinking && Time.time > currentTime + nextTime) {
			currentTime = Time.time;
			isEnablePlayerMesh = !isEnablePlayerMesh;
			EnablePlayerMesh (isEnablePlayerMesh);
		}
			

	}

	/// <summary>
	/// Forces the mesh visible, because the toggling may have stopped on hidden.
	/// </summary>
	void OffBlinking(){
		
		isStartBlinking = false;
		EnablePlayerMesh (true);
	}

	void EnablePlayerMesh(bool isEnable){
		playerMeshRendrer.enabled = isEnable;
	}


	void Update ()
	{
		// Flight moves in Update with per-frame time, so it stays smooth at any frame rate.
		if (isStartFlying && !isStartBlinking) {
			MoveUpAndForward ();
		}


		if (!isStartCounting) {
			StartGame ();
		}
	}


	void MoveLeft()
	{

		// Each branch moves one lane left. Inside FixedUpdate, Time.deltaTime is the fixed step,
		// so with speed 10 and a 0.02 s step, x goes 2 → 1.8 → 1.6 → 1.4. MoveTowards then returns
		// the target exactly, so the equality test passes and the lane becomes -1. From lane -2,
		// the final else only clears the flags.
		if (transform.position.x <= 2.65f&& currentLane == 1) {

			transform.position = Vector3.MoveTowards (transform.position, new Vector3 (2, transform.position.y, transform.position.z), Time.deltaTime * leftRightSpeed);

			if (transform.position.x == 2) {
				Invoke ("reset",0.2f);
				FalseBools ();
				currentLane = 0;
				print (" Left 1");
			} else {
				
			}

		}
		else if (transform.position.x <= 2f&& currentLane == 0) {
			
			transform.position = Vector3.MoveTowards (transform.position, new Vector3 (1.4f , transform.position.y, transform.position.z), Time.deltaTime * leftRightSpeed);
			print ("Left 2");
			if (transform.position.x == 1.4f ) {
				Invoke ("reset",0.2f);
				FalseBools ();
				currentLane = -1 ;
			}
			else {
				PlayLeftRightAnim (true);
			}

		}
		else if (transform.position.x <= 1.4f && currentLane == -1) {
			transform.position = Vector3.MoveTowards (transform.position, new Vector3 (0.786f, transform.position.y, transform.position.z), Time.deltaTime * leftRightSpeed);
			Debug.Log ("Working");
			if (transform.position.x == 0.786f) {
				Debug.Log ("End Working");
				Invoke ("reset",0.2f);
				FalseBools ();
				currentLane = -2;
				print ("Left 3");
			}
			else {
				PlayLeftRightAnim (true);
			}

		}
		else {
			FalseBools ();
		}
	}

	void MoveRight()
	{
		if (transform.position.x <= 2.65 && currentLane == 0) {
			transform.position = Vector3.MoveTowards (transform.position, new Vector3 (2.65f, transform.position.y, transform.position.z), Time.deltaTime * leftRightSpeed);
			Debug.Log ("working"+transform.position.x);
			// This branch snaps x to 2.65 after reaching it, so the >= test ends the move cleanly.
			if (transform.position.x >= 2.65) {
				Invoke ("reset",0.2f);
				transform.position = new Vector3 (2.65f, transform.position.y, transform.position.z);
			FalseBools ();
			currentLane = 1;
				Debug.Log ("rightt");


		
		}
			else {
				Debug.Log ("end working" + transform.position.x);
			}
		}

		else if (transform.position.x <= 2f && currentLane == -1) {

			transform.position = Vector3.MoveTowards (transform.position, new Vector3 (2f, transform.position.y, transform.position.z), Time.deltaTime * leftRightSpeed);
			if (transform.position.x == 2f) {
				Invoke ("reset",0.2f);
				FalseBools ();
				currentLane = 0;
				Debug.Log ("rightt 2");


			}
			else {
				
			}
		}
		else if (transform.position.x <= 1.4f && currentLane == -2) {
			Debug.Log ("rightt 33");
			transform.position = Vector3.MoveTowards (transform.position, new Vector3 (1.4f, transform.position.y, transform.position.z), Time.deltaTime * leftRightSpeed);
			if (transform.position.x == 1.4f) {
				Invoke ("reset",0.2f);
				FalseBools ();
				currentLane = -1;
				Debug.Log ("rightt 3");

			}
			else {
				
			}
		}else {
			// From lane 1, or from an x outside the tested ranges, the request is dropped.
			FalseBools ();
		}
	}

	void MoveAtCenter()
	{
		if (transform.position.x >= 2 && currentLane == 1) {
			transform.position = Vector3.MoveTowards (transform.position, new Vector3 (2, transform.position.y, transform.position.z), Time.deltaTime * leftRightSpeed);
			if (transform.position.x == 2) {
				FalseBools ();
				currentLane = 0;
			}
			else {
				PlayLeftRightAnim (true);
			}
		}else if (transform.position.x <= 2 && currentLane == -1) {
			transform.position = Vector3.MoveTowards (transform.position, new Vector3 (0, transform.position.y, transform.position.z), Time.deltaTime * leftRightSpeed);
			if (transform.position.x == 2) {
				FalseBools ();
				currentLane = 0;
			}
			else {
				PlayLeftRightAnim (false);
			}
		}else {
			FalseBools ();
		}
	}

	void Jump()
	{
		// onlyOnce allows one impulse per jump input. FalseBools clears it after 0.2 s. The taller
		// jump collider stays until RetriveCollider is called.
		if (!onlyOnce) {
			onlyOnce = true;
			if (rigidBodyPlayer != null) {
				
				playerAnimator.SetTrigger ("isJump");
				rigidBodyPlayer.AddForce (new Vector3 (0, 3.5f, 0), ForceMode.Impulse);
				rigidBodyPlayer.AddTorque (new Vector3 (0, 3.5f, 0), ForceMode.Impulse);
				Invoke ("FalseBools",0.2f);
				ChangePlayerCollider (jumpColliderCenterYValue, jumpColliderSizeYValue);
			}

		}
	}

	void StartSlide(){
		
			if (!onlyOnce) {
				onlyOnce = true;

			// The trigger is "isSlide0" or "isSlide1". The integer Random.Range(0,2) picks 0 or 1
			// only in the starting lane 0.
			if (currentLane == 0) {
				playerAnimator.SetTrigger ("isSlide" + Random.Range (0,2));
			} else if (currentLane < 0) {
				playerAnimator.SetTrigger ("isSlide" + 0);

			} else if (currentLane > 0) {
				playerAnimator.SetTrigger ("isSlide" + 1);

			}
				Invoke ("FalseBools",0.2f);
				// The collider keeps the slide shape until RetriveCollider restores the saved one.
				ChangePlayerCollider (slideColliderCenterYValue, slideColliderSizeYValue);

			}

	}


	void FalseBools()
	{
		isLeft = false;
		isRight = false;
		isCenter = false;
		isJump = false;
		isSlide = false;
		onlyOnce = false;
	}

	void PlayLeftRightAnim(bool isLeft)
	{
		if (!onlyOnce) {

			onlyOnce = true;

			if (isLeft) {
				
			} else {
				
			}
		}
	}
	void MoveUp()
	{
		
	}
		
	public void GotHit(string hitObj)
	{
		if (hitObj.Equals ("Hurdle")) {
			Debug.LogError ("Level Fail : " + hitObj);
		}


	}
	void OnCollisionEnter(Collision hitObj)
	{
		// A hit is ignored while dead, so death runs once, and while blinking, so the player is
		// invulnerable.
		if (hitObj.gameObject.tag.Equals ("Hurdle")) {
			if (isDied)
				return;
			
			if (isStartBlinking)
				return;
				
			isDied = true;
			playerTrigger.enabled = false;

			ShowGameOverEffects ();



			
			Singleton<GameController>.Instance.ref_sceneController.isDiedPlayer = true;
			playerAnimator.SetTrigger ("isDie");
			Debug.Log ("Level Fail : " + hitObj);



		}
	}
	public void ChangePath()
	{
		isChangePath = true;

		// The integer Random.Range excludes its maximum, so x falls in -10..4 and y in -10..9.
		xPathValue = Random.Range (-10, 5);
		yPathValue = Random.Range (-10, 10);

	}
	private void OffChangePath()
	{
		isChangePath = false;
	}

	public void RetriveCollider()
	{
		ChangePlayerCollider (initYCenterValue, initYSizeValue);
	}

	public void RetriveTrigger(){
		ChangeTrigger (triggerInitYCenter,triggerInitYSize);
	}

	/// <summary>
	/// Only the Y of the center and size change. X and Z are kept.
	/// </summary>
	public void ChangePlayerCollider(float centerValue,float sizeValue){
		
		playerCollider.center = new Vector3 (playerCollider.center.x, centerValue, playerCollider.center.z);
		playerCollider.size = new Vector3 (playerCollider.size.x, sizeValue, playerCollider.size.z);
	}

	public void ChangeTrigger(float centerValue,float sizeValue){

		playerTrigger.center = new Vector3 (playerTrigger.center.x, centerValue, playerTrigger.center.z);
		playerTrigger.size = new Vector3 (playerTrigger.size.x, sizeValue, playerTrigger.size.z);


	}

	/// <summary>
	/// Only drags past ±0.75 on x set a lane flag. The flag stays set until the lane move finishes
	/// or is dropped.
	/// </summary>
	public void ShowDragBehaviour(Vector2 dragPosition){
		
		if (dragPosition.x > 0.75f) {
			isRight = true;
		} else if (dragPosition.x < -0.75f) {
			isLeft = true;
		}

	}


	public void EnableGravityOfRagDoll(bool isEnable){
		
	}


	public void ShowGameOverEffects(){
		
			// The death effects need the Rigidbody found in Start. Without it, game over is never
			// scheduled from here.
			if (rigidBodyPlayer != null) {


				playerAnimator.gameObject.SetActive (false);
			
				SmoothFollowingT mainCameraSmoothFollow = mainCamera.GetComponent<SmoothFollowingT> ();
				if (mainCameraSmoothFollow != null) {
					mainCameraSmoothFollow.enabled = false;
				}

				ShakeCamera mainCameraShake = mainCamera.GetComponent<ShakeCamera> ();
				if (mainCameraShake != null) {
					mainCameraShake.ShakeCameraMine ();
				}

					
			// The 3 s delay lets the shake and the death sound play before the scene controller's
			// game over.
			Invoke ("ShowGameOver", 3f);
			soundHandler.PlayDieSound ();

			}
	}

	void ShowGameOver(){
		if (Singleton<GameController>.Instance.ref_sceneController != null) {
			Singleton<GameController>.Instance.ref_sceneController.gameOver ();

		}
	}

	public void PlayerCurrentState(bool isFlying){

		isStartFlying = isFlying;

	}

	/// <summary>
	/// isStartFlying comes from PlayerCurrentState. isStartChecking is armed by ResetPlayer and
	/// cleared on landing.
	/// </summary>
	bool isStartFlying,isStartChecking;
	float xRotation;
	private bool onlyOnceFly;
	/// <summary>
	/// Gravity is switched off and thrust ramps toward 15 at 15 per second, so from 10 it reaches
	/// 15 in 1/3 s. Height rises toward 3 at the current thrust, while the tilt leans forward.
	/// </summary>
	void MoveUpAndForward(){
		
		if (!onlyOnceFly) {
			
		onlyOnceFly = true;
		playerAnimator.SetBool ("isStartFly", true);
		}
		rigidBodyPlayer.useGravity = false;
		upwardThrust = Mathf.MoveTowards (upwardThrust, 15, 15 * Time.deltaTime);

			transform.position = new Vector3 (transform.position.x, Mathf.MoveTowards (transform.position.y, 3, Time.deltaTime * upwardThrust), transform.position.z);
			// fowardThrust is distance per second.
			transform.Translate (Vector3.forward * fowardThrust * Time.deltaTime);
			SetRotation ();
			uiController.DecreaseStamina (true);

	}
	/// <summary>
	/// Restores gravity and rearms the fly-start animation. Flight itself continues while
	/// isStartFlying stays set.
	/// </summary>
	public void ButtonRelease(){

		rigidBodyPlayer.useGravity = true;
		onlyOnceFly = false;
	}

	public float upwardThrust = 10;
	public float fowardThrust = 10;
	void ResetPlayer(){
		
		// Levels the tilt at 100 degrees per second.
		xRotation = Mathf.MoveTowards (xRotation, 0, 100 * Time.deltaTime);
		playerAnimator.gameObject.transform.localRotation = Quaternion.Euler(new Vector3 (xRotation, 0, 0));
		isStartChecking = true;
	}

	bool isInAir;
	void SetRotation(){
		// Tilts toward 60 degrees at 35 per second, so from level it takes about 1.7 s.
		xRotation = Mathf.MoveTowards (xRotation, 60, 35 * Time.deltaTime);
		playerAnimator.gameObject.transform.localRotation = Quaternion.Euler(new Vector3 (xRotation, 0, 0));
	}

	public GameObject slidingSmoke;
	public void EnableSlidingSmokeEffect(bool isEnable){
		slidingSmoke.SetActive (isEnable);

	}


	void reset(){
	Debug.Log ("reset");
	}

}
