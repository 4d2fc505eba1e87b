/*
 * Lets a touch or a left click grab whatever collider a ray hits within 1000 units, then slide it
 * across a plane through this object that faces along its up axis. Each frame the ray's point on
 * that plane is compared with the previous one, and the picked object moves by the difference so
 * it keeps its offset from the finger.
 */
using UnityEngine;
 
public class DragObject : MonoBehaviour
{
	private Transform pickedObject=null;
	private Vector3 lastPlanePoint;
	private float posy;
	
	public GUIText message;

	void Start(){
		posy = transform.position.y;
	}
	
	void Update()
	{
		Plane plane = new Plane(this.transform.up, this.transform.position);
		Vector3 point=Vector3.zero;
			
		foreach(Touch touch in Input.touches)
		{
			Ray touchRay = Camera.main.ScreenPointToRay(touch.position);
			float distance = 0;
			
			plane.Raycast(touchRay, out distance);
			point = touchRay.GetPoint(distance); 
			
			// Stationary and Canceled touches match no branch and leave the pick as it is. All
			// touches share one pick.
			if (touch.phase == TouchPhase.Began)
			{
				RaycastHit hit = new RaycastHit();
				if(Physics.Raycast(touchRay, out hit, 1000))
				{
					// This can be any object the ray hits, not only this one.
					pickedObject = hit.transform;
					lastPlanePoint = point;
			    }
				else
				{
					pickedObject = null;
				}
			}
			else if (touch.phase == TouchPhase.Moved)
			{
				if(pickedObject != null)
				{
					pickedObject.transform.position += point - lastPlanePoint;
					lastPlanePoint = point;
				}
			}
			else if (touch.phase == TouchPhase.Ended)
			{
				pickedObject = null;
			}
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			Ray touchRay = Camera.main.ScreenPointToRay(Input.mousePosition);
			float distance = 0;
			
			plane.Raycast(touchRay, out distance);
			point = touchRay.GetPoint(distance); 
			
			RaycastHit hit = new RaycastHit();
			if(Physics.Raycast(touchRay, out hit, 1000))
			{
				pickedObject = hit.transform;
				lastPlanePoint = point;
		    }
			else
			{
				pickedObject = null;
			}
		}

		if(Input.GetMouseButton(0) && pickedObject != null)
		{
			pickedObject.transform.position += point - lastPlanePoint;
			lastPlanePoint = point;
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			pickedObject = null;
		}


		
		// Only this object's height is pinned to its start value. A picked object keeps its own
		// height.
		transform.position = new Vector3(transform.position.x, posy, transform.position.z);
	}
}
