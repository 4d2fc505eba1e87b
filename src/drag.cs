using UnityEngine;

public class drag : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDrag () {		 
		Debug.Log("DRAG");
		Vector3 mouse= Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// Keeps the object's current height and takes only x and z from the pointer.
		mouse.y = gameObject.transform.position.y;
		gameObject.transform.position = mouse;
	}


	
}
