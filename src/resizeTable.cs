using UnityEngine;

/// <summary>
/// Has no behaviour, because both callbacks are empty.
/// </summary>
public class resizeTable : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
