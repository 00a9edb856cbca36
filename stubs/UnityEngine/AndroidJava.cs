// Stand-in for Unity's Android Java bridge (AndroidJavaObject, AndroidJavaClass). No Java VM runs
// here: it answers only the Java classes that the game names, Unity's player activity and the
// ConsoliAds advertising-id helper, whose request to generate an id is taken (true). Any other
// class or member throws, as a missing one does on a phone.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		const string UnityPlayer = "com.unity3d.player.UnityPlayer";
		const string AdvertisingIdHelper = "com.consoliadsplugin.helper.AdvertisingIDUnityWrapper";

		readonly string className;

		public AndroidJavaObject(string className, params object[] args) { this.className = className; }

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			if (className == UnityPlayer && fieldName == "currentActivity")
				return (FieldType)(object)new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
			throw Missing(fieldName);
		}

		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
		{
			if (className == AdvertisingIdHelper && methodName == "getInstance")
				return (ReturnType)(object)new AndroidJavaObject(AdvertisingIdHelper);
			throw Missing(methodName);
		}

		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			if (className == AdvertisingIdHelper && methodName == "generateAdvertisingId")
				return (ReturnType)(object)true;
			throw Missing(methodName);
		}

		public void Dispose() { }

		Exception Missing(string member) => new InvalidOperationException("no Java member " + className + "." + member);
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
