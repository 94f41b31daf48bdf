using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pays CoinCost from the profile's coins, or opens the buy-coin popup when the player has too few.
/// </summary>
public class ButtonCoin : MonoBehaviour {
	private int coinCost;
	private Button button;
	public Text coinText;
	public System.Action successDelegate;

	public int CoinCost{
		get{
			return coinCost;
		}
		set{
			coinCost=value;
			coinText.text=coinCost+"";
		}
	}

	void Start () {
		button=gameObject.GetComponent<Button>();

		button.onClick.AddListener(()=>{
			AudioManager.Instance.PlayTone(ToneType.ButtonClick);

			// The button stays off after a click; after a failed one, closing the buy-coin popup
			// calls Init, which turns it back on.
			button.enabled=false;

			if(DataCenter.Instance.CurrentProfile.CoinCount>=coinCost){
				DataCenter.Instance.CurrentProfile.CoinCount-=coinCost;

				if(successDelegate!=null){
					successDelegate();
				}
			}
			else{
				PopupFactory.PopupCreatePopup(PopupType.Buycoin).closeCallbackDelegate=Init;
			}
		});
	}

	void OnEnable(){
		coinText.text=coinCost+"";
	}

	public void Init(){
		if(button!=null){
			button.enabled=true;
		}
	}
}
