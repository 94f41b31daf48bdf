using UnityEngine;

/// <summary>
/// Fight scene manager: deals the blast of the bomb weapons (Weapon15, Weapon20).
/// </summary>
public class FightSceneUIManager : MonoBehaviour {
	public static FightSceneUIManager Instance;
	[SerializeField]
	private float blastRadius=5f;

	void Awake(){
		Instance=this;
	}

	void OnDestroy(){
		Instance=null;
	}

	/// <summary>
	/// Every fighter whose trunk is within blastRadius of the shot loses chest-shot blood, less its
	/// Stamina share.
	/// </summary>
	public void BombExplode(Projectile projectile){
		foreach(PlayerController player in Object.FindObjectsOfType<PlayerController>()){
			if(Vector3.Distance(player.trunk.transform.position,projectile.transform.position)<=blastRadius){
				player.BloodCount-=projectile.Damage*Utility.ChestShotDamage*(1-player.Stamina);
			}
		}
	}
}
