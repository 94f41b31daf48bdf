// Stands in for the PlayerPrefsX plug-in: a Vector3 kept in PlayerPrefs as three floats.
using UnityEngine;

public class PlayerPrefsX {
	public static void SetVector3(string key, Vector3 value){
		PlayerPrefs.SetFloat(key+"_x",value.x);
		PlayerPrefs.SetFloat(key+"_y",value.y);
		PlayerPrefs.SetFloat(key+"_z",value.z);
		PlayerPrefs.SetString(key,"Vector3");
	}

	public static Vector3 GetVector3(string key){
		return new Vector3(PlayerPrefs.GetFloat(key+"_x"),PlayerPrefs.GetFloat(key+"_y"),PlayerPrefs.GetFloat(key+"_z"));
	}
}
