/*
 * PostScore adds a "SCORE NAME" line to the stored table, sorts by the number before the first
 * space and keeps iTableSize lines. StartGettingScores, reached through Invoke after a delay,
 * rewrites the same lines as "NAME  SCORE" into sHighScores.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Keeps the ten best scores in PlayerPrefs as one string, one "SCORE NAME" line each, best first.
/// </summary>
public class HighscoreManager : MonoBehaviour {
	public string sHighScores = "";

	private const string sPrefsKey = "HighScores";
	private const int iTableSize = 10;

	public void PostScore(string sName, int iScore){
		List<string> table = ReadTable();
		table.Add(iScore + " " + sName);
		PlayerPrefs.SetString(sPrefsKey, string.Join("\n", table.OrderByDescending(Score).Take(iTableSize)));
	}

	public void InvokeStartingGettingScores(float fDelay){
		Invoke("StartGettingScores", fDelay);
	}

	private void StartGettingScores(){
		// Splitting at the first space keeps a name with spaces whole: "120 X Y" becomes "X Y
		// 120".
		sHighScores = string.Join("\n", ReadTable().Select(s => s.Substring(s.IndexOf(' ') + 1) + "  " + Score(s)));
	}

	private List<string> ReadTable(){
		string sTable = PlayerPrefs.GetString(sPrefsKey, "");
		return sTable == "" ? new List<string>() : sTable.Split('\n').ToList();
	}

	private static int Score(string sLine){
		return int.Parse(sLine.Substring(0, sLine.IndexOf(' ')));
	}
}
