// Stands in for Unity's Android bridge (AndroidJavaObject, AndroidJavaClass) and the phone's ad, pay and sign-in SDK
// behind it ("com.sdkcallnov.UnityCallNovOnline", "paycom.paynovnew.PayCallNovOnline", "com.unity3d.player.UnityPlayer").
// Nothing is shown: each call prints a line "[SDK] ..." to EngineLoop.Log, and the SDK's answers reach the handle
// GameObjects as SendMessage("handleResult", ...) at the next frame, as the SDK's UnitySendMessage does.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		internal readonly string className;

		public AndroidJavaObject(string className)
		{
			this.className = className;
		}

		public void CallStatic(string methodName, params object[] args)
		{
			PhoneSdk.Call(className, methodName, args);
		}

		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
		{
			object result = PhoneSdk.Call(className, methodName, args);
			return result is ReturnType ? (ReturnType)result : default(ReturnType);
		}

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			object result = PhoneSdk.GetStatic(className, fieldName);
			return result is FieldType ? (FieldType)result : default(FieldType);
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}

	public static class PhoneSdk
	{
		// Whether doCharge answers "paid". Only a test's own code may set it; the game, host, settings and save never do.
		public static bool AnswerPaid = false;

		// The shown video icon's screen rectangle (pixels, origin bottom-left like Input's touch positions), or null.
		public static Rect? IconRect;

		const string AdClass = "com.sdkcallnov.UnityCallNovOnline";
		const string PayClass = "paycom.paynovnew.PayCallNovOnline";
		const string PlayerClass = "com.unity3d.player.UnityPlayer";

		static string adHandle, payHandle;

		// Forgets the handles, the icon and AnswerPaid (for EngineLoop.Reset).
		internal static void Reset()
		{
			AnswerPaid = false;
			IconRect = null;
			adHandle = payHandle = null;
		}

		internal static object GetStatic(string className, string fieldName)
		{
			return className == PlayerClass && fieldName == "currentActivity" ? new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity") : null;
		}

		internal static object Call(string className, string method, object[] a)
		{
			if (className == AdClass)
			{
				switch (method)
				{
				case "setHandleName":	// (activity, name)
					adHandle = (string)a[1];
					Print("setHandleName " + adHandle);
					return null;
				case "showFullAd":		// (activity, type)
				case "shareFb":			// (activity)
					Print(method + (a.Length > 1 ? " " + a[1] : ""));
					return null;
				case "showExitDialog":	// (activity, message)
					Print("showExitDialog " + a[1]);
					return null;
				case "showAlertDialog":	// (message)
					Print("showAlertDialog " + a[0]);
					return null;
				case "showVideo":		// (activity, type): the player watches it to the end
					Print("showVideo " + a[1]);
					Answer(adHandle, "1");
					return null;
				case "showVideoIcon":	// (image, position, x, y, w, h, animation)
					IconRect = new Rect(Convert.ToSingle(a[2]), Convert.ToSingle(a[3]), Convert.ToSingle(a[4]), Convert.ToSingle(a[5]));
					Print("showVideoIcon " + a[0] + " position " + a[1] + " at x " + a[2] + " y " + a[3] + " w " + a[4] + " h " + a[5]);
					return null;
				case "checkVideoIconClick":	// (x, y)
					return IconRect != null && IconRect.Value.Contains(new Vector2(Convert.ToSingle(a[0]), Convert.ToSingle(a[1])));
				case "hiddenVideoIcon":
					IconRect = null;
					Print("hiddenVideoIcon");
					return null;
				}
			}
			else if (className == PayClass)
			{
				switch (method)
				{
				case "setHandleName":	// (name)
					payHandle = (string)a[0];
					Print("setHandleName " + payHandle);
					return null;
				case "doCharge":		// (payid, sku)
					Print("doCharge " + a[0] + " " + a[1]);
					Answer(payHandle, (AnswerPaid ? "1," : "0,") + a[0] + "," + a[1]);
					return null;
				}
			}
			Print(method);
			return null;
		}

		static void Answer(string handle, string result)
		{
			EngineLoop.Post(() =>
			{
				GameObject go = GameObject.Find(handle);
				if (go != null)
					go.SendMessage("handleResult", result);
			});
		}

		static void Print(string text)
		{
			EngineLoop.Log.WriteLine("[SDK] " + text);
		}
	}
}
