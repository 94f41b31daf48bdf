/*
 * Loads the prefab for a PopupType from Resources, attaches it under the object tagged UIRoot, and
 * returns its PopupBase so callers can set delegates and callbacks.
 */
using UnityEngine;
/// <summary>
/// Home-scene popups come from the HomeScene folder and in-match ones from FightScene, while the
/// buy-coin popup comes from Common.
/// </summary>
public class PopupFactory {
	static public PopupBase PopupCreatePopup(PopupType type){
		// A type with no case below keeps this empty path.
		string prefabPath=string.Empty;

		switch(type){
		case PopupType.Setup:
			prefabPath="Prefab/UI/HomeScene/setup_popup";
			break;
		case PopupType.Achievement:
			prefabPath="Prefab/UI/HomeScene/achievement_popup";
			break;
		case PopupType.Careermode:
			prefabPath="Prefab/UI/HomeScene/Careermode_popup";
			break;
		case PopupType.StartNewCareer:
			prefabPath="Prefab/UI/HomeScene/startcareer_popup";
			break;
		case PopupType.FreeChest:
			prefabPath="Prefab/UI/HomeScene/freechest_popup";
			break;
		case PopupType.DailyGift:
			prefabPath="Prefab/UI/HomeScene/dailyreward_popup";
			break;
		case PopupType.SpecialReward:
			prefabPath="Prefab/UI/HomeScene/specialreward_popup";
			break;
		case PopupType.Buycoin:
			prefabPath="Prefab/UI/Common/buycoin_popup";
			break;
		case PopupType.DailyGiftBigbox:
			prefabPath="Prefab/UI/HomeScene/dailyreward_bigbox_popup";
			break;
		case PopupType.Customize:
			prefabPath="Prefab/UI/HomeScene/customize_popup";
			break;
		case PopupType.QuitGame:
			prefabPath="Prefab/UI/HomeScene/quitgame_popup";
			break;
		case PopupType.Rate:
			prefabPath="Prefab/UI/HomeScene/rate_popup";
			break;
		case PopupType.Victory:
			prefabPath="Prefab/UI/FightScene/game_victory_popup";
			break;
		case PopupType.QuickAndCareerGameFail:
			prefabPath="Prefab/UI/FightScene/quick_career_fail_popup";
			break;
		case PopupType.CurrentRoundVictory:
			prefabPath="Prefab/UI/FightScene/currentroundvictory_popup";
			break;
		case PopupType.CurrentRoundFail:
			prefabPath="Prefab/UI/FightScene/currentroundfail_popup";
			break;
		case PopupType.CareerVictory:
			prefabPath="Prefab/UI/FightScene/careervictory_popup";
			break;
		case PopupType.Pause:
			prefabPath="Prefab/UI/FightScene/pause_popup";
			break;
		}

		GameObject prefabTmp=Resources.Load(prefabPath) as GameObject;
		GameObject inPrefab=MonoBehaviour.Instantiate(prefabTmp) as GameObject;
		RectTransform rect=inPrefab.GetComponent<RectTransform>();
		// The popup is attached under UIRoot here; PopupBase.Start later reorders it relative to
		// its mask.
		rect.SetParent(GameObject.FindGameObjectWithTag("UIRoot").transform);
		rect.localScale=Vector3.one;
		rect.localPosition=Vector3.zero;
		// Zero offsets make the rect match its anchors, so it fills UIRoot when the prefab's
		// anchors stretch.
		rect.offsetMax=Vector2.zero;
		rect.offsetMin=Vector2.zero;

		// GetComponent also finds subclasses such as CurrentRoundFailPopup, so callers may cast
		// the result.
		return inPrefab.GetComponent<PopupBase>();
	}
}
