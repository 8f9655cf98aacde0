/*
 * Lazily creates one shared Translator whose dictionary maps keys to format strings read from a
 * language text file. Load fills it, and Translate looks up a key and formats it with the given
 * arguments. Calling Load more than once adds to the same dictionary.
 */
using System;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.IO;

namespace SceneNG.Utils
{
	public class Translator
	{
		private static Translator _Instance;
		/// <summary>
		/// Set to true by LoadFile only after a whole file is read without error; callers can also
		/// set it.
		/// </summary>
		private static bool _loadingOK;

		private static Translator Instance
		{
			get
			{
				if (_Instance == null)
				{
					_Instance = new Translator();
				}
				return _Instance;
			}
		}

		public static bool LoadingOK
		{
			get { return _loadingOK; }
			set { _loadingOK = value; }
		}

		public static string Translate(string key, params object[] values)
		{
			string translated = "";
			if (Instance._dictionnary.ContainsKey(key))
			{
				try
				{
					translated = string.Format(Instance._dictionnary[key], values);
				}
				catch (Exception ex)
				{
					// A format error, such as a placeholder index beyond the number of values,
					// logs a warning and returns the raw key.
					Tracer.TraceWarn("TRANSLATE_ERR#2", key, ex.Message);
					translated = key;
				}
			}
			else
			{
				// An unknown key is itself used as the format string.
				translated = string.Format(key, values);
			}
			return translated;
		}

		public static string Translate(string key)
		{
			return Translate(key, new object[0]);
		}
		#region Loading

		private void LoadFile(string filename)
		{
			if (!File.Exists(filename))
			{
				throw new Exception(string.Format("File '{0}' not found.", filename));
			}
			StreamReader sr = new StreamReader(filename, System.Text.Encoding.UTF8);
			// Matches a semicolon only when an even number of quotes follows it, so key;"a;b"
			// splits into two parts.
			string modifier = ";(?=(?:[^\"]*\"[^\"]*\")*(?![^\"]*\"))";
			Regex regEx = new Regex(modifier);

			//"bidon"="on passe car les deux premiers caractères forment l'encoding (à ne pas modifier)"
			bool passFirstLine = true;
			while (sr.Peek() > 0)
			{
				string line = sr.ReadLine();

				if (passFirstLine)
				{
					passFirstLine = false;
					continue;
				}

				string[] splits = regEx.Split(line);

				// A blank line or a line with more unquoted semicolons aborts the load.
				if (splits.Length != 2)
				{
					sr.Close();
					throw new Exception(string.Format("Error reading line '{0}' in file '{1}'.", line, filename));
				}

				string value = splits[1];
				int len = value.Length;

				//on enlève les guillemets de début et de fin
				if (len >= 2 && value.StartsWith("\"") && value.EndsWith("\""))
				{
					if (len == 2)
					{
						value = "";
					}
					else
					{
						value = value.Substring(1, len - 2);
					}
				}

				try
				{
					// Entries added before a failure stay in the dictionary.
					Instance._dictionnary.Add(splits[0], value.Replace("\\t", "\t").Replace("\\n", "\n").Replace("\"\"", "\""));
				}
				catch (Exception ex)
				{
					sr.Close();
					throw ex;
				}
			}
			sr.Close();

			LoadingOK = true;
		}

		public static void Load(string language)
		{
			// A relative path, resolved from the current working directory.
			Instance.LoadFile("Languages\\" + language + ".txt");
		}

		public static void Load(string path, string language)
		{
			Instance.LoadFile(Path.Combine(path, "Languages", language + ".txt"));
		}
		#endregion
		private Dictionary<string, string> _dictionnary = new Dictionary<string, string>();
	}
}
