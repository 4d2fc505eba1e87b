/*
 * Moves the camera once from startMarker to endMarker over translationTime seconds, starting at
 * the first mouse release. It then sets the static INITIALIZED flag, which Planchette waits for
 * before it takes input.
 */
using UnityEngine;

public class camIniSlerp : MonoBehaviour {
	public Transform target;
	public Transform startMarker;
	public Transform endMarker;
	public float translationTime = 3F;
   	private float timer;
	private bool animate=false;
	private bool started=false;
	public static bool INITIALIZED = false;
	// Use this for initialization
	void Start () {
		transform.position = startMarker.transform.position;
		transform.LookAt(target);
		timer = 0;
		INITIALIZED = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(animate){
			started = true;
			if (timer < translationTime)
		    {
      			// Slerp swings the position around the world origin. At 1.5 s of 3 the fraction is
      			// 0.5.
      			transform.position = Vector3.Slerp(startMarker.position, endMarker.position, timer/translationTime);
      			timer += Time.deltaTime;
				transform.LookAt(target);
			} else {
				animate = false;
				INITIALIZED = true;
			}
		}
		if(!animate && !started && Input.GetMouseButtonUp(0)){
			timer = 0;
			animate = true;
			started = true;
		}
	}
}
