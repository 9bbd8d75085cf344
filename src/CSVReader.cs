using System;
using System.Linq;
using System.Text.RegularExpressions;

public static class CSVReader
{
	/// <summary>
	/// One row for each non-empty line; a field in double quotes may hold commas.
	/// </summary>
	public static string[][] SplitCsvGrid(string name)
	{
		string text = (UnityEngine.Resources.Load(name) as UnityEngine.TextAsset).text;
		return text.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Trim() != "")
			.Select(l => Array.ConvertAll(Regex.Split(l, ",(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)"), f => f.Trim('"'))).ToArray();
	}
}
