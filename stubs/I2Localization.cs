// Stand-in for I2 Localization (I2.Loc): a term shows its text on the Text beside it, with
// {[name]} parameters filled in. Terms whose text differs from the term come from the game's
// I2Languages.txt (one "term=text" a line) beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace I2.Loc
{
	public static class LocalizationManager
	{
		static Dictionary<string, string> terms;

		public static string GetTranslation(string term)
		{
			if (terms == null)
			{
				string file = Path.Combine(AppContext.BaseDirectory, "I2Languages.txt");
				terms = !File.Exists(file) ? new Dictionary<string, string>() : File.ReadAllLines(file)
					.Where(l => l.Contains('=')).ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1));
			}
			return term != null && terms.TryGetValue(term, out string text) ? text : term;
		}
	}

	public class Localize : MonoBehaviour
	{
		public string Term;

		public void SetTerm(string term)
		{
			Term = term;
			OnLocalize();
		}

		public void OnLocalize()
		{
			string text = LocalizationManager.GetTranslation(Term);
			LocalizationParamsManager parameters = GetComponent<LocalizationParamsManager>();
			if (parameters != null && text != null)
				foreach (KeyValuePair<string, string> p in parameters.values) text = text.Replace("{[" + p.Key + "]}", p.Value);
			Text label = GetComponent<Text>();
			if (label != null) label.text = text;
		}
	}

	public class LocalizationParamsManager : MonoBehaviour
	{
		internal readonly Dictionary<string, string> values = new Dictionary<string, string>();

		public void SetParameterValue(string ParamName, string ParamValue, bool localize = true)
		{
			values[ParamName] = ParamValue;
			if (localize && GetComponent<Localize>() != null) GetComponent<Localize>().OnLocalize();
		}
	}
}
