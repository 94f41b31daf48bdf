using UnityEngine;

/// <summary>
/// Base of every shot: its damage, whether it is still live, and the physics parts the weapon
/// scripts strip or stamp into a body on a hit.
/// </summary>
public class Projectile : MonoBehaviour {
	public ProjectileType projectileType;
	[SerializeField]
	protected float damage;
	protected bool isActive;
	protected Rigidbody2D rigidBody2D;
	protected SpriteRenderer spriteRenderer;
	protected PolygonCollider2D pCollider;

	public float Damage{
		get{
			return damage;
		}
	}

	public virtual void Start(){
		rigidBody2D=GetComponent<Rigidbody2D>();
		spriteRenderer=GetComponent<SpriteRenderer>();
		pCollider=GetComponent<PolygonCollider2D>();
	}

	/// <summary>
	/// Makes the shot live on its shooter's weapon layer.
	/// </summary>
	public virtual void Active(PlayerType type){
		isActive=true;
		gameObject.layer=type==PlayerType.Player?Utility.LayerId_WeaponPlayer:Utility.LayerId_WeaponEnemy;
	}

	public virtual void DeActive(){
		isActive=false;
	}

	public virtual void HitPeople(Transform parent=null){
		DeActive();
	}

	public virtual void HitGround(){
		DeActive();
	}

	/// <summary>
	/// Keeps the rigidbody: ProjectileNormal slows it after this call.
	/// </summary>
	public virtual void HitBird(FlyingObject bird){
		DeActive();
	}

	/// <summary>
	/// Sticks the shot into the part it hit, keeping its world pose, so it moves with the part.
	/// </summary>
	protected void StampOnBody(Transform parent){
		transform.SetParent(parent);
		Destroy(rigidBody2D);
		Destroy(pCollider);
	}
}
