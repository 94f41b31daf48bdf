using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Short-lived fight tip over the UI: the tip's picture and the coins it paid.
/// </summary>
public class FightTipsManager : MonoBehaviour {
	public Image image;
	public Text text;

	static public void Create(FightTipsType type,int value){
		GameObject prefabTmp=Resources.Load("Prefab/UI/FightScene/fight_tips") as GameObject;
		GameObject inPrefab=MonoBehaviour.Instantiate(prefabTmp) as GameObject;
		inPrefab.transform.SetParent(GameObject.FindGameObjectWithTag("UIRoot").transform,false);
		FightTipsManager script=inPrefab.GetComponent<FightTipsManager>();
		script.image.sprite=DataCenter.Instance.GameData.fightTipsArray[(int)type].sprite;
		script.text.text="+"+value;
		Destroy(inPrefab,1.5f);
	}
}
