// Stand-in for the localization add-on: the game's terms from its CSV file (Resources/I2Languages.csv,
// a row per term and a column per language) in the current language, kept in PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        static string[] languages;
        static Dictionary<string, string[]> terms;

        static void Load()
        {
            if (terms != null) return;
            terms = new Dictionary<string, string[]>();
            var rows = ReadCsv(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "I2Languages.csv")));
            languages = rows[0].GetRange(1, rows[0].Count - 1).ToArray();
            for (int i = 1; i < rows.Count; i++)
                terms[rows[i][0]] = rows[i].GetRange(1, rows[i].Count - 1).ToArray();
        }

        // Spanish until a language is chosen.
        public static string CurrentLanguage
        {
            get
            {
                Load();
                return languages[PlayerPrefs.GetInt("I2 Language", 0)];
            }
            set
            {
                Load();
                int i = Array.IndexOf(languages, value);
                if (i >= 0) PlayerPrefs.SetInt("I2 Language", i);
            }
        }

        // An unknown term gives an empty text.
        public static string GetTermTranslation(string Term, bool FixForRTL = true)
        {
            // In this stub, FixForRTL is ignored and the text comes back as stored. I2
            // Localization reorders right-to-left text for display when FixForRTL is true.
            Load();
            string[] texts;
            if (Term == null || !terms.TryGetValue(Term, out texts)) return "";
            int i = PlayerPrefs.GetInt("I2 Language", 0);
            return i < texts.Length ? texts[i] : "";
        }

        static List<List<string>> ReadCsv(string text)
        {
            var rows = new List<List<string>>();
            var row = new List<string>();
            var field = new System.Text.StringBuilder();
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quoted)
                {
                    if (c == '"' && i + 1 < text.Length && text[i + 1] == '"') { field.Append('"'); i++; }
                    else if (c == '"') quoted = false;
                    else field.Append(c);
                }
                else if (c == '"') quoted = true;
                else if (c == ',') { row.Add(field.ToString()); field.Clear(); }
                else if (c == '\n' || c == '\r')
                {
                    if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n') i++;
                    row.Add(field.ToString()); field.Clear();
                    if (row.Count > 1 || row[0].Length > 0) rows.Add(row);
                    row = new List<string>();
                }
                else field.Append(c);
            }
            if (field.Length > 0 || row.Count > 0) { row.Add(field.ToString()); rows.Add(row); }
            return rows;
        }
    }
}
