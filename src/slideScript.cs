using UnityEngine;

[System.Serializable]
public class slideScript : MonoBehaviour {
	public bool twitterOn;
	public string searchString = "_SampleUser_";
	
	// Update is called once per frame
	public virtual void Update () {
		// Flag is read but nothing happens yet when it is set.
		if(twitterOn){
		}
	}
}
