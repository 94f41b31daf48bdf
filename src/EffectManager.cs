using UnityEngine;

/// <summary>
/// Plays effect prefabs from Prefab/Effect/<EffectType name> and removes them a few seconds later.
/// </summary>
public class EffectManager : MonoBehaviour {
	public static EffectManager Instance;

	void Awake(){
		Instance=this;
	}

	public void PlayEffect(EffectType type,Vector3 position){
		PlayEffect(type,position,Quaternion.identity);
	}

	public void PlayEffect(EffectType type,Vector3 position,Quaternion rotation){
		PlayEffect(type,position,rotation,null);
	}

	public void PlayEffect(EffectType type,Vector3 position,Quaternion rotation,Transform parent){
		PlayEffect(type,position,rotation,parent,true);
	}

	/// <summary>
	/// worldPositionStays is SetParent's flag: false keeps the prefab's local scale under a UI parent.
	/// </summary>
	public GameObject PlayEffect(EffectType type,Vector3 position,Quaternion rotation,Transform parent,bool worldPositionStays){
		GameObject effect=Instantiate(Resources.Load("Prefab/Effect/"+type),position,rotation) as GameObject;
		if(parent!=null){
			effect.transform.SetParent(parent,worldPositionStays);
		}
		Destroy(effect,3f);
		return effect;
	}

	/// <summary>
	/// Like PlayEffect, with every renderer of the effect tinted in the blood colour.
	/// </summary>
	public void PlayBloodEffect(EffectType type,Vector3 position,Quaternion rotation,Color color,Transform parent=null){
		foreach(SpriteRenderer renderer in PlayEffect(type,position,rotation,parent,true).GetComponentsInChildren<SpriteRenderer>()){
			renderer.color=color;
		}
	}
}
