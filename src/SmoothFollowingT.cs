/*
 * Places the camera behind and above a target after movement each frame. It eases its yaw and
 * height toward the target's, moves back distance units along the eased heading, then aims at the
 * target.
 */
using UnityEngine;

public class SmoothFollowingT : MonoBehaviour
{
	[SerializeField]private Transform target;
	[SerializeField]private float rotationDamping;
	[SerializeField]private float heightDamping;
	[SerializeField]private float distance= 10.0f;
	[SerializeField]private float height = 5.0f;

	void Start () 
	{
		
	}
	
	void  LateUpdate ()
	{
		if( !target ){
			return;

		}

		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;

		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		// Damping times frame time is the lerp fraction. For example, a damping of 2 at 0.02 s
		// closes 4% of the remaining angle per frame.
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.smoothDeltaTime);
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;

		transform.position = new Vector3 (transform.position.x, currentHeight, transform.position.z);

		transform.LookAt (target);
	}
}
