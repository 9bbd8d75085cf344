/*
 * Loads localized strings from the res-data CSV, keeping each row's id and its text for the
 * current language, with each backslash-n sequence turned into a newline.
 */
using System;
using UnityEngine;

public static class Res
{
	static int _lang;
	static string[][] data;
	
	static Res()
	{
		// The setting is stored as the language plus one, so a stored value of 0 or less falls
		// back to the system language: Korean gives 1, Japanese gives 2, anything else gives 0.
		_lang = Player.GetGameSetup("lang").AsInt - 1;
		
		if(_lang < 0)
		{
			switch(Application.systemLanguage)
			{
			case SystemLanguage.Korean:
				_lang = 1;
				break;
			case SystemLanguage.Japanese:
				_lang = 2;
				break;
			default :
				_lang = 0;
				break;
			}
		}
		
		Initialize();
	}

	public static int lang {
		get {
			return _lang;
		}
		set {
			Player.SetGameSetup("lang", value + 1);
			_lang = value;
			Initialize();
		}
	}
	
	
	
	static void Initialize()
	{
		string[][] t = CSVReader.SplitCsvGrid("res-data");
		
		data = new string[t.Length][];
		
		int i = 0;
		int j = lang;
		
		foreach(string[] s in t)
		{
			data[i] = new string[2];
			
			data[i][0] = s[0];
			// Column 0 holds the id and language n reads column n + 1, so Japanese (2) reads
			// column 3.
			data[i][1] = s[1 + j].Replace("\\n", "\n");
			i++;
		}
	}
	
	public static string GetString(string id)
	{
		foreach(string[] s in data)
			if(id == s[0]) return s[1];
		return null;
	}
	
	public static string GetString(int i)
	{
		// Indices are 1-based: GetString(103) returns data[102][1].
		return data[i-1][1];
	}
}
