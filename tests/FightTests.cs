/*
 * Checks fight behaviour end to end, on a fresh host scene for each test. It covers the ragdoll a
 * fighter builds, what hits cost in blood, coins, tips, achievements and wounds, how projectiles
 * fly, stick or sink, and how splatter pieces are thrown. Fighters, shots and contacts come from
 * TestScene, and a contact is an OnCollisionEnter2D sent to both objects by hand.
 * EngineLoop.RunFrame follows any setup whose Start must run, and any Destroy whose result is
 * asserted. Coins are read from the current profile, and achievements from PlayerPrefs keys
 * prefixed achievement_, which TestScene.New empties.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FightTests {
	static PlayerController Foe(){
		return TestScene.Fighter(PlayerType.Opponent);
	}

	/// <summary>
	/// Activates a fresh shot of the given type for the Player side, then sets its velocity, which
	/// defaults to zero.
	/// </summary>
	static ProjectileNormal Live(ProjectileType t,Vector2 v=default){
		ProjectileNormal p=TestScene.Shot(t);
		p.Active(PlayerType.Player);
		p.GetComponent<Rigidbody2D>().velocity=v;
		return p;
	}

	/// <summary>
	/// Strikes a body part with a new weapon0 shot that was never activated, so repeated hits never
	/// reuse one shot.
	/// </summary>
	static void Hit(BodyComponent b){
		TestScene.Collide(b.gameObject,TestScene.Shot().gameObject);
	}

	static GameObject On(int layer){
		GameObject g=new GameObject("g");
		g.layer=layer;
		return g;
	}

	/// <summary>
	/// Starts hidden, so activeSelf shows whether a hit switched the wound on.
	/// </summary>
	static SpriteRenderer Wound(){
		SpriteRenderer r=new GameObject("wound").AddComponent<SpriteRenderer>();
		r.gameObject.SetActive(false);
		return r;
	}

	static int Count(string name){
		return Object.FindObjectsOfType<Transform>().Count(t=>t.name==name);
	}

	/// <summary>
	/// PlayerPrefs.GetInt gives 0 for a key never written, so an unearned achievement reads 0.
	/// </summary>
	static int Prize(string a){
		return PlayerPrefs.GetInt("achievement_"+a);
	}

	static int Coins(){
		return DataCenter.Instance.CurrentProfile.CoinCount;
	}

	/// <summary>
	/// The hinge must live on the from part and connect to the to part's rigidbody, with its anchor
	/// at (0, y), the given limit switch and bounds, and automatic connected-anchor setup off.
	/// </summary>
	static void Joint(HingeJoint2D j,BodyComponent from,BodyComponent to,float y,bool lim,float min,float max){
		Assert.Same(from.gameObject,j.gameObject);
		Assert.Same(to.Rgdbody2D,j.connectedBody);
		Assert.Equal(new Vector2(0,y),j.anchor);
		Assert.Equal(lim,j.useLimits);
		Assert.Equal(min,j.limits.min);
		Assert.Equal(max,j.limits.max);
		Assert.False(j.autoConfigureConnectedAnchor);
	}

	/// <summary>
	/// The thirteen slots are listed in BodyType order, so index i both names the part and picks
	/// its physics record. Every part starts Static under the fighter, with that record's mass,
	/// drag, gravity scale and material.
	/// </summary>
	[Fact]
	public void StartBuildsTheRagdoll(){
		TestScene.New();
		PlayerController f=TestScene.Fighter(PlayerType.Player);
		BodyComponent[] slots={f.hat,f.head,f.trunk,f.frontBigarm,f.frontForearm,f.backBigarm,f.backForearm,f.frontThigh,f.frontShank,f.frontShose,f.backThigh,f.backShank,f.backShose};
		SkeletonPhysicsInfo s=DataCenter.Instance.GameData.skeletonPhysicsInfoArray[0];
		for(int i=0;i<slots.Length;i++){
			BodyComponent b=slots[i];
			string n=((BodyType)i).ToString();
			Assert.Equal(n,b.name);
			Assert.Same(f.transform,b.transform.parent);
			// The record field is the name after the first underscore plus PhysicsInfo, or the
			// whole name when there is no underscore, since IndexOf then gives -1.
			BodyComponentPhysicsInfo e=(BodyComponentPhysicsInfo)typeof(SkeletonPhysicsInfo).GetField(n.Substring(n.IndexOf('_')+1)+"PhysicsInfo").GetValue(s);
			Rigidbody2D r=b.GetComponent<Rigidbody2D>();
			Assert.Same(r,b.Rgdbody2D);
			Assert.Equal(RigidbodyType2D.Static,r.bodyType);
			Assert.Equal(CollisionDetectionMode2D.Continuous,r.collisionDetectionMode);
			Assert.Equal(RigidbodyInterpolation2D.Interpolate,r.interpolation);
			Assert.Equal(new[]{e.mass,e.linearDrag,e.angularDrag,e.gravityScale},new[]{r.mass,r.drag,r.angularDrag,r.gravityScale});
			PhysicsMaterial2D m=b.GetComponent<PolygonCollider2D>().sharedMaterial;
			Assert.Equal(new[]{e.friction,e.bounciness},new[]{m.friction,m.bounciness});
		}
		Assert.Equal(3f,f.trunk.Rgdbody2D.mass);
		Assert.Equal(0.6f,f.backShose.Rgdbody2D.mass);
		Joint(f.headJoint,f.trunk,f.head,1.09f,true,-40,40);
		Joint(f.frontBigarmJoint,f.trunk,f.frontBigarm,0.44f,false,0,0);
		Joint(f.backBigarmJoint,f.trunk,f.backBigarm,0.44f,false,0,0);
		Joint(f.frontThighJoint,f.trunk,f.frontThigh,-1.16f,true,-110,110);
		Joint(f.backThighJoint,f.trunk,f.backThigh,-1.16f,true,-110,110);
		Joint(f.frontShankJoint,f.frontThigh,f.frontShank,-0.47f,true,0,-130);
		Joint(f.backShankJoint,f.backThigh,f.backShank,-0.47f,true,0,-130);
		// The foot hinges have no field on the fighter, so they are read from the shank they sit
		// on.
		Joint(f.frontShank.GetComponent<HingeJoint2D>(),f.frontShank,f.frontShose,-0.54f,true,-50,50);
		Joint(f.backShank.GetComponent<HingeJoint2D>(),f.backShank,f.backShose,-0.54f,true,-50,50);
		Joint(f.frontForearmJoint,f.frontBigarm,f.frontForearm,-0.49f,true,-5,130);
		Joint(f.backForearmJoint,f.backBigarm,f.backForearm,-0.49f,true,-5,130);
		Transform h=f.head.transform;
		h.localPosition=new Vector3(4,4,0);
		h.localRotation=Quaternion.Euler(0,0,50);
		h.localScale=Vector3.one*2;
		// The head is knocked out of place, and BackToStartStatus must restore its start pose.
		f.head.BackToStartStatus();
		Assert.True(h.localPosition==new Vector3(0,1.7f,0)&&h.localRotation==Quaternion.identity&&h.localScale==Vector3.one);
	}

	/// <summary>
	/// An opponent's head hit in the default 1v1 mode costs 45 blood (100 to 55) and pays 10 coins.
	/// It also shows a +10 head-shot tip under UIRoot, counts HeadShot once, plays both tones,
	/// shows the wound, sticks a splatter to the head and knocks the hat loose to Dynamic.
	/// </summary>
	[Fact]
	public void HeadHitCostsBloodPaysAndWounds(){
		TestScene.New();
		PlayerController f=Foe();
		SpriteRenderer w=Wound();
		f.woundConfig.headSpriteRender0=w;
		string log=TestScene.Log(()=>Hit(f.head));
		Assert.Equal(55f,f.BloodCount,3);
		Assert.Equal(10,Coins());
		FightTipsManager tip=Object.FindObjectsOfType<FightTipsManager>().Single();
		Assert.Equal("UIRoot",tip.transform.parent.name);
		Assert.Equal("+10",tip.text.text);
		Assert.Same(DataCenter.Instance.GameData.fightTipsArray[(int)FightTipsType.HeadShot].sprite,tip.image.sprite);
		Assert.Equal(1,Prize("HeadShot"));
		Assert.Contains("Audio headhit",log);
		Assert.Contains("Audio man1yell",log);
		Assert.True(w.gameObject.activeSelf);
		Assert.Same(f.head.transform,GameObject.Find("BloodSplaterHigh(Clone)").transform.parent);
		Assert.Equal(RigidbodyType2D.Dynamic,f.hat.Rgdbody2D.bodyType);
	}

	/// <summary>
	/// With DoubleCoin on, the tip shows the base reward and the profile gets twice it. At stamina
	/// 0.5 the trunk costs 15 blood (100 to 85), tips +5, and coins go from 0 to 10.
	/// </summary>
	[Fact]
	public void ZonesPayDoubledAndALooseHatOnlyRegisters(){
		TestScene.New(GameMode.CareerMode1v2);
		DataCenter.Instance.DoubleCoin=true;
		PlayerController f=Foe();
		f.Stamina=0.5f;
		SpriteRenderer t=Wound(),s=Wound(),a=Wound();
		f.woundConfig.trunkSpriteRender0=t;
		f.woundConfig.backShankWoundSpriteRender=s;
		f.woundConfig.frontThighWoundSpriteRender=a;
		Hit(f.trunk);
		Assert.Equal(85f,f.BloodCount,3);
		Assert.Equal(10,Coins());
		Assert.Equal("+5",Object.FindObjectsOfType<FightTipsManager>().Single().text.text);
		// The foot and forearm hits cost 20 blood together and add 8 coins, yet leave a single tip
		// object. The back-shank wound ends up on, while the front-thigh wound, on a part never
		// hit, stays off.
		Hit(f.backShose);
		Hit(f.backForearm);
		Assert.Equal(65f,f.BloodCount,3);
		Assert.Equal(18,Coins());
		Assert.Single(Object.FindObjectsOfType<FightTipsManager>());
		Assert.True(t.gameObject.activeSelf&&s.gameObject.activeSelf&&!a.gameObject.activeSelf);
		Assert.Equal(0,Prize("HeadShot"));
		// While the hat still sits on the head, hitting it counts as a head shot: 25 blood, 20
		// coins (10 doubled) and the HeadShot achievement.
		Hit(f.hat);
		Assert.Equal(40f,f.BloodCount,3);
		Assert.Equal(38,Coins());
		Assert.Equal(1,Prize("HeadShot"));
		// The hat is loose now, so a second hit costs nothing, pays nothing and plays no yell; the
		// shot just sticks in the hat.
		ProjectileNormal p=TestScene.Shot();
		string log=TestScene.Log(()=>TestScene.Collide(f.hat.gameObject,p.gameObject));
		Assert.Equal(40f,f.BloodCount,3);
		Assert.Equal(38,Coins());
		Assert.Equal(1,Prize("HeadShot"));
		Assert.DoesNotContain("yell",log);
		Assert.Same(f.hat.transform,p.transform.parent);
	}

	/// <summary>
	/// Blood still falls by 45 for the head and 27 for the trunk (100 to 28). But neither an
	/// Opponent in ShotBirdMode nor the Player in FastMode1v1 earns coins, tips or HeadShot.
	/// </summary>
	[Fact]
	public void OtherModesAndThePlayerPayNothing(){
		// An Opponent outside the fight modes, then a Player inside them.
		foreach(PlayerType t in new[]{PlayerType.Opponent,PlayerType.Player}){
			TestScene.New(t==PlayerType.Opponent?GameMode.ShotBirdMode:GameMode.FastMode1v1);
			PlayerController f=TestScene.Fighter(t);
			Hit(f.head);
			Hit(f.trunk);
			Assert.Equal(28f,f.BloodCount,3);
			Assert.Equal(0,Coins());
			Assert.Empty(Object.FindObjectsOfType<FightTipsManager>());
			Assert.Equal(0,Prize("HeadShot"));
		}
	}

	/// <summary>
	/// The head gets a one-piece splatter that hides a skull object, plus green blood. The first
	/// two head hits throw nothing, and the third throws one trail in that colour; a frame later
	/// the skull is gone while the fighter can still shoot.
	/// </summary>
	[Fact]
	public void HeadBurstsOnItsThirdHitAndNoBloodKillsOnce(){
		TestScene.New();
		PlayerController f=Foe();
		f.Stamina=0.5f;
		GameObject gone=new GameObject("skull");
		f.headSplater=new ExtraSplaterObject{splaterObjectArray=new[]{new SplaterObject{mass=1}},objectHideArray=new[]{gone}};
		f.woundConfig.bloodColor=Color.green;
		Hit(f.head);
		Hit(f.head);
		Assert.Equal(0,Count("BloodTrails1(Clone)"));
		Hit(f.head);
		Assert.Equal(1,Count("BloodTrails1(Clone)"));
		Assert.Equal(Color.green,GameObject.Find("BloodTrails1(Clone)").GetComponent<SpriteRenderer>().color);
		EngineLoop.RunFrame();
		Assert.True(gone==null&&f.allowShoot);
		// Blood ends at -15, so it is not clamped at zero. The death effects happen once: a single
		// bodyfall tone, no more shooting, every part Dynamic, and one Kill.
		string log=TestScene.Log(()=>{
			Hit(f.head);
			Hit(f.trunk);
		});
		Assert.Equal(-15f,f.BloodCount,3);
		Assert.Single(log.Split('\n'),l=>l.Trim()=="Audio bodyfall");
		Assert.False(f.allowShoot);
		Assert.All(f.GetComponentsInChildren<BodyComponent>(),b=>Assert.Equal(RigidbodyType2D.Dynamic,b.Rgdbody2D.bodyType));
		Assert.Equal(1,Prize("Kill"));
		// Setting the Player's blood to zero through the property adds no second Kill.
		TestScene.Fighter(PlayerType.Player).BloodCount=0;
		Assert.Equal(1,Prize("Kill"));
	}

	/// <summary>
	/// After one frame flying along (1,1), 45 degrees above the x axis, the body is expected at 315
	/// degrees, the same angle as -45. A ground contact plays the collision tone and drops the
	/// sprite to the ground sorting layer at order -1. A frame later its rigidbody and collider are
	/// gone.
	/// </summary>
	[Fact]
	public void ShotFiresFacesItsFlightAndSinksIntoTheGround(){
		TestScene.New();
		ProjectileNormal p=TestScene.Shot();
		Assert.Contains("Audio W1shoot1",TestScene.Log(()=>p.Active(PlayerType.Player)));
		Assert.Equal(Utility.LayerId_WeaponPlayer,p.gameObject.layer);
		Rigidbody2D r=p.GetComponent<Rigidbody2D>();
		r.velocity=new Vector2(1,1);
		EngineLoop.RunFrame();
		Assert.Equal(315f,r.rotation,3);
		Assert.Contains("Audio W2collision2",TestScene.Log(()=>TestScene.Collide(On(Utility.GroundLayerId),p.gameObject)));
		SpriteRenderer s=p.GetComponent<SpriteRenderer>();
		Assert.Equal("ground",s.sortingLayerName);
		Assert.Equal(-1,s.sortingOrder);
		EngineLoop.RunFrame();
		Assert.True(p.GetComponent<Rigidbody2D>()==null&&p.GetComponent<PolygonCollider2D>()==null);
	}

	/// <summary>
	/// Each row activates a new shot for the Opponent, giving the enemy weapon layer and the row's
	/// tone. Flying right, most types stay at 0 degrees, while Weapon16 and Weapon23 turn to 270.
	/// </summary>
	[Fact]
	public void WeaponsPickToneFacingGroundEffectAndSparkle(){
		TestScene.New();
		foreach(var (t,tone,turns) in new[]{(ProjectileType.Weapon1,"W1shoot1",false),(ProjectileType.Weapon6,"W1shoot2",false),(ProjectileType.Weapon14,"W1shoot3",false),(ProjectileType.Weapon16,"W1shoot3",true),(ProjectileType.Weapon21,"W1shoot6",false),(ProjectileType.Weapon23,"W1shoot6",true)}){
			ProjectileNormal p=TestScene.Shot(t);
			Assert.Contains("Audio "+tone,TestScene.Log(()=>p.Active(PlayerType.Opponent)));
			Assert.Equal(Utility.LayerId_WeaponEnemy,p.gameObject.layer);
			p.GetComponent<Rigidbody2D>().velocity=Vector2.right;
			EngineLoop.RunFrame();
			Assert.Equal(turns?270f:0f,p.GetComponent<Rigidbody2D>().rotation,3);
		}
		// Weapon14 leaves a Weapon14p2 effect exactly where it landed and sinks to the ground
		// layer. Weapon12 plays another tone and keeps the Default sorting layer.
		ProjectileNormal g=Live(ProjectileType.Weapon14);
		g.transform.position=new Vector3(7,1,0);
		Assert.Contains("Audio W2collision4",TestScene.Log(()=>TestScene.Collide(On(Utility.GroundLayerId),g.gameObject)));
		Assert.True(GameObject.Find("Weapon14p2(Clone)").transform.position==g.transform.position);
		Assert.Equal("ground",g.GetComponent<SpriteRenderer>().sortingLayerName);
		g=Live(ProjectileType.Weapon12);
		Assert.Contains("Audio W2collision7",TestScene.Log(()=>TestScene.Collide(On(Utility.GroundLayerId),g.gameObject)));
		Assert.Equal("Default",g.GetComponent<SpriteRenderer>().sortingLayerName);
		g=Live(ProjectileType.Weapon9);
		// Deactivating a Weapon9 shot must hide this child object set under it.
		GameObject k=new GameObject("sprkle");
		k.transform.SetParent(g.transform);
		g.DeActive();
		Assert.False(k.activeSelf);
	}

	/// <summary>
	/// A weapon0 shot in the opponent's trunk sticks: it is parented to the trunk, moved to the
	/// splatter layer, and loses its physics a frame later. The camera size goes 10 + (5 - 10) ×
	/// 0.2 = 9.
	/// </summary>
	[Fact]
	public void PeopleHitHandsTheCameraOverAndStampsWhereItsWeaponDoes(){
		TestScene.New();
		PlayerController f=Foe();
		ProjectileNormal p=Live(ProjectileType.Weapon0);
		TestScene.Collide(f.trunk.gameObject,p.gameObject);
		Assert.Same(f.trunk.transform,p.transform.parent);
		Assert.Equal(Utility.LayerId_SplaterStuff,p.gameObject.layer);
		EngineLoop.RunFrame();
		Assert.True(p.GetComponent<Rigidbody2D>()==null&&p.GetComponent<PolygonCollider2D>()==null);
		// MoveToPlayer lerps the size from 10 toward 5 by 0.2
		Assert.Equal(9f,Camera.main.orthographicSize,3);
		// In ShotBirdMode a Weapon7 shot does not stick: it keeps its rigidbody and no parent,
		// leaves one Weapon7p2 effect, and the camera stays at 10.
		TestScene.New(GameMode.ShotBirdMode);
		f=Foe();
		p=Live(ProjectileType.Weapon7);
		TestScene.Collide(f.trunk.gameObject,p.gameObject);
		EngineLoop.RunFrame();
		Assert.Null(p.transform.parent);
		Assert.True(p.GetComponent<Rigidbody2D>()!=null);
		Assert.Equal(1,Count("Weapon7p2(Clone)"));
		Assert.Equal(10f,Camera.main.orthographicSize,3);
	}

	/// <summary>
	/// Weapon15 landing at x = 1 costs the opponent 27 blood through its blast (100 to 73).
	/// Weapon20 then costs 54 more, and 73 - 54 = 19.
	/// </summary>
	[Fact]
	public void BombWeaponsReportTheirBlast(){
		TestScene.New();
		PlayerController f=Foe();
		ProjectileNormal p=Live(ProjectileType.Weapon15);
		p.transform.position=new Vector3(1,0,0);
		TestScene.Collide(On(Utility.GroundLayerId),p.gameObject);
		Assert.Equal(73f,f.BloodCount,3);
		p=Live(ProjectileType.Weapon20);
		p.transform.position=new Vector3(6,0,0);
		TestScene.Collide(f.trunk.gameObject,p.gameObject);
		// 27 for the trunk hit, 27 for the blast one unit closer, at 5
		Assert.Equal(19f,f.BloodCount,3);
	}

	/// <summary>
	/// The ProjectilePlus is built by hand with the components it uses, and a frame runs so its
	/// Start happens before Active. Of the five contacts, only the ground and the two body layers
	/// spawn Weapon2p1, hence 3. The object is still there at 14.9 seconds and gone by 15.1.
	/// </summary>
	[Fact]
	public void Weapon2PlusPlaysOnGroundOrBodyAndGoesAfter15s(){
		TestScene.New();
		GameObject g=new GameObject("weapon2");
		g.AddComponent<SpriteRenderer>();
		g.AddComponent<Rigidbody2D>();
		g.AddComponent<PolygonCollider2D>();
		ProjectilePlus p=g.AddComponent<ProjectilePlus>();
		EngineLoop.RunFrame();
		p.Active(PlayerType.Player);
		foreach(int l in new[]{Utility.GroundLayerId,Utility.LayerId_EnemyBody,Utility.LayerId_PlayerBody,Utility.LayerId_Default,Utility.LayerId_WeaponPlayer}){
			g.SendMessage("OnCollisionEnter2D",new Collision2D(On(l)));
		}
		Assert.Equal(3,Count("Weapon2p1(Clone)"));
		EngineLoop.RunFrame(14.9f);
		Assert.True(g!=null);
		EngineLoop.RunFrame(0.2f);
		Assert.True(g==null);
	}

	/// <summary>
	/// The blast at x = 5 costs the opponent at stamina 0.5 fifteen blood. The Player at x = 10.01,
	/// 5.01 away, stays at 100.
	/// </summary>
	[Fact]
	public void BombExplodeHurtsFightersWithinFive(){
		TestScene.New();
		PlayerController a=Foe(),b=TestScene.Fighter(PlayerType.Player);
		a.Stamina=0.5f;
		b.transform.position=new Vector3(10.01f,0,0);
		ProjectileNormal p=TestScene.Shot();
		p.transform.position=new Vector3(5,0,0);
		FightSceneUIManager.Instance.BombExplode(p);
		Assert.Equal(85f,a.BloodCount,3);
		Assert.Equal(100f,b.BloodCount);
	}

	/// <summary>
	/// got starts at Bird1, so the callback must overwrite it.
	/// </summary>
	[Fact]
	public void ShotBirdIsHiddenCountedAndHangsOnTheShot(){
		TestScene.New(GameMode.ShotBirdMode);
		FlyingObjectType got=FlyingObjectType.Bird1;
		FlyingObject Bird(FlyingObjectType t){
			GameObject c=new GameObject("bird");
			c.transform.SetParent(new GameObject("flock").transform);
			FlyingObject o=c.AddComponent<FlyingObject>();
			o.type=t;
			o.shootCallback=x=>got=x;
			return o;
		}
		FlyingObject b=Bird(FlyingObjectType.Bird3);
		// A Bird3 hit by a shot flying at (10, 5) hides its flock, reports its type, counts
		// BirdShot and spawns BirdShoot. A dead_bird3 sprite then hangs under the shot on the
		// splatter layer. The shot slows to (2, 1), a fifth of its speed, and its script is
		// disabled.
		ProjectileNormal p=Live(ProjectileType.Weapon0,new Vector2(10,5));
		string log=TestScene.Log(()=>TestScene.Collide(b.gameObject,p.gameObject));
		Assert.False(b.transform.parent.gameObject.activeSelf);
		Assert.Equal(FlyingObjectType.Bird3,got);
		Assert.Equal(1,Prize("BirdShot"));
		Assert.Equal(1,Count("BirdShoot(Clone)"));
		Assert.Contains("Audio bird",log);
		SpriteRenderer d=p.GetComponentsInChildren<SpriteRenderer>().Single(r=>r.gameObject!=p.gameObject);
		Assert.Equal("dead_bird3",d.sprite.name);
		Assert.Equal(Utility.LayerId_SplaterStuff,d.gameObject.layer);
		Assert.True(p.GetComponent<Rigidbody2D>().velocity==new Vector2(2,1));
		Assert.False(p.enabled);
		// A coin target also hides, reports and counts BirdShot (now 2), but it breaks a bottle
		// and plays birdfall instead. It hangs nothing on the shot and leaves the shot's velocity
		// and script alone.
		b=Bird(FlyingObjectType.Coin);
		p=Live(ProjectileType.Weapon0,new Vector2(10,5));
		log=TestScene.Log(()=>TestScene.Collide(b.gameObject,p.gameObject));
		Assert.False(b.transform.parent.gameObject.activeSelf);
		Assert.Equal(FlyingObjectType.Coin,got);
		Assert.Equal(2,Prize("BirdShot"));
		Assert.Equal(1,Count("BottleBroken(Clone)"));
		Assert.Contains("Audio birdfall",log);
		Assert.Single(p.GetComponentsInChildren<SpriteRenderer>());
		Assert.True(p.GetComponent<Rigidbody2D>().velocity==new Vector2(10,5)&&p.enabled);
	}

	[Fact]
	public void SplatterThrowsOnePiecePerEntryAndHidesObjects(){
		TestScene.New();
		Sprite[] s={new Sprite(),new Sprite(),new Sprite()};
		GameObject h1=new GameObject("h1"),h2=new GameObject("h2");
		// Three entries each throw one piece at the root position on the splatter layer. Splater
		// throws them plain, and OrganSplater adds one trail of the given colour to each.
		ExtraSplaterObject x=new ExtraSplaterObject{splaterObjectArray=new[]{new SplaterObject{sprite=s[0],mass=2,isCircalCollider=true,friction=0.7f,bounciness=0.3f},new SplaterObject{sprite=s[1],mass=1},new SplaterObject{sprite=s[2],mass=0.5f,noCollider=true}},objectHideArray=new[]{h1}};
		Transform root=new GameObject("root").transform;
		void Check(bool trails){
			// Rounds at (2,3) and (-4,1) are told apart by position, which works because no frame
			// runs between throwing and checking.
			Rigidbody2D[] a=Object.FindObjectsOfType<Rigidbody2D>().Where(r=>r.transform.position==root.position&&r.gameObject.layer==Utility.LayerId_SplaterStuff).ToArray();
			Assert.Equal(3,a.Length);
			Rigidbody2D[] q=s.Select(e=>a.Single(o=>o.GetComponent<SpriteRenderer>().sprite==e)).ToArray();
			for(int i=0;i<3;i++){
				Rigidbody2D r=q[i];
				Assert.Equal(x.splaterObjectArray[i].mass,r.mass);
				Assert.True(r.velocity.y>0);
				Assert.Equal(trails?1:0,r.GetComponentsInChildren<SpriteRenderer>().Count(e=>e.name=="BloodTrails1(Clone)"&&e.color==Color.green));
			}
			// The circle entry gets a circle collider with its own friction and bounciness, and
			// the plain entry gets a polygon collider at 0.4 and 0.1. The noCollider entry gets no
			// collider at all.
			CircleCollider2D c=q[0].GetComponent<CircleCollider2D>();
			Assert.True(c.sharedMaterial.friction==0.7f&&c.sharedMaterial.bounciness==0.3f&&q[0].GetComponent<PolygonCollider2D>()==null);
			PolygonCollider2D m=q[1].GetComponent<PolygonCollider2D>();
			Assert.True(m.sharedMaterial.friction==0.4f&&m.sharedMaterial.bounciness==0.1f&&q[1].GetComponent<CircleCollider2D>()==null);
			Assert.Null(q[2].GetComponent<Collider2D>());
		}
		root.position=new Vector3(2,3,0);
		x.Splater(root);
		Check(false);
		// Swapping the hide list lets the final frame show that each call destroyed its own
		// object.
		x.objectHideArray=new[]{h2};
		root.position=new Vector3(-4,1,0);
		x.OrganSplater(root,Color.green);
		Check(true);
		EngineLoop.RunFrame();
		Assert.True(h1==null&&h2==null);
	}
}
