// Small working replacement of Smart Localization (SmartLocalization): texts by key from the game's language file.
using System;
using System.Collections.Generic;
using System.IO;

namespace SmartLocalization
{
    public class LanguageManager
    {
        static LanguageManager instance;

        Dictionary<string, string> texts = new Dictionary<string, string>();

        public static LanguageManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LanguageManager();
                }
                return instance;
            }
        }

        // Localization/Language.en.txt beside the program: lines key=value, blank lines and # comments skipped.
        LanguageManager()
        {
            string path = Path.Combine(AppContext.BaseDirectory, "Localization", "Language.en.txt");
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.Trim().Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                int i = line.IndexOf('=');
                if (i > 0)
                {
                    texts[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
                }
            }
        }

        // null for a key the file does not have
        public string GetTextValue(string key)
        {
            string value;
            return texts.TryGetValue(key, out value) ? value : null;
        }
    }
}
