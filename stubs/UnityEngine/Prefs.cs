// Stand-in for the Unity engine: PlayerPrefs, kept in a plain text file (key, type and value a line) at PlayerPrefs.path.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine {

public static class PlayerPrefs {
	static readonly SortedDictionary<string, KeyValuePair<string, string>> values = new SortedDictionary<string, KeyValuePair<string, string>>(StringComparer.Ordinal);
	static string m_path;

	// Setting it loads that file (none yet: empty); null keeps prefs in memory only.
	public static string path {
		get { return m_path; }
		set { m_path = value; Reload(); }
	}

	public static string GetString(string key) { return GetString(key, ""); }
	public static string GetString(string key, string defaultValue) { return Get(key, "string") ?? defaultValue; }

	public static int GetInt(string key) { return GetInt(key, 0); }

	public static int GetInt(string key, int defaultValue) {
		string v = Get(key, "int");
		int i;
		return v != null && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : defaultValue;
	}

	public static void SetString(string key, string value) { Set(key, "string", value ?? ""); }
	public static void SetInt(string key, int value) { Set(key, "int", value.ToString(CultureInfo.InvariantCulture)); }

	public static bool HasKey(string key) { return values.ContainsKey(key); }

	public static void Save() {
		if (m_path == null) return;
		StringBuilder sb = new StringBuilder();
		foreach (KeyValuePair<string, KeyValuePair<string, string>> e in values)
			sb.Append(Escape(e.Key)).Append('\t').Append(e.Value.Key).Append('\t').Append(Escape(e.Value.Value)).Append('\n');
		File.WriteAllText(m_path, sb.ToString());
	}

	// Back to what the file holds (used by Engine.Reset, like a restart of the game).
	internal static void Reload() {
		values.Clear();
		if (m_path == null || !File.Exists(m_path)) return;
		foreach (string line in File.ReadAllLines(m_path)) {
			string[] parts = line.Split('\t');
			if (parts.Length != 3) continue;
			values[Unescape(parts[0])] = new KeyValuePair<string, string>(parts[1], Unescape(parts[2]));
		}
	}

	static string Get(string key, string type) {
		KeyValuePair<string, string> v;
		return values.TryGetValue(key, out v) && v.Key == type ? v.Value : null;
	}

	static void Set(string key, string type, string value) {
		values[key] = new KeyValuePair<string, string>(type, value);
		// Each set writes the whole file at once. Unity keeps changes in memory until Save is
		// called or the app quits normally.
		Save();
	}

	static string Escape(string s) {
		return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
	}

	static string Unescape(string s) {
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < s.Length; i++) {
			char c = s[i];
			if (c != '\\' || i + 1 >= s.Length) { sb.Append(c); continue; }
			char n = s[++i];
			sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
		}
		return sb.ToString();
	}
}

}
