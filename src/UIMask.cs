/*
 * Creates a full-size overlay under UIRoot from the mask prefab, tinted with the given color;
 * popups then place themselves just above it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMask : MonoBehaviour {
	static public UIMask Create(Color color){
		GameObject prefabTmp=Resources.Load("Prefab/UI/Common/mask") as GameObject;
		GameObject inPrefab=MonoBehaviour.Instantiate(prefabTmp) as GameObject;
		RectTransform rect=inPrefab.GetComponent<RectTransform>();
		rect.SetParent(GameObject.FindGameObjectWithTag("UIRoot").transform);
		rect.localScale=Vector3.one;
		rect.localPosition=Vector3.zero;
		rect.offsetMax=Vector2.zero;
		rect.offsetMin=Vector2.zero;

		// A color alpha below one lets the UI beneath show through the overlay.
		rect.GetComponent<Image>().color=color;

		return inPrefab.GetComponent<UIMask>();
	}
}
