/*
 * Plays a rewarded ad on click, then calls the callback given to Init and counts the view in the
 * profile.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonWatchAds : MonoBehaviour {
	public Button button;
	public Text buttonText;
	private string availableText;
	private System.Action successDelegate;

	void Start () {

		button.onClick.AddListener(()=>{
			AudioManager.Instance.PlayTone(ToneType.ButtonClick);
			PluginManager.Instance.ShowRewardAds(()=>{

				successDelegate();
				DataCenter.Instance.CurrentProfile.AdsWatched++;
			});
		});
	}

	public void Init(string text,System.Action cb){
		availableText=text;
		successDelegate=cb;
		// Init must run before any click, since the listener calls successDelegate without a null
		// check.
		StartCoroutine(PluginManager.Instance.IsReardAdsAvailable(buttonText,availableText));
	}
}
