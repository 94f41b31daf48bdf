/*
 * Round-loss popup offering quit, a rewarded ad, or a coin payment. Quit calls failDelegate, while
 * a finished ad or paid coins call successDelegate. Every path then destroys the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class CurrentRoundFailPopup : PopupBase {
	public Button quitButton;
	public ButtonCoin payCoinButton;
	public ButtonWatchAds adsButton;
	[HideInInspector]
	public System.Action successDelegate;
	[HideInInspector]
	public System.Action failDelegate;

	protected override void Start () {
		base.Start();

		quitButton.onClick.AddListener(()=>{
			AudioManager.Instance.PlayTone(ToneType.ButtonClick);

			quitButton.enabled=false;
			failDelegate();
			Destroy (gameObject);
		});

		adsButton.Init(LTLocalization.GetText("82"),()=>{
			successDelegate();
			Destroy(gameObject);
		});
		payCoinButton.successDelegate=()=>{
			successDelegate();
			Destroy(gameObject);
		};
	}
}
