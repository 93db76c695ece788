/*
 * Runs the scene the player builds, inside a single process. The static constructor builds it
 * once, and the tests then drive it: frames through Player.Frame, mouse and head input through
 * Player.Command, and pad input either as real OSC datagrams or by writing the receiver's XY.
 * Scene state carries over between tests, so each test sets the slide or pointer it needs before
 * running frames.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

// One scene for the process, as the OSC port binds once.
public class SlideShowTests
{
	static readonly CameraControl control;
	static readonly OSCReceiver receiver;
	static readonly mouseGUI cursor;

	static SlideShowTests() {
		Player.Build();
		control = GameObject.Find("Main Camera").GetComponent<CameraControl>();
		receiver = control.GetComponent<OSCReceiver>();
		cursor = GameObject.Find("GUICursor").GetComponent<mouseGUI>();
	}

	static void Run(int frames) {
		for (int i = 0; i < frames; i++) Player.Frame();
	}

	// Runs frames until done, as the OSC thread delivers in its own time.
	static void Until(Func<bool> done) {
		// Gives up after 200 tries, about a second of sleeping, and the final Assert reports the
		// timeout.
		for (int i = 0; i < 200 && !done(); i++) {
			Thread.Sleep(5);
			Player.Frame();
		}
		Assert.True(done());
	}

	static void AssertNear(Vector3 expected, Vector3 actual) {
		Assert.True((expected - actual).magnitude < 0.01f, expected + " != " + actual);
	}

	// One OSC message of float arguments to the listener port.
	static void Pad(string address, params float[] args) {
		List<byte> packet = new List<byte>();
		// With two floats the type tag is ",ff". The do-while always adds a zero, so "/1/push3",
		// at 8 bytes, gets four zeros, which matches the receiver's (end + 4) & ~3.
		foreach (string text in new[] { address, ",".PadRight(args.Length + 1, 'f') }) {
			packet.AddRange(Encoding.ASCII.GetBytes(text));
			do packet.Add(0); while (packet.Count % 4 != 0);
		}
		foreach (float a in args) {
			byte[] bytes = BitConverter.GetBytes(a);
			// OSC floats are big-endian, and this reversal assumes a little-endian host.
			Array.Reverse(bytes);
			packet.AddRange(bytes);
		}
		using (UdpClient udp = new UdpClient()) udp.Send(packet.ToArray(), packet.Count, "localhost", receiver.ListenerPort);
	}

	[Fact]
	public void MouseReleasesStepAndWrap() {
		control.currentSlide = 0;
		foreach (int expected in new[] { 1, 2, 0 }) {
			Player.Command("0");
			// Command marks frame frameCount + 1, so only the first of these frames sees the
			// release, and the second proves the slide does not step twice.
			Run(2);
			Assert.Equal(expected, control.currentSlide);
		}
		Player.Command("1");
		Run(2);
		Assert.Equal(2, control.currentSlide);
	}

	[Fact]
	public void CameraSettlesBehindTheSlideLookingAtIt() {
		control.currentSlide = 2;
		// Three hundred frames of 1/60 s give SmoothDamp five seconds to settle 4 units behind the
		// slide, which Build turned 40 degrees.
		Run(300);
		Transform slide = control.slideArray[2];
		AssertNear(slide.position - slide.forward * 4, control.transform.position);
		AssertNear(slide.forward, control.transform.forward);
		control.currentSlide = 0;
		Run(1);
		Assert.True(Vector3.Dot(slide.forward, control.transform.forward) > 0.9f);
	}

	[Fact]
	public void PadStepsSlidesTurnsObjectsAndMovesTheCursor() {
		control.currentSlide = 1;
		Transform cube = GameObject.Find("Cube1").transform, sphere = GameObject.Find("Sphere1").transform;
		Vector3 facing = sphere.forward;
		Pad("/1/push3", 1);
		Until(() => sphere.forward != facing);
		Assert.Equal(1, control.currentSlide);
		Pad("/1/push3", 0);
		Until(() => control.currentSlide == 2);
		facing = cube.forward;
		Pad("/1/push1", 1);
		Until(() => cube.forward != facing);
		Pad("/1/push1", 0);
		Until(() => control.currentSlide == 1);
		Pad("/2/push3", 0);
		Pad("/1/xy1", 0.5f, 0.25f);
		// x is 0.5 × 1024 = 512, and y is (1 − 0.25) × 768 = 576.
		Until(() => cursor.XY == new Vector2(512, 576));
		Assert.Equal(1, control.currentSlide);
	}

	[Fact]
	public void CursorFadesWhenIdleAndShowsWhenMoved() {
		receiver.XY = new Vector2(0.3f, 0.3f);
		Run(41);
		Assert.True(cursor.guiTexture.color.a > 0);
		Run(10);
		Assert.Equal(0, cursor.guiTexture.color.a, 3);
		receiver.XY = new Vector2(0.5f, 0.5f);
		Run(1);
		Assert.Equal(0.5f, cursor.guiTexture.color.a, 3);
	}

	[Fact]
	public void PointedImageGrowsToMaxThenShrinksToMin() {
		control.currentSlide = 0;
		receiver.XY = new Vector2(0.1f, 0.1f);
		Run(300);
		resizeScript image = GameObject.Find("Image0").GetComponent<resizeScript>();
		// The screen centre points down the camera's axis at Image0.
		receiver.XY = new Vector2(0.5f, 0.5f);
		Run(20);
		Assert.Equal(image.maxSize, image.transform.localScale.x, 3);
		receiver.XY = new Vector2(0.1f, 0.1f);
		Run(150);
		AssertNear(new Vector3(image.minSize, image.minSize, image.thickness), image.transform.localScale);
	}

	[Fact]
	public void HeadShiftsTheViewAndTheTextFollowsOnTheFirstTwoSlides() {
		Transform text = GameObject.Find("Text").transform, slide = control.slideArray[1];
		control.currentSlide = 1;
		Player.Command("head 2");
		Run(300);
		AssertNear(slide.position - slide.forward * 4 + slide.right * 2, control.headPosition);
		Assert.Equal(control.headPosition.x, text.position.x, 3);
		control.kinectOn = false;
		Run(300);
		AssertNear(slide.position - slide.forward * 4, control.headPosition);
		control.kinectOn = true;
		float x = text.position.x;
		control.currentSlide = 2;
		Run(300);
		Assert.Equal(x, text.position.x);
		Assert.True(Math.Abs(control.headPosition.x - x) > 1);
	}
}
