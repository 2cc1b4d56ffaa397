/*
 * Keeps the camera at the offset it had from the target at Start, easing toward that spot on each
 * physics step.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
	public Transform target;
	private Vector3 offset;
	public float smoothing = 5f;

	void Start ()
	{
		
		offset = transform.position - target.position;
	}


	void FixedUpdate ()
	{

		Vector3 targetCamPos = target.position + offset ;
		// With smoothing 5 and a 0.02 s step, each step covers one tenth of the remaining
		// distance.
		transform.position = Vector3.Lerp(transform.position, targetCamPos, smoothing * Time.deltaTime);

	}
}
