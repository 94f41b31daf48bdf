/*
 * When anything carrying a Projectile hits it, hides its parent, passes its type to shootCallback
 * and counts a BirdShot achievement. Coin and Time types play the bottle-break effect and a sound;
 * every other type plays the bird-shot effect and calls Projectile.HitBird.
 */
using UnityEngine;

public class FlyingObject : MonoBehaviour {

	public FlyingObjectType type;

	[HideInInspector]
	public System.Action<FlyingObjectType> shootCallback;

	void OnCollisionEnter2D(Collision2D collider){
		Projectile projectile = collider.gameObject.GetComponent<Projectile>();
		if(projectile != null)
		{
			gameObject.transform.parent.gameObject.SetActive(false);
			if(shootCallback != null){
				shootCallback(type);
			}
			DataCenter.Instance.AddAchievement(AchievementType.BirdShot, 1);
			if(type != FlyingObjectType.Coin && type != FlyingObjectType.Time)
			{
				EffectManager.Instance.PlayEffect(EffectType.BirdShoot, transform.position, Quaternion.identity);
				projectile.HitBird(this);
			}
			else
			{
				EffectManager.Instance.PlayEffect(EffectType.BottleBroken, transform.position, Quaternion.identity);
				AudioManager.Instance.PlayRandomTone(ToneType.birdfall1,2);
			}
			return;
		}
	}
}
