using UnityEngine;

[System.Serializable]
public class textFollowME : MonoBehaviour {
	public GameObject cam;
	
	
	// Use this for initialization
	public virtual void Awake() {
		cam = GameObject.Find( "Main Camera" );
	}
	// Update is called once per frame
	public virtual void Update () {
		
		// Only the first two slides (0 and 1) make this object follow the viewer's head sideways.
		if( ( (CameraControl) cam.GetComponent(typeof( CameraControl ))).currentSlide < 2 ) {
		
			float temp = ( (CameraControl) cam.GetComponent(typeof( CameraControl ))).headPosition.x;
			Vector3 temp2 = transform.position;
			temp2.x = temp;
			transform.position = temp2;
		
		}
	}
	
}
