// Stands in for the Unity engine (part: PlayerPrefs, kept in a text file: one "type<TAB>key<TAB>value" line per key).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> store;

		// The file in use: $PLAYERPREFS_PATH, else $HOME/.local/share/sniper/PlayerPrefs.txt.
		public static string StandInPath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH");
				if (!string.IsNullOrEmpty(p)) return p;
				string home = Environment.GetEnvironmentVariable("HOME");
				if (string.IsNullOrEmpty(home)) home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
				return Path.Combine(home, ".local", "share", "sniper", "PlayerPrefs.txt");
			}
		}

		static Dictionary<string, object> Store => store ?? Reload();

		internal static Dictionary<string, object> Reload()
		{
			store = new Dictionary<string, object>();
			if (!File.Exists(StandInPath)) return store;
			foreach (string line in File.ReadAllLines(StandInPath, Encoding.UTF8))
			{
				string[] f = line.Split('\t');
				string key = Unescape(f[1]), val = Unescape(f[2]);
				store[key] = f[0] == "int" ? int.Parse(val, CultureInfo.InvariantCulture) : (object)val;
			}
			return store;
		}

		static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		static string Unescape(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char c = s[++i];
					sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
				}
				else sb.Append(s[i]);
			}
			return sb.ToString();
		}

		static void Save()
		{
			var sb = new StringBuilder();
			foreach (var kv in Store)
			{
				string type = kv.Value is int ? "int" : "string";
				string val = Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(val)).Append('\n');
			}
			string path = StandInPath;
			string dir = Path.GetDirectoryName(Path.GetFullPath(path));
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			File.WriteAllText(path, sb.ToString(), new UTF8Encoding(false));
		}

		/// <summary>
		/// Each set or delete rewrites the whole file at once in this stub, whereas Unity keeps
		/// changes in memory until PlayerPrefs.Save is called or the application quits.
		/// </summary>
		static void Set(string key, object value) { Store[key] = value; Save(); }
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value ?? "");
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => Store.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => Store.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static bool HasKey(string key) => Store.ContainsKey(key);
		public static void DeleteKey(string key) { Store.Remove(key); Save(); }
	}
}
