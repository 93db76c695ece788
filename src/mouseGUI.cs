using UnityEngine;

[System.Serializable]
public class mouseGUI : MonoBehaviour
{
	public GameObject particle;
	public Transform cam;
	public RaycastHit hit;
	public Vector2 XY = new Vector2( 0, 0 );
	public Vector2 XYold = new Vector2( 0, 0 );
	public float alpha = 0.5f;

	// Update is called once per frame
	public virtual void Update () {
	
		// Idle cursor fades by 0.01 a frame: from 0.5 it is invisible after 50 unmoved frames.
		if( XY == XYold) alpha -=0.01f;
		else alpha = 0.5f;
		if(alpha < 0) alpha = 0;
	
		gameObject.guiTexture.color = new Color(alpha,alpha,alpha,alpha);

		// 32 pixel square centred on XY.
		guiTexture.pixelInset = new Rect( XY.x-16, XY.y-16, 32, 32);
		
		 // Construct a ray from the current cursor coordinates
        Ray ray = Camera.main.ScreenPointToRay (XY);
         
        // Perform the raycast and if it hits something tagged as an image...
        if (Physics.Raycast (ray, out hit, 100) && hit.transform.gameObject.CompareTag( "image" ))

        {
			hit.transform.GetComponent<resizeScript>().grow = true;
		}
		
		// Stored after use so the next frame can tell whether the cursor moved.
		XYold = XY;
		
    }
}
