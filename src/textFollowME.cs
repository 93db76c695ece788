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
		if( cam.GetComponent<CameraControl>().currentSlide < 2 ) {
		
			Vector3 position = transform.position;
			position.x = cam.GetComponent<CameraControl>().headPosition.x;
			transform.position = position;
		
		}
	}
	
}
