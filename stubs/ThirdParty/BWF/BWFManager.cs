// Stand-in for Crosstales' Bad Word Filter (BWFManager.ReplaceAll): a plain case-insensitive whole-word
// replace of listed words with '*'. Word lists are text files, one word a line, named <source>.txt in
// BWFManager.wordListFolder; no sources given means every list there. No folder means no words.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Crosstales.BWF.Model;

namespace Crosstales.BWF.Model
{
	// Which filters run; only the bad-word filter is done here.
	[Flags]
	public enum ManagerMask
	{
		None = 0,
		BadWord = 1,
		Domain = 2,
		Capitals = 4,
		Punctuation = 8,
		All = BadWord | Domain | Capitals | Punctuation
	}
}

namespace Crosstales.BWF
{
	public static partial class BWFManager
	{
		public static string wordListFolder = Path.Combine(AppContext.BaseDirectory, "BWF");

		// word-list file -> its words, read once
		static readonly Dictionary<string, List<string>> wordLists = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);

		public static string ReplaceAll(string text, ManagerMask mask = ManagerMask.All, params string[] sources)
		{
			if (string.IsNullOrEmpty(text) || (mask & ManagerMask.BadWord) == 0)
			{
				return text;
			}
			foreach (string word in Words(sources))
			{
				text = Regex.Replace(text, @"\b" + Regex.Escape(word) + @"\b", m => new string('*', m.Length), RegexOptions.IgnoreCase);
			}
			return text;
		}

		static IEnumerable<string> Words(string[] sources)
		{
			List<string> names = new List<string>();
			if (sources != null && sources.Length > 0)
			{
				names.AddRange(sources);
			}
			else if (Directory.Exists(wordListFolder))
			{
				foreach (string file in Directory.GetFiles(wordListFolder, "*.txt"))
				{
					names.Add(Path.GetFileNameWithoutExtension(file));
				}
			}
			List<string> words = new List<string>();
			foreach (string name in names)
			{
				if (name == null)
				{
					continue;
				}
				string path = Path.Combine(wordListFolder, name + ".txt");
				List<string> list;
				if (!wordLists.TryGetValue(path, out list))
				{
					list = new List<string>();
					if (File.Exists(path))
					{
						foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
						{
							string word = line.Trim();
							if (word.Length > 0)
							{
								list.Add(word);
							}
						}
					}
					wordLists[path] = list;
				}
				words.AddRange(list);
			}
			return words;
		}
	}
}
