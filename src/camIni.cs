using UnityEngine;

public class camIni : MonoBehaviour {
	public Transform target;
	public Transform startMarker;
	public Transform endMarker;
	public float speed = 1.0F;
	private float startTime;
	private float journeyLength;
	private bool animate=false;
	private bool started=false;
	// Use this for initialization
	void Start () {
		transform.position = startMarker.transform.position;
		startTime = Time.time;
		journeyLength = Vector3.Distance(startMarker.position, endMarker.position);
	}
	
	// Update is called once per frame
	void Update () {
		if(animate){
			float distCovered = (Time.time - startTime) * speed;
			// Time counts from the release that started the move. Lerp clamps at 1. For example,
			// a length of 10 at speed 1 is 0.4 after 4 s.
			float fracJourney = distCovered / journeyLength;
			transform.position = Vector3.Lerp(startMarker.position, endMarker.position, fracJourney);
			transform.LookAt(target);
			Debug.Log(journeyLength);
		}
		// Only the first release starts the move, because started then stays true.
		if(!animate && !started && Input.GetMouseButtonUp(0)){
			animate = true;
			started = true;
			startTime = Time.time;
		}
	}
}
