/*
 * Shows progress toward a required number of rewarded-ad views and plays one more ad on click. The
 * view is counted in the profile before successDelegate is called. The display refreshes on enable
 * and whenever the profile raises adsCountRefreshDelegate.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonAdsProgress : MonoBehaviour {
	public Image progressBar;
	public Text progressText;
	[HideInInspector]
	public System.Action successDelegate;
	[HideInInspector]
	public int adsNeedCount;

	void Start () {
		Refresh();

		GetComponent<Button>().onClick.AddListener(()=>{
			AudioManager.Instance.PlayTone(ToneType.ButtonClick);
			PluginManager.Instance.ShowRewardAds(()=>{

				DataCenter.Instance.CurrentProfile.AdsWatched++;
				successDelegate();
			});
		});
	}

	void OnEnable(){
		Refresh();
		DataCenter.Instance.CurrentProfile.adsCountRefreshDelegate+=Refresh;
	}

	void OnDisable(){
		DataCenter.Instance.CurrentProfile.adsCountRefreshDelegate-=Refresh;
	}

	void Refresh(){
		int adsWatched=DataCenter.Instance.CurrentProfile.AdsWatched;
		if(progressBar!=null){
			// For example, 2 watched of 5 needed gives a fill of 0.4 and the text "2/5".
			progressBar.fillAmount=(float)adsWatched/adsNeedCount;
			progressText.text=adsWatched+"/"+adsNeedCount;
		}
	}
}
