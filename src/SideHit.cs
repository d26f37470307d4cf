/*
 * Plays a side-hit sound when a collider whose root is tagged "cars" enters this trigger. Any exit
 * mutes it for two seconds, through canCall and callAgain.
 */
using UnityEngine;

public class SideHit : MonoBehaviour {

	bool canCall = true;

	void Start () {
		
	}
	
	void Update () {
		
	}

	void OnTriggerEnter(Collider other){
		if (other.transform.gameObject.transform.root.CompareTag ("cars") && canCall) {
			if (Singleton<GameController>.Instance.soundController != null) {
				Singleton<GameController>.Instance.soundController.car_Side_Hit_Sound ();		
			}
		}

	}

	void OnTriggerExit(Collider other){
		canCall = false;
		Invoke ("callAgain", 2);
	}

	void callAgain(){
		canCall = true;
	}

}
