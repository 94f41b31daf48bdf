/*
 * Button that starts an in-app purchase of the product passed to Init, showing that product's
 * price after a localized label.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonIab : MonoBehaviour {
	private PurchaseObject purchaseObject;
	public Text priceText;

	void Start () {
		gameObject.GetComponent<Button>().onClick.AddListener(()=>{
			AudioManager.Instance.PlayTone(ToneType.ButtonClick);
			PluginManager.Instance.BuyProduct(purchaseObject);
		});
	}

	public void Init(PurchaseObject po){
		purchaseObject=po;

		// The enum value is used as an index into the product array, so the array order must match
		// the enum.
		IabProductInfo ipi=DataCenter.Instance.GameData.iabProductInfoArray[(int)po.iabProduct];
		priceText.text=LTLocalization.GetText("153")+":"+ipi.priceTag;
	}
}
