// Stand-in for the Unity engine: only the members that the scripts and the player call,
// computed for real. No renderer; box colliders only.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public record struct Vector2(float x, float y)
	{
		public override string ToString() => $"({x:F0}, {y:F0})";
	}

	public record struct Vector3(float x, float y, float z)
	{
		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public float magnitude => (float)Math.Sqrt(Dot(this, this));
		/// <summary>
		/// Unity returns the zero vector when the length is near zero, but here a zero vector
		/// divides by zero and gives NaN.
		/// </summary>
		public Vector3 normalized => this * (1 / magnitude);
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";

		// One frame of a critically damped spring.
		public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime) {
			// Unlike Unity's SmoothDamp, this has no maxSpeed limit and no check that stops the
			// result from passing the target.
			float omega = 2 / smoothTime, k = omega * Time.deltaTime;
			float decay = 1 / (1 + k + 0.48f * k * k + 0.235f * k * k * k);
			Vector3 change = current - target;
			Vector3 temp = (currentVelocity + change * omega) * Time.deltaTime;
			currentVelocity = (currentVelocity - temp * omega) * decay;
			return target + (change + temp) * decay;
		}
	}

	public record struct Color(float r, float g, float b, float a);

	public record struct Rect(float x, float y, float width, float height);

	public record struct Ray(Vector3 origin, Vector3 direction);

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Time
	{
		/// <summary>
		/// This stub fixes the frame time at one sixtieth of a second, whereas Unity measures each
		/// frame's real duration.
		/// </summary>
		public static float deltaTime = 1f / 60;
		public static int frameCount;
	}

	public static class Input
	{
		static readonly int[] upFrame = { -1, -1, -1 };
		// The player's: the button reads as released during the next frame.
		public static void SetMouseButtonUp(int button) => upFrame[button] = Time.frameCount + 1;
		public static bool GetMouseButtonUp(int button) => upFrame[button] == Time.frameCount;
	}

	public class GameObject
	{
		internal static readonly List<GameObject> all = new();
		internal readonly List<Component> components = new();
		public string name, tag = "Untagged";
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			all.Add(this);
			transform = AddComponent<Transform>();
		}

		public static GameObject Find(string name) => all.Find(g => g.name == name);
		public bool CompareTag(string tag) => this.tag == tag;
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public GUITexture guiTexture => gameObject.guiTexture;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component GetComponent(string type) => gameObject.components.Find(c => c.GetType().Name == type);
	}

	// The engine calls Awake, Start and Update by name, so none is declared here.
	public class MonoBehaviour : Component { }

	public class BoxCollider : Component { }

	public class GUITexture : Component
	{
		public Color color;
		public Rect pixelInset;
	}

	public class Transform : Component
	{
		public Vector3 position, localScale = new Vector3(1, 1, 1);
		public Vector3 right = new Vector3(1, 0, 0), up = new Vector3(0, 1, 0), forward = new Vector3(0, 0, 1);

		public Vector3 TransformPoint(Vector3 p) => position + right * (p.x * localScale.x) + up * (p.y * localScale.y) + forward * (p.z * localScale.z);

		public void LookAt(Vector3 point) {
			Vector3 f = point - position;
			if (f.magnitude == 0) return;
			forward = f.normalized;
			right = Vector3.Cross(new Vector3(0, 1, 0), forward).normalized;
			up = Vector3.Cross(forward, right);
		}

		// Degrees about its own axes: y, then x, then z, as Unity's Euler angles.
		public void Rotate(float xAngle, float yAngle, float zAngle) {
			Turn(ref forward, ref right, yAngle);
			Turn(ref up, ref forward, xAngle);
			Turn(ref right, ref up, zAngle);
		}

		// Turns axis a towards axis b.
		static void Turn(ref Vector3 a, ref Vector3 b, float degrees) {
			float c = (float)Math.Cos(degrees * Math.PI / 180), s = (float)Math.Sin(degrees * Math.PI / 180);
			Vector3 turned = a * c + b * s;
			b = b * c - a * s;
			a = turned;
		}
	}

	public class Camera : Component
	{
		/// <summary>
		/// With no object tagged MainCamera this throws, whereas Unity's Camera.main gives null.
		/// </summary>
		public static Camera main => GameObject.all.Find(g => g.CompareTag("MainCamera")).GetComponent<Camera>();

		// A 1024x768 screen, origin bottom-left, 60 degrees high.
		public Ray ScreenPointToRay(Vector2 position) {
			float h = (float)Math.Tan(Math.PI / 6);
			// The screen size and field of view are fixed here, while Unity uses the camera's own
			// fieldOfView and the real screen.
			Vector3 direction = transform.forward + transform.right * ((position.x / 512 - 1) * h * 4 / 3) + transform.up * ((position.y / 384 - 1) * h);
			return new Ray(transform.position, direction.normalized);
		}
	}

	public static class Physics
	{
		// The nearest box collider ahead; each box has its object's scale and turn.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			foreach (GameObject g in GameObject.all) {
				if (g.GetComponent<BoxCollider>() == null) continue;
				Transform box = g.transform;
				float near = 0, far = maxDistance;
				foreach ((Vector3 axis, float size) in new[] { (box.right, box.localScale.x), (box.up, box.localScale.y), (box.forward, box.localScale.z) }) {
					float p = Vector3.Dot(ray.origin - box.position, axis), d = Vector3.Dot(ray.direction, axis);
					float t1 = (-size / 2 - p) / d, t2 = (size / 2 - p) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far) {
					maxDistance = near;
					hitInfo.transform = box;
				}
			}
			return hitInfo.transform != null;
		}
	}
}
