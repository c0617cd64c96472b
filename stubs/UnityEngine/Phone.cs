// Stand-in for the Unity engine: the phone side - SystemInfo, iPhoneSettings, iPhoneKeyboard, and JavaVM/JNI with the Unity player's activity and an ad adapter that only prints.
using System;
using System.Collections.Generic;

namespace UnityEngine {

public static class SystemInfo {
	const string Default = "Android OS 2.3.3 / API-10";

	public static string operatingSystem { get; set; } = Default;

	internal static void Reset() { operatingSystem = Default; }
}

public static class iPhoneSettings {
	public static bool screenCanDarken = true;
}

public static class iPhoneKeyboard {
	public static bool autorotateToPortrait = true;
	public static bool autorotateToPortraitUpsideDown = true;
	public static bool autorotateToLandscapeLeft = true;
	public static bool autorotateToLandscapeRight = true;

	internal static void Reset() {
		autorotateToPortrait = autorotateToPortraitUpsideDown = autorotateToLandscapeLeft = autorotateToLandscapeRight = true;
	}
}

public static class JavaVM {
	public static int AttachCurrentThread() { return 0; }
}

// Handles for Java classes, members and objects. The Unity player class has the static field
// currentActivity; any object whose "showAd" or "removeAd" method is called stands for the ad
// adapter and prints that the ad was shown or removed. Ads themselves are not rebuilt.
public static class JNI {
	const string PlayerClass = "com/unity3d/player/UnityPlayer";
	static readonly List<string> classes = new List<string>();
	static readonly List<KeyValuePair<string, string>> members = new List<KeyValuePair<string, string>>();
	static readonly Dictionary<long, string> objects = new Dictionary<long, string>();
	static long nextObject = 0x10000;
	static IntPtr activity = IntPtr.Zero;

	public static IntPtr FindClass(string name) {
		int i = classes.IndexOf(name);
		if (i < 0) { classes.Add(name); i = classes.Count - 1; }
		return new IntPtr(i + 1);
	}

	public static int GetStaticFieldID(IntPtr clazz, string name, string sig) { return Member(clazz, name); }

	public static IntPtr GetStaticObjectField(IntPtr clazz, int fieldID) {
		if (ClassName(clazz) != PlayerClass || MemberName(fieldID) != "currentActivity") return IntPtr.Zero;
		if (activity == IntPtr.Zero) activity = NewHandle("android/app/Activity");
		return activity;
	}

	public static int GetMethodID(IntPtr clazz, string name, string sig) { return Member(clazz, name); }

	public static IntPtr NewObject(IntPtr clazz, int methodID, params object[] args) {
		return ClassName(clazz) == null ? IntPtr.Zero : NewHandle(ClassName(clazz));
	}

	public static IntPtr CallObjectMethod(IntPtr obj, int methodID, params object[] args) {
		if (!objects.ContainsKey(obj.ToInt64())) return IntPtr.Zero;
		string method = MemberName(methodID);
		if (method == "showAd") Engine.Emit("ad: shown");
		else if (method == "removeAd") Engine.Emit("ad: removed");
		return IntPtr.Zero;
	}

	internal static void Reset() {
		classes.Clear();
		members.Clear();
		objects.Clear();
		activity = IntPtr.Zero;
	}

	static string ClassName(IntPtr clazz) {
		long i = clazz.ToInt64() - 1;
		return i >= 0 && i < classes.Count ? classes[(int)i] : null;
	}

	static int Member(IntPtr clazz, string name) {
		KeyValuePair<string, string> m = new KeyValuePair<string, string>(ClassName(clazz), name);
		int i = members.IndexOf(m);
		if (i < 0) { members.Add(m); i = members.Count - 1; }
		return i + 1;
	}

	static string MemberName(int id) { return id >= 1 && id <= members.Count ? members[id - 1].Value : null; }

	static IntPtr NewHandle(string className) {
		long h = nextObject++;
		objects[h] = className;
		return new IntPtr(h);
	}
}

}
