/*
 * Turns the object to face the camera's smoothed headPosition and grows it while grow is set, as
 * mouseGUI does on a raycast hit. Once it is near maxSize it shrinks back. x and y stay clamped to
 * minSize..maxSize, and z is pinned to thickness.
 */
using UnityEngine;

[System.Serializable]
public class resizeScript : MonoBehaviour {

	public bool grow = false;
	public bool shrink = false;
	public GameObject cam;
	public float thickness = 0.001F;
	public float minSize = 1;
	public float maxSize = 2;
	public bool rotate = true;
	public bool KinectOn;
	
	public virtual void Awake() {
		cam = GameObject.Find("Main Camera");
	}
	// Update is called once per frame
	public virtual void Update () {
	
	if( rotate ) transform.LookAt( cam.GetComponent<CameraControl>().headPosition  );
	
		if( grow )
			{
			transform.localScale = new Vector3( transform.localScale.x + 0.1F , transform.localScale.y + 0.1F , thickness );
			shrink = false;
			}
        if( shrink )
			transform.localScale = new Vector3( transform.localScale.x - 0.01F , transform.localScale.y - 0.01F , thickness );
        // Past maxSize - 0.1 (1.9 by default), growth stops and shrinking starts at 0.01 per frame
        // until the clamp holds it at minSize.
        if( transform.localScale.x > maxSize - 0.1F ) { grow = false; shrink = true; }
			
	float newX = Mathf.Clamp( transform.localScale.x, minSize, maxSize  );
	Vector3 temp = transform.localScale;
	temp.x = newX;
	transform.localScale = temp;
	
	float newY = Mathf.Clamp( transform.localScale.y, minSize, maxSize  );
	temp = transform.localScale;
	temp.y = newY;
	transform.localScale = temp;
	
	float newZ = Mathf.Clamp( transform.localScale.z, thickness, thickness  );
	temp = transform.localScale;
	temp.z = newZ;
	transform.localScale = temp;
	}
}
