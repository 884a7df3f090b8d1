// Stands in for the Unity engine (part: Input set by the host, Touch, KeyCode, Screen).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
		RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308,
		Menu = 319, Mouse0 = 323, Mouse1 = 324, Mouse2 = 325,
	}

	public static class Input
	{
		// what the host asked for (applied at the start of the next frame)
		static Vector2 wantPos;
		static bool wantDown;
		static readonly HashSet<KeyCode> wantKeys = new HashSet<KeyCode>();
		// this frame's state
		static Vector2 pos, prevPos;
		static bool down, wasDown;
		static HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		static Touch[] current = new Touch[0];

		public static bool multiTouchEnabled { get; set; } = true;

		public static void StandInPointer(Vector2 screenPos, bool down) { wantPos = screenPos; wantDown = down; }
		public static void StandInKey(KeyCode k) { wantKeys.Add(k); }

		internal static void Advance()
		{
			prevPos = pos; wasDown = down;
			pos = wantPos; down = wantDown;
			keysUp = keysDown;
			keysDown = new HashSet<KeyCode>(wantKeys);
			wantKeys.Clear();
			// Unity reports no touches for a mouse, but here the one pointer also shows up as a
			// single touch.
			if (down)
			{
				TouchPhase ph = !wasDown ? TouchPhase.Began : pos != prevPos ? TouchPhase.Moved : TouchPhase.Stationary;
				current = new[] { new Touch { position = pos, deltaPosition = wasDown ? pos - prevPos : Vector2.zero, phase = ph } };
			}
			else if (wasDown)
				current = new[] { new Touch { position = pos, deltaPosition = pos - prevPos, phase = TouchPhase.Ended } };
			else current = new Touch[0];
		}
		internal static void Reset()
		{
			wantPos = pos = prevPos = Vector2.zero; wantDown = down = wasDown = false;
			wantKeys.Clear(); keysDown = new HashSet<KeyCode>(); keysUp = new HashSet<KeyCode>();
			current = new Touch[0]; multiTouchEnabled = true;
		}

		public static Vector3 mousePosition => new Vector3(pos.x, pos.y, 0f);
		/// <summary>
		/// Only the left button exists here: buttons 1 and 2 are always false, unlike Unity.
		/// </summary>
		public static bool GetMouseButton(int button) => button == 0 && down;
		public static bool GetMouseButtonDown(int button) => button == 0 && down && !wasDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && !down && wasDown;
		public static int touchCount => current.Length;
		public static Touch[] touches => (Touch[])current.Clone();
		public static Touch GetTouch(int index)
		{
			if (index < 0 || index >= current.Length) throw new UnityException("Index out of bounds.");
			return current[index];
		}
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720; Unity reports the real window size.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
	}
}
