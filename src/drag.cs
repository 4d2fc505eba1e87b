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
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		float distance = 0;
		new Plane(gameObject.transform.up, gameObject.transform.position).Raycast(ray, out distance);
		Vector3 mouse= ray.GetPoint(distance);
		// Keeps the object's current height and takes only x and z from the pointer.
		mouse.y = gameObject.transform.position.y;
		gameObject.transform.position = mouse;
	}


	
}
