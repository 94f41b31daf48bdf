/*
 * Shared popup behaviour keyed on type. Most types create a tinted UIMask and sit just above it,
 * and some add a go-back button and a CoinDisplay child. Destroying a non-HideView popup runs
 * closeCallbackDelegate and removes its mask. A HideView popup is instead hidden by its go-back
 * button, which runs the callback itself.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class PopupBase : MonoBehaviour {
	public PoupType type;
	public Color maskColor;
	private UIMask mask;
	protected Button goBackButton;
	private GameObject coinDisplay;

	[HideInInspector]
	public Action closeCallbackDelegate;

	protected virtual void Start () {
		switch(type){
		case PoupType.Normal:
			mask=UIMask.Create(maskColor);
			// Placing the popup right after the mask in sibling order makes it draw on top of the
			// mask.
			transform.SetSiblingIndex(mask.transform.GetSiblingIndex()+1);

			goBackButton=transform.Find("goback_button").GetComponent<Button>();
			goBackButton.onClick.AddListener(()=>{
				AudioManager.Instance.PlayTone(ToneType.ButtonClick);
				Destroy(gameObject);
			});

			coinDisplay=CoinDisplay.Create(transform);
			break;
		case PoupType.PurePopup:
			mask=UIMask.Create(maskColor);
			transform.SetSiblingIndex(mask.transform.GetSiblingIndex()+1);
			break;
		case PoupType.OnlyCoinPopup:
			mask=UIMask.Create(maskColor);
			transform.SetSiblingIndex(mask.transform.GetSiblingIndex()+1);
			coinDisplay=CoinDisplay.Create(transform);
			break;
		// HideView creates no mask and is deactivated rather than destroyed, so the same object
		// can be shown again.
		case PoupType.HideView:
			goBackButton=transform.Find("goback_button").GetComponent<Button>();
			goBackButton.onClick.AddListener(()=>{
				AudioManager.Instance.PlayTone(ToneType.ButtonClick);
				gameObject.SetActive(false);
				if(closeCallbackDelegate!=null){
					closeCallbackDelegate();
				}
			});

			coinDisplay=CoinDisplay.Create(transform);
			break;
		}
	}

	private void OnDestroy(){
		if(closeCallbackDelegate!=null && type!=PoupType.HideView){
			closeCallbackDelegate();
		}
		if(type!=PoupType.HideView && mask!=null){
			Destroy(mask.gameObject);
		}
	}
}
