using UnityEngine;

/// <summary>
/// Keeps the game tables, the player's profile and the current game mode across scene loads;
/// Instance is set in Awake and cleared in OnDestroy.
/// </summary>
public class DataCenter : MonoBehaviour {
	public static DataCenter Instance;
	public static GameMode CurentGameMode;
	public GameData GameData;
	public Profile CurrentProfile;
	public bool DoubleCoin;

	void Awake(){
		Instance=this;
		DontDestroyOnLoad(gameObject);
		GameData=Resources.Load("Data/game_data") as GameData;
		CurrentProfile=new Profile();
	}

	void OnDestroy(){
		Instance=null;
	}

	/// <summary>
	/// Adds count to the progress kept in PlayerPrefs under the achievement type's name.
	/// </summary>
	public void AddAchievement(AchievementType type,int count){
		string key="achievement_"+type;
		PlayerPrefs.SetInt(key,PlayerPrefs.GetInt(key)+count);
	}
}
