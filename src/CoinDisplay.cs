/*
 * Shows the profile's coin total and refreshes on each coinRefreshEvent while enabled. A positive
 * gap also plays an add-coin effect at the coin image. Create instantiates the prefab and pins it
 * near the parent's top-right corner.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinDisplay : MonoBehaviour {
	public Text coinText;
	public Transform coinImageTransform;

	void Start () {
		Refresh(0);
	}

	public void Refresh(int gap){
		if(coinText!=null){
			coinText.text=DataCenter.Instance.CurrentProfile.CoinCount.ToString();
		}

		// Start and OnEnable pass 0, so those calls only update the text.
		if(gap>0){
			EffectManager.Instance.PlayEffect(EffectType.AddCoin,coinImageTransform.position,Quaternion.identity,coinImageTransform,false);
		}
	}

	void OnEnable(){
		Refresh(0);
		DataCenter.Instance.CurrentProfile.coinRefreshEvent+=Refresh;
	}

	void OnDisable(){
		if(DataCenter.Instance!=null){
			DataCenter.Instance.CurrentProfile.coinRefreshEvent-=Refresh;
		}
	}

	static public GameObject Create(Transform parent=null){
		GameObject prefabTmp=Resources.Load("Prefab/UI/Common/coin_display") as GameObject;
		GameObject inPrefab=MonoBehaviour.Instantiate(prefabTmp) as GameObject;
		RectTransform rect=inPrefab.GetComponent<RectTransform>();
		if(parent==null){
			rect.SetParent(GameObject.Find("UIRoot").transform);
		}
		else{
			rect.SetParent(parent);
		}
		rect.localScale=Vector3.one;
		// An anchor of (1,1) is the parent's top-right corner; the position then sits 60 left and
		// 35 down from it.
		rect.anchorMin=Vector2.one;
		rect.anchorMax=Vector2.one;
		rect.anchoredPosition3D=new Vector3(-60,-35,0);

		return inPrefab;
	}

}
