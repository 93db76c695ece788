/*
 * Moves and turns this object between slide transforms. Mouse clicks or the next/back flags step a
 * slide index, and each frame SmoothDamp eases three things toward the current slide: the
 * position, the look-at point and a head point. OSCReceiver sets the flags; other scripts read
 * headPosition and currentSlide.
 */
using UnityEngine;

[System.Serializable]
public class CameraControl : MonoBehaviour
{

	/// <summary>
	/// Index into slideArray; it wraps between 0 and slideAmt inclusive, so slideArray needs
	/// slideAmt + 1 entries or the lookup in Update throws.
	/// </summary>
	public int currentSlide = 0;
	public int slideAmt = 30;
	public Transform[] slideArray = new Transform[5];
	public GameObject head;
    public Transform target;
    public float smoothTime = 0.3F;
    /// <summary>
    /// Each SmoothDamp call keeps its own velocity, so the three eased values do not disturb each
    /// other.
    /// </summary>
    private Vector3 velocity = Vector3.zero;
	private Vector3 velocity2 = Vector3.zero;
	private Vector3 velocity3 = Vector3.zero;
	public Vector3 headPosition;
	public GameObject camTarget;
	public bool back = false;
	public bool next = false;
	public bool kinectOn;
	private Vector3 headPositionRAW = Vector3.zero;
	private Vector3 newPosition = Vector3.zero;

	public virtual void Awake() {
		camTarget = GameObject.Find("CamTarget");
		head = GameObject.Find("Head");
	}
	
	public virtual void Update() {
	
		// A left click or a pending next moves forward and wraps after slideAmt, so with slideAmt
		// 30, slide 30 goes to 0. Clearing the flag makes one request move exactly one slide.
		if (Input.GetMouseButtonUp(0) || next) {
			if (currentSlide < slideAmt) currentSlide++;
			else currentSlide = 0;
		next = false;
		}
		
		if (Input.GetMouseButtonUp(1) || back) {
			if (currentSlide > 0) currentSlide--;
			else currentSlide = slideAmt;
		back = false;
		}
	
		target = slideArray[currentSlide];
		Vector3 slideDestination = target.TransformPoint(new Vector3(0, 0, -4));
		Vector3 point = target.TransformPoint( Vector3.zero );
		// With kinectOn, the Head object's world x becomes a sideways offset at local z -4 in the
		// slide's frame.
		if (kinectOn) headPositionRAW = target.TransformPoint(new Vector3(head.transform.position.x, 0, -4));
		else headPositionRAW = target.TransformPoint(new Vector3(0, 0, -4));
 
		transform.position = Vector3.SmoothDamp(transform.position, slideDestination, ref velocity, smoothTime);
		// The look-at point is eased separately from the position, so the camera turns gradually
		// instead of snapping to face the new slide.
		newPosition = Vector3.SmoothDamp(newPosition, point, ref velocity2, smoothTime);
		headPosition = Vector3.SmoothDamp(headPosition, headPositionRAW, ref velocity3, smoothTime);
		transform.LookAt( newPosition  );
	}
	
}
