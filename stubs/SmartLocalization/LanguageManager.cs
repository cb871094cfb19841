// Small working replacement of the SmartLocalization plug-in: the language files
// Resources/Language.CODE.txt beside the program hold "key=value" a line.
using System;
using System.Collections.Generic;
using System.IO;

namespace SmartLocalization
{
	public class LanguageManager
	{
		internal static LanguageManager instance;
		Dictionary<string, string> texts = new Dictionary<string, string>();

		public static LanguageManager Instance
		{
			get
			{
				if (instance == null) { instance = new LanguageManager(); instance.ChangeLanguage("en"); }
				return instance;
			}
		}

		// An empty or unknown code keeps the current language.
		public void ChangeLanguage(string languageCode)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", "Language." + languageCode + ".txt");
			if (string.IsNullOrEmpty(languageCode) || !File.Exists(file)) return;
			texts = new Dictionary<string, string>();
			foreach (string line in File.ReadAllLines(file))
			{
				int eq = line.IndexOf('=');
				if (eq > 0) texts[line.Substring(0, eq)] = line.Substring(eq + 1);
			}
		}

		public string GetTextValue(string key)
		{
			return key != null && texts.TryGetValue(key, out string value) ? value : null;
		}
	}
}
