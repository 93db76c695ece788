// The start, in the engine's place: lays out the scene that the scripts look up by name and
// calls their Awake, Start and Update as Unity does.
using System;
using System.Threading;
using UnityEngine;

public static class Player
{
	public static void Build() {
		GameObject cam = Make("Main Camera", new Vector3(0, 0, -4));
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		CameraControl control = cam.AddComponent<CameraControl>();
		control.kinectOn = true;
		cam.AddComponent<UDPPacketIO>();
		cam.AddComponent<Osc>();
		cam.AddComponent<OSCReceiver>();
		Make("CamTarget");
		Make("Head");
		GameObject cursor = Make("GUICursor");
		cursor.AddComponent<GUITexture>();
		cursor.AddComponent<mouseGUI>();
		// Beside the first image, not between it and the camera.
		Make("Cube1", new Vector3(-2.5f, 0, 0)).AddComponent<BoxCollider>();
		Make("Sphere1", new Vector3(2.5f, 0, 0)).AddComponent<BoxCollider>();
		control.slideArray = new Transform[3];
		control.slideAmt = 2;
		for (int i = 0; i < 3; i++) {
			GameObject slide = Make("Slide" + i, new Vector3(10 * i, 0, 0));
			slide.transform.Rotate(0, 20 * i, 0);
			slide.AddComponent<slideScript>();
			control.slideArray[i] = slide.transform;
			GameObject image = Make("Image" + i, slide.transform.position);
			image.tag = "image";
			image.AddComponent<BoxCollider>();
			image.AddComponent<resizeScript>();
		}
		Make("Text", new Vector3(0, 1, 0)).AddComponent<textFollowME>();
		Send("Awake");
		Send("Start");
	}

	static GameObject Make(string name, Vector3 position = default) {
		GameObject made = new GameObject(name);
		made.transform.position = position;
		return made;
	}

	// Calls the message on every component that declares it.
	static void Send(string message) {
		foreach (GameObject g in GameObject.all)
			foreach (Component c in g.components)
				c.GetType().GetMethod(message, Type.EmptyTypes)?.Invoke(c, null);
	}

	public static void Frame() {
		Time.frameCount++;
		Send("Update");
	}

	public static void Command(string line) {
		float x;
		line = line.Trim();
		if (line == "0" || line == "1") Input.SetMouseButtonUp(line[0] - '0');
		else if (line.StartsWith("head ") && float.TryParse(line.Substring(5), out x))
			Find("Head").position = new Vector3(x, 0, 0);
	}

	static string Show() {
		CameraControl control = Find("Main Camera").GetComponent<CameraControl>();
		mouseGUI cursor = Find("GUICursor").GetComponent<mouseGUI>();
		return $"slide {control.currentSlide} camera {control.transform.position} head {control.headPosition} cursor {cursor.XY} alpha {cursor.alpha:F2}"
			+ $" cube {Find("Cube1").forward} sphere {Find("Sphere1").forward} images {Find("Image0").localScale} {Find("Image1").localScale}"
			+ $" {Find("Image2").localScale} text {Find("Text").position.x:F2}";
	}

	static Transform Find(string name) => GameObject.Find(name).transform;

	// Frames run on a timer, about 60 a second; standard input is read meanwhile.
	public static void Main() {
		Build();
		object scene = new object();
		using (new Timer(_ => { lock (scene) { Frame(); if (Time.frameCount % 30 == 0) Console.WriteLine(Show()); } }, null, 0, 1000 / 60)) {
			string line;
			while ((line = Console.ReadLine()) != null) lock (scene) Command(line);
		}
	}
}
