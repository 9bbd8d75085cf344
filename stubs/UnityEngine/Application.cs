// Stand-in for the Unity engine: the system language, PlayerPrefs kept in a file, and the UI namespace.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using LitJson;

namespace UnityEngine
{
	public enum SystemLanguage { English, Korean, Japanese }

	public static class Application
	{
		/// <summary>
		/// Any language but Korean or Japanese reads as English here, where Unity reports the
		/// actual language.
		/// </summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
				{
				case "ko": return SystemLanguage.Korean;
				case "ja": return SystemLanguage.Japanese;
				default: return SystemLanguage.English;
				}
			}
		}
	}

	public static class PlayerPrefs
	{
		static readonly string file = Path.Combine(System.AppContext.BaseDirectory, "prefs.json");

		static Dictionary<string, int> Read()
		{
			return File.Exists(file) ? JsonMapper.ToObject<Dictionary<string, int>>(File.ReadAllText(file)) : new Dictionary<string, int>();
		}

		public static int GetInt(string key)
		{
			int value;
			Read().TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			File.WriteAllText(file, JsonMapper.ToJson(prefs));
		}
	}
}

namespace UnityEngine.UI { }
