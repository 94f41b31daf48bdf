/*
 * Career-win popup that shows the coins earned and offers next-round and quit buttons. Each button
 * disables itself, calls its delegate, then destroys the popup, which lets PopupBase.OnDestroy run
 * the close callback and remove the mask.
 */
using UnityEngine;
using UnityEngine.UI;

public class CareerVictoryPopup : PopupBase {
	public Text coinCoutText;
	public Button nextRoundButton;
	public Button quitButton;
	[HideInInspector]
	public System.Action nextRoundDelegate;
	[HideInInspector]
	public System.Action quitDelegate;

	protected override void Start () {
		base.Start();

		nextRoundButton.onClick.AddListener(()=>{
			AudioManager.Instance.PlayTone(ToneType.ButtonClick);

			// Disabling the button first ignores further clicks until the deferred Destroy takes
			// effect.
			nextRoundButton.enabled=false;
			nextRoundDelegate();
			Destroy (gameObject);
		});

		quitButton.onClick.AddListener(()=>{
			AudioManager.Instance.PlayTone(ToneType.ButtonClick);

			quitButton.enabled=false;
			quitDelegate();
			Destroy (gameObject);
		});
	}

	public void Init(int coinCount){
		coinCoutText.text=coinCount+"";
	}
}
