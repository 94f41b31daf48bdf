// File name : UmengManager.cs
using UnityEngine;

public class UmengManager : MonoBehaviour 
{
	void Awake() 
	{
		// Survives scene loads, so pause, resume and quit are reported in every scene.
		DontDestroyOnLoad(gameObject);
	}
	
	// call when pause event
	void OnApplicationPause(bool isPause)
	{
		if (isPause) {
			Umeng.Analytics.onPause();
		}else{
			Umeng.Analytics.onResume();
		}
	}
	
	// call when quit game
	void OnApplicationQuit()
	{
		Umeng.Analytics.onKillProcess();
	}
}
