using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Texts by id from the table Resources/Localization/text, one "id TAB text" line each, read once
/// on first use.
/// </summary>
public static class LTLocalization {
	private static Dictionary<string,string> texts;

	public static string GetText(string id){
		if(texts==null){
			texts=new Dictionary<string,string>();
			TextAsset table=Resources.Load("Localization/text") as TextAsset;
			foreach(string line in table.text.Trim().Split('\n')){
				string[] parts=line.Split('\t');
				texts[parts[0]]=parts[1];
			}
		}
		return texts[id];
	}
}
