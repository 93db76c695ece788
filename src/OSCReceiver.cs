/*
 * Receives OSC messages over UDP and turns them into scene actions. Start wires the UDPPacketIO
 * and Osc components on this object and registers one handler per address. Handlers only store
 * values in fields. Once per frame, Update applies them: it spins two named objects, places the
 * GUI cursor and hands back/next to CameraControl.
 */
using UnityEngine;

[System.Serializable]
public class OSCReceiver : MonoBehaviour
{

	public string RemoteIP = "127.0.0.1"; //127.0.0.1 signifies a local host (if testing locally
	public int SendToPort = 57131; //the port you will be sending from
	public int ListenerPort = 57130; //the port you will be listening on
	public Transform controller;
	private Osc handler;
	private int sig1;
	private int sig2;
	public GameObject cursor;
	public Vector2 XY = new Vector2(0, 0);
	public bool back = false;
	public bool next = false;
	
	public virtual void Awake () {
		cursor = GameObject.Find( "GUICursor" );
	}

	public virtual void Start ()
	{
		// Both components are fetched by type name from this GameObject, and udp is initialised
		// before it is handed to handler.init.
		UDPPacketIO udp = (UDPPacketIO)GetComponent("UDPPacketIO");
		udp.init(RemoteIP, SendToPort, ListenerPort);
		handler = (Osc)GetComponent("Osc");
		handler.init(udp);
	
		
		handler.SetAddressHandler("/1/xy1", OnXY);
		handler.SetAddressHandler("/1/push1", OnPush1);
		handler.SetAddressHandler("/1/push2", OnPush2);
		handler.SetAddressHandler("/1/push3", OnPush3);
	
	}

	public virtual void Update(){
		
		GameObject Cube1 = GameObject.Find( "Cube1" );
		
		Cube1.transform.Rotate( 0, sig1 , 0 );
		
		GameObject Sphere1 = GameObject.Find( "Sphere1" );
		Sphere1.transform.Rotate( 0, sig2 , 0 );
		
		// XY is scaled to a 1024x768 area with y flipped, so (0.5, 0.25) becomes (512, 576).
		cursor.GetComponent<mouseGUI>().XY = new Vector2( XY.x * 1024, (1 - XY.y) * 768 );
		
		GetComponent<CameraControl>().back = back;
		GetComponent<CameraControl>().next = next;
		// The flags are cleared after copying, so each message triggers one slide change.
		back = false;
		next = false;
		
    }
	
	public virtual void OnXY(OscMessage oscMessage) {
		XY = new Vector2( System.Convert.ToSingle(oscMessage.Values[0]), System.Convert.ToSingle(oscMessage.Values[1]));
	}
	
	public virtual void OnPush1(OscMessage oscMessage) {
		
		// The value is negated and rounded into Cube1's spin in degrees per frame, so 1.0 gives
		// -1.
		sig1 = System.Convert.ToInt32( -System.Convert.ToDouble(oscMessage.Values[0]) );
		
		//slides back
		if( System.Convert.ToDouble(oscMessage.Values[0]) == 0) back = true; 
	}
	
	public virtual void OnPush2(OscMessage oscMessage) {
		sig2 = System.Convert.ToInt32( oscMessage.Values[0] );
	}
	
	public virtual void OnPush3(OscMessage oscMessage) {
		// Push3 also writes sig2, so it shares Sphere1's spin with Push2, and whichever message
		// arrived last wins.
		sig2 = System.Convert.ToInt32( -System.Convert.ToDouble(oscMessage.Values[0]) );
		
		//slides forward
		if( System.Convert.ToDouble(oscMessage.Values[0]) == 0) next = true;
	}
	
	public virtual void Main() {
		Debug.Log( "Running" );
	}
		
}
