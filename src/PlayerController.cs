using UnityEngine;

/// <summary>
/// One fighter: builds its ragdoll from its BodyComponent parts on Start, keeps its blood, and turns
/// shots on its parts into wounds, a knocked-off hat, a bursting head and, at no blood, a fall.
/// </summary>
public class PlayerController : MonoBehaviour {
	public BodyComponent hat;
	public BodyComponent head;
	public BodyComponent trunk;
	public BodyComponent frontBigarm;
	public BodyComponent backBigarm;
	public BodyComponent frontForearm;
	public BodyComponent backForearm;
	public BodyComponent frontThigh;
	public BodyComponent backThigh;
	public BodyComponent frontShank;
	public BodyComponent backShank;
	public BodyComponent frontShose;
	public BodyComponent backShose;

	public HingeJoint2D headJoint;
	public HingeJoint2D frontBigarmJoint;
	public HingeJoint2D backBigarmJoint;
	public HingeJoint2D frontThighJoint;
	public HingeJoint2D backThighJoint;
	public HingeJoint2D frontShankJoint;
	public HingeJoint2D backShankJoint;
	public HingeJoint2D frontForearmJoint;
	public HingeJoint2D backForearmJoint;

	public SkeletonType skeleton;
	public PlayerType PlayerType;
	public Sprite profileSprite;
	/// <summary>
	/// Share of each hit's damage the fighter shrugs off, 0 to 1.
	/// </summary>
	public float Stamina;
	public bool allowShoot=true;
	/// <summary>
	/// First of the fighter's four consecutive yell tones.
	/// </summary>
	[SerializeField]
	private ToneType firstYell=ToneType.man1yell1;
	public WoundConfigObject woundConfig=new WoundConfigObject();
	public ExtraSplaterObject headSplater=new ExtraSplaterObject();

	private BodyComponent[] parts;
	private float bloodCount=Utility.FullBlood;
	private int headHits;
	private int trunkHits;

	/// <summary>
	/// Dropping to zero or below kills the fighter, once: it stops shooting and its ragdoll falls.
	/// </summary>
	public float BloodCount{
		get{
			return bloodCount;
		}
		set{
			bool dies=bloodCount>0&&value<=0;
			bloodCount=value;
			if(dies){
				allowShoot=false;
				foreach(BodyComponent part in parts){
					part.Rgdbody2D.bodyType=RigidbodyType2D.Dynamic;
				}
				AudioManager.Instance.PlayTone(ToneType.bodyfall);
				if(PlayerType==PlayerType.Opponent){
					DataCenter.Instance.AddAchievement(AchievementType.Kill,1);
				}
			}
		}
	}

	/// <summary>
	/// Every part gets its physics before any joint is made, as the joints read the other parts'
	/// bodies.
	/// </summary>
	void Start(){
		parts=GetComponentsInChildren<BodyComponent>();
		foreach(BodyComponent part in parts){
			part.SetPlayerController(this);
			part.AddSpriteAndPhysics();
		}
		foreach(BodyComponent part in parts){
			part.AddJoint();
		}
	}

	/// <summary>
	/// A hat still in place flies off with the shot's velocity; the head bursts on the
	/// HeadShootBullet-th hit.
	/// </summary>
	public void HeadShot(Projectile projectile){
		if(hat.Rgdbody2D.bodyType==RigidbodyType2D.Static){
			hat.Rgdbody2D.bodyType=RigidbodyType2D.Dynamic;
			hat.Rgdbody2D.velocity=projectile.GetComponent<Rigidbody2D>().velocity;
		}
		headHits++;
		Wound(head,EffectType.BloodSplaterHigh,headHits,woundConfig.headSpriteRender0,woundConfig.headSpriteRender1,woundConfig.headSpriteRender2,woundConfig.headSpriteRender3);
		if(headHits==woundConfig.HeadShootBullet){
			headSplater.OrganSplater(head.transform,woundConfig.bloodColor);
		}
	}

	public void TrunkShot(Projectile projectile){
		trunkHits++;
		Wound(trunk,EffectType.BloodSplaterMedium,trunkHits,woundConfig.trunkSpriteRender0,woundConfig.trunkSpriteRender1,woundConfig.trunkSpriteRender2,woundConfig.trunkSpriteRender3,woundConfig.trunkSpriteRender4);
	}

	public void FrontThighShot(Projectile projectile){
		Wound(frontThigh,EffectType.BloodSplaterLow,1,woundConfig.frontThighWoundSpriteRender);
	}

	public void BackThighShot(Projectile projectile){
		Wound(backThigh,EffectType.BloodSplaterLow,1,woundConfig.backThighWoundSpriteRender);
	}

	public void FrontShankShot(Projectile projectile){
		Wound(frontShank,EffectType.BloodSplaterLow,1,woundConfig.frontShankWoundSpriteRender);
	}

	public void BackShankShot(Projectile projectile){
		Wound(backShank,EffectType.BloodSplaterLow,1,woundConfig.backShankWoundSpriteRender);
	}

	/// <summary>
	/// Arms bleed but have no wound sprites.
	/// </summary>
	public void ArmShot(Projectile projectile,BodyType bodyType){
		BodyComponent arm=bodyType==BodyType.front_bigarm?frontBigarm:bodyType==BodyType.front_forearm?frontForearm:bodyType==BodyType.back_bigarm?backBigarm:backForearm;
		Wound(arm,EffectType.BloodSplaterLow,1);
	}

	public void ShootYell(){
		AudioManager.Instance.PlayRandomTone(firstYell,4);
	}

	/// <summary>
	/// Bleeds on the part and shows the hit-th of its wound sprites (1 the first); a missing slot or
	/// a hit past the last shows nothing new.
	/// </summary>
	private void Wound(BodyComponent part,EffectType effect,int hit,params SpriteRenderer[] wounds){
		EffectManager.Instance.PlayBloodEffect(effect,part.transform.position,Quaternion.identity,woundConfig.bloodColor,part.transform);
		if(hit<=wounds.Length&&wounds[hit-1]!=null){
			wounds[hit-1].gameObject.SetActive(true);
		}
	}
}
