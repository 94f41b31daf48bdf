/*
 * Round-win popup whose CoinCount setter writes the value to coinText. The quit and next buttons
 * each disable themselves, call their delegate and destroy the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class CurrentRoundVictoryPopup : PopupBase {
	[HideInInspector]
	private int coinCount;
	public Text coinText;
	public Button quitButton;
	public Button nextButton;
	[HideInInspector]
	public System.Action nextDelegate;
	[HideInInspector]
	public System.Action quitDelegate;

	public int CoinCount{
		get{
			return coinCount;
		}
		set{
			coinCount=value;
			coinText.text=coinCount+"";
		}
	}

	protected override void Start () {
		base.Start();

		quitButton.onClick.AddListener(()=>{
			AudioManager.Instance.PlayTone(ToneType.ButtonClick);
			// Both delegates are called without null checks, so they must be assigned before the
			// buttons can be clicked.
			quitButton.enabled=false;

			quitDelegate();
			Destroy(gameObject);
		});

		nextButton.onClick.AddListener(()=>{
			AudioManager.Instance.PlayTone(ToneType.ButtonClick);

			nextButton.enabled=false;
			nextDelegate();
			Destroy(gameObject);
		});
	}
}
