/*
 * Exercises background tiling, scrolling movers, stand-point picking, camera modes, animation
 * names, enemy AI tables, claim timers, settings and analytics by building scene objects, stepping
 * frames and checking positions, sizes, names and logs. Each test begins with TestScene.New and
 * then drives frames through EngineLoop.RunFrame or TestScene.Frames. The helpers at the top build
 * movers that hold three pieces two units apart.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests {
	/// <summary>
	/// Builds a prefab parented under an inactive holder, so the template is not active in the
	/// hierarchy. Its "art" child is the transform that flipping mirrors.
	/// </summary>
	static GameObject Prefab(){
		GameObject h=new GameObject("Holder");
		h.SetActive(false);
		GameObject p=new GameObject("cloud");
		p.transform.SetParent(h.transform);
		new GameObject("art").transform.SetParent(p.transform);
		return p;
	}

	/// <summary>
	/// Three pieces at distance 2 give a total span of 6. At moveVelocityFractor 10, the tests
	/// expect a shift of 0.2 per frame.
	/// </summary>
	static MovingObject Mover(Direction d,bool flip=false){
		return new MovingObject{prefabArray=new[]{Prefab()},distance=2,count=3,moveVelocityFractor=10,moveDirection=d,parent=new GameObject("p").transform,flip=flip};
	}

	/// <summary>
	/// Compares by distance with a 0.001 tolerance, so float drift in lerped positions still
	/// passes.
	/// </summary>
	static void Near(Vector3 e,Vector3 a){
		Assert.True((e-a).magnitude<1e-3f,e+" != "+a);
	}

	[Fact]
	public void Background_InitLaysGroundAndPieces(){
		BackGroundManager bg=TestScene.New();
		Transform cells=new GameObject("c").transform,fx=new GameObject("fx").transform,layer=new GameObject("l").transform;
		MovingObject mo=Mover(Direction.Left,true);
		bg.tiledGroundObjectList.Add(new TiledGroundObject{parent=cells,groundCell=Prefab(),width=3,cellWidth=4});
		bg.movingObjectList.Add(mo);
		bg.randomParticleObjectList.Add(new RandomParticleObject{parent=fx,effectType=EffectType.DashPuffLeft,amount=1,minInterval=0.01f,maxInterval=0.01f});
		bg.layerScaleObjectList.Add(new LayerScaleObject{layerRoot=layer,virtualDistance=0.5f});
		bg.Init();
		string t=bg.tiledGround.terrain;
		// Each terrain digit yields one ground child and two flags.
		Assert.Equal(t.Length,bg.transform.childCount);
		Assert.Equal(2*t.Length,bg.tiledGround.flagTransformList.Count);
		int prev=0;
		for(int i=0;i<t.Length;i++){
			int a=t[i]-'0';
			Transform c=bg.transform.GetChild(i);
			// The cell prefab is chosen by the height step from the previous digit. The first cell
			// steps from height 0.
			Assert.Equal("ground_cell"+System.Math.Abs(a-prev)+"(Clone)",c.name);
			// Cells are 6 apart and centred on the middle index, and each sits at the lower of the
			// two heights. With a 5-digit terrain, cell 0 is at x=-12.
			Assert.Equal(new Vector3((i-t.Length/2)*6f,System.Math.Min(a,prev),0),c.localPosition);
			// A step down mirrors the cell instead of using a separate prefab.
			Assert.Equal(a<prev?-1f:1f,c.localScale.x);
			Assert.Same(c.Find("flag2"),bg.tiledGround.flagTransformList[2*i+1]);
			prev=a;
		}
		// Width 3 at cellWidth 4 centres the cells at -4, 0 and 4.
		Assert.Equal(new[]{-4f,0,4},Enumerable.Range(0,3).Select(i=>cells.GetChild(i).localPosition.x));
		Assert.Equal(new[]{-2f,0,2},mo.TransformList.Select(o=>o.localPosition.x));
		Assert.Equal(-1f,mo.TransformList[0].GetChild(0).localScale.x);
		EngineLoop.RunFrame();
		// Each piece moves 0.2 left. The piece at -2 passes the edge and is moved on by the span
		// of 6, giving -2.2+6=3.8.
		Assert.Equal(new[]{3.8f,-0.2f,1.8f},mo.TransformList.Select(o=>(float)System.Math.Round(o.localPosition.x,3)));
		Assert.Equal("DashPuffLeft(Clone)",fx.GetChild(0).name);
		bg.LayerScaleAndMove(1,2);
		// These values match the ones the camera test sees for a 0.5-distance layer at the largest
		// size.
		Assert.Equal(Vector3.one*1.65f,layer.localScale);
		Assert.Equal(100f,layer.localPosition.x,3);
	}

	[Fact]
	public void Background_VSUIManagerWrapsAllFourDirections(){
		TestScene.New();
		MovingObject[] m={Mover(Direction.Left),Mover(Direction.Right),Mover(Direction.Up),Mover(Direction.Down),Mover(Direction.Left)};
		// A null prefab slot must be skipped without placing a piece or stopping later frames.
		m[4].prefabArray=new GameObject[1];
		new GameObject("vs").AddComponent<VSUIManager>().movingObject=m;
		EngineLoop.RunFrame();
		// 3 objects 2 apart at -2,0,2 move 0.2 a frame: the lead passes the edge and goes behind the last
		Assert.Equal(3.8f,m[0].TransformList[0].localPosition.x,3);
		// A Right mover wraps its trailing piece from 2.2 back to -3.8.
		Assert.Equal(-3.8f,m[1].TransformList[2].localPosition.x,3);
		// Up and Down movers apply the same wrap on y.
		Assert.Equal(-3.8f,m[2].TransformList[2].localPosition.y,3);
		Assert.Equal(3.8f,m[3].TransformList[0].localPosition.y,3);
		Assert.Equal(0.2f,m[2].TransformList[1].localPosition.y,3);
		TestScene.Frames(29);
		// After 30 frames, every piece stays within the span of plus or minus 4.
		Assert.All(m.SelectMany(o=>o.TransformList),o=>Assert.InRange(o.localPosition.x+o.localPosition.y,-4.01f,4.01f));
		// an empty prefab slot places no piece, and the frames run on without it
		Assert.Empty(m[4].TransformList);
	}

	[Fact]
	public void StandPoints_FromFlagsWithinDistance(){
		BackGroundManager bg=TestScene.New();
		bg.Init();
		TiledGround g=bg.tiledGround;
		for(int n=0;n<20;n++){
			g.GeneratePlayerPoint(1);
			Assert.Contains(g.PlayerPointTransform,g.flagTransformList);
			g.GeneratePlayerPoint(2);
			// A two-player pick must place the opponent within the allowed distance band.
			Assert.InRange(Vector3.Distance(g.PlayerPointTransform.position,g.OpponentPointTransform1.position),Utility.PLAYER_MIN_DISTANCE,Utility.PLAYER_MAX_DISTANCE);
			g.GeneratePlayerPoint(3);
			Vector3 p=g.PlayerPointTransform.position,o1=g.OpponentPointTransform1.position,o2=g.OpponentPointTransform2.position;
			Assert.InRange(Vector3.Distance(p,o1),Utility.PLAYER_MIN_DISTANCE,Utility.PLAYER_MAX_DISTANCE);
			Assert.InRange(Vector3.Distance(p,o2),Utility.PLAYER_MIN_DISTANCE,Utility.PLAYER_MAX_DISTANCE);
			// A three-player pick puts one opponent on each side of the player.
			Assert.True(o1.x<p.x&&o2.x>p.x);
			Assert.Contains(g.OpponentPointTransform2,g.flagTransformList);
		}
		Vector3 s=g.GetNearestStandPoint(7.4f);
		// Expects 7.4 to snap to the flag at x=6.
		Assert.Equal(6f,s.x);
		Assert.Contains(s,g.flagTransformList.Select(f=>f.position));
	}

	[Fact]
	public void Camera_MoveToPlayerLerpsZoomsAndCallsBackOnce(){
		TestScene.New();
		Camera cam=Camera.main;
		Transform t=new GameObject("t").transform;
		t.position=new Vector3(20,30,0);
		int calls=0;
		// Targets y=30. The camera is expected to settle at y=10, the ceiling that the last camera
		// test also reaches.
		CameraMove.Instance.SetCameraMode(CameraModel.MoveToPlayer,t,null,()=>calls++);
		TestScene.Frames(5);
		// Five frames are too few for the move to finish, so the callback has not fired yet.
		Assert.Equal(0,calls);
		TestScene.Frames(60);
		Assert.Equal(1,calls);
		Near(new Vector3(20,10,-10),cam.transform.position);
		Assert.Equal(5f,cam.orthographicSize,3);
		CameraMove.Instance.SetOrthSize(0.5f);
		TestScene.Frames(60);
		// Changing the size later must not fire the completion callback a second time.
		Assert.Equal(10f,cam.orthographicSize,3);
		Assert.Equal(1,calls);
	}

	[Fact]
	public void Camera_ModesSizesAndParallax(){
		BackGroundManager bg=TestScene.New();
		Camera cam=Camera.main;
		CameraMove cm=CameraMove.Instance;
		Transform l=new GameObject("l").transform,a=new GameObject("a").transform,b=new GameObject("b").transform;
		bg.layerScaleObjectList.Add(new LayerScaleObject{layerRoot=l,virtualDistance=0.5f});
		// Screen aspect times 0.5 gives f=0.28125. Sizes below are world spans times f, so
		// FixedPosition's 50 gives 14.0625.
		float f=1080f/1920f*0.5f;
		a.position=new Vector3(200,5,0);
		b.position=new Vector3(0,5,0);
		cm.SetCameraMode(CameraModel.MoveWithWeapen,a,b);
		TestScene.Frames(80);
		Near(new Vector3(130,5,-10),cam.transform.position);
		// Targets 200 apart hit the size cap of 20.
		Assert.Equal(20f,cam.orthographicSize,3);
		Assert.Equal(1.65f,l.localScale.x,3);
		b.position=new Vector3(208,5,0);
		TestScene.Frames(80);
		// Targets 8 apart give size 8.
		Assert.Equal(8f,cam.orthographicSize,3);
		cm.SetCameraMode(CameraModel.FixedPosition);
		Assert.Equal(50*f,cam.orthographicSize,3);
		Assert.Equal(new Vector3(0,7,-10),cam.transform.position);
		EngineLoop.RunFrame();
		// FixedPosition snaps immediately and holds still on later frames.
		Assert.Equal(new Vector3(0,7,-10),cam.transform.position);
		a.position=Vector3.zero;
		b.position=new Vector3(10,0,0);
		cm.SetCameraMode(CameraModel.PlayerAndAssistant,a,b);
		TestScene.Frames(100);
		// span 10 + 2*4 blank = 18
		Assert.Equal(18*f,cam.orthographicSize,1e-3f);
		// Height is linear in size, from y=2 at size 5 to y=10 at size 20. Here it is
		// 2+(5.0625-5)/15*8, about 2.033.
		Near(new Vector3(5,2+(18*f-5)/15*8,-10),cam.transform.position);
		// fully zoomed out: orthSize at orthogMax 20 rises to PositionYMax
		a.position=new Vector3(10+20/f-8,0,0);
		TestScene.Frames(150);
		Assert.Equal(20f,cam.orthographicSize,3);
		Assert.Equal(10f,cam.transform.position.y,3);
	}

	[Fact]
	public void Camera_EndZoomAfterTwoScaledSecondsAndInstanceCleared(){
		TestScene.New();
		CameraMove.Instance.StartZoom(Vector3.one);
		Time.timeScale=0.5f;
		// 190 frames at scale 0.5 stay short of two scaled seconds, so the zoom is still running.
		TestScene.Frames(190);
		Assert.Equal(0.5f,Time.timeScale);
		TestScene.Frames(20);
		// By 210 frames the zoom has ended and restored the time scale to 1.
		Assert.Equal(1f,Time.timeScale);
		UnityEngine.Object.Destroy(Camera.main.gameObject);
		EngineLoop.RunFrame();
		// Destroying the camera object must clear the static instance.
		Assert.Null(CameraMove.Instance);
	}

	[Fact]
	public void Animation_NamesAndFallbacks(){
		AnimationConfig c=new AnimationConfig{victoryArray=new[]{AnimationVictory._shengli2},failArray=new AnimationFail[0],showGunArray=new[]{AnimationCommon._sg_sheji},
			specialArray=new[]{AnimationSpecial._000nvhai,AnimationSpecial._001niuzai},idleArray=new AnimationIdle[0]};
		// Names are the enum names without the leading underscore.
		Assert.Equal("shengli2",c.GetAnimationName(PlayerAnimationType.Victory));
		Assert.Equal("sg_sheji",c.GetAnimationName(PlayerAnimationType.ShowGun));
		// An empty array falls back to the same default name for both Fail and Idle.
		Assert.Equal("ts_taikonghuabu",c.GetAnimationName(PlayerAnimationType.Fail));
		Assert.Equal("ts_taikonghuabu",c.GetAnimationName(PlayerAnimationType.Idle));
		Assert.Equal("000nvhai",c.GetFirstSpecialAnimationName());
		Assert.Equal("001niuzai",c.GetOtherSpecialAnimationName());
		c.specialArray=new[]{AnimationSpecial._000nvhai};
		// With only one special animation, the "other" lookup falls back to the default name.
		Assert.Equal("ts_taikonghuabu",c.GetOtherSpecialAnimationName());
	}

	[Fact]
	public void Animation_RootForwardsEvents(){
		TestScene.New();
		PlayerAnimatorRoot r=new GameObject("r").AddComponent<PlayerAnimatorRoot>();
		List<AnimationType> got=new List<AnimationType>();
		r.animationCallback=x=>got.Add(x);
		r.throwWeapenCallback=x=>got.Add(x);
		foreach(string m in new[]{"StandUp","ThrowWeapenStart","ThrowWeapenOut"}){
			r.gameObject.SendMessage(m);
		}
		// Both callbacks write to one list, so the order shows that each message reached its
		// callback in sequence.
		Assert.Equal(new[]{AnimationType.StandUp,AnimationType.ThrowWeapenStart,AnimationType.ThrowWeapenOut},got);
	}

	[Fact]
	public void EnemyAI_ByRoundAndWeaponsInTable(){
		TestScene.New();
		int n=DataCenter.Instance.GameData.projectileInfoArray.Length;
		EnemyAIConfig e=new EnemyAIConfig(GameMode.FastMode1v1,37);
		// Round 37 in the 1v1 mode maps to middle values with weapon ids 5 to 8.
		Assert.Equal((60,60,0.1f),(e.accuracy,e.headShotChance,e.stamina));
		Assert.InRange(e.weaponId,5,8);
		e=new EnemyAIConfig(GameMode.CareerMode1v2,99);
		Assert.Equal((100,100,0.3f),(e.accuracy,e.headShotChance,e.stamina));
		e=new EnemyAIConfig(GameMode.FastMode1v1,0);
		// Round 0 gives the floor values and a weapon id of 0 or 1.
		Assert.Equal((20,20,0f,0),(e.accuracy,e.headShotChance,e.stamina,e.weaponId/2));
		foreach(GameMode m in System.Enum.GetValues(typeof(GameMode))){
			// Modes after CareerMode1v2 get all-zero settings.
			if(m>GameMode.CareerMode1v2){
				e=new EnemyAIConfig(m,37);
				Assert.Equal((0,0,0f,0,0),(e.accuracy,e.headShotChance,e.stamina,e.weaponId,e.weaponIdPlus));
			}
		}
		for(int i=0;i<20;i++){
			e=new EnemyAIConfig(GameMode.FastMode1v1,200);
			// A round past the table clamps both weapons to the last projectile index.
			Assert.Equal((n-1,n-1),(e.weaponId,e.weaponIdPlus));
		}
	}

	[Fact]
	public void ClaimTimers_ReadyClaimAndCountKept(){
		TestScene.New();
		ClaimTimer d=ClaimTimerHelper.Instance.GetClaimTimer(ClaimTimerType.DailyGift),f=ClaimTimerHelper.Instance.GetClaimTimer(ClaimTimerType.FreeChest);
		Assert.Equal(("daily_gift","free_chest"),(d.slotName,f.slotName));
		d.Refresh();
		f.Refresh();
		// The daily gift starts ready, while the free chest starts a full period away.
		Assert.True(d.IsReady);
		Assert.Equal(0,d.GetTimeToClaim());
		Assert.False(f.IsReady);
		Assert.InRange(f.GetTimeToClaim(),f.period-2,f.period);
		// The streak count is -1 before any claim, 0 after the first and 1 after the next.
		Assert.Equal(-1,d.ContinuePeriods);
		d.Claim();
		d.Refresh();
		Assert.False(d.IsReady);
		Assert.InRange(d.GetTimeToClaim(),d.period-2,d.period);
		Assert.Equal(0,d.ContinuePeriods);
		d.Claim();
		d.Refresh();
		Assert.Equal(1,d.ContinuePeriods);
		ClaimTimer again=new ClaimTimer{slotName="daily_gift",period=d.period,startAvailable=true};
		again.Init();
		again.Refresh();
		// A new timer on the same slot name reads the saved claim state, so the streak and
		// cooldown carry over.
		Assert.Equal(1,again.ContinuePeriods);
		Assert.False(again.IsReady);
	}

	[Fact]
	public void Settings_LayersAndKeptSwitches(){
		TestScene.New();
		Assert.Equal(LayerMask.NameToLayer("body_player"),Utility.LayerId_PlayerBody);
		Assert.NotEqual(-1,Utility.LayerId_PlayerBody);
		Assert.NotEqual(Utility.LayerId_PlayerBody,Utility.LayerId_EnemyBody);
		Assert.Equal(LayerMask.NameToLayer("flying"),Utility.LayerId_FlyingObject);
		Utility u=Utility.Instance;
		Assert.True(u.NotificationSwitch);
		Assert.Equal(Color.red,u.BloodColor);
		u.NotificationSwitch=false;
		u.BloodColor=new Color(0.2f,0.4f,0.6f,0.5f);
		Utility v=new GameObject("u2").AddComponent<Utility>();
		EngineLoop.RunFrame();
		// A second Utility instance picks up the changed switch and colour.
		Assert.False(v.NotificationSwitch);
		Near(new Vector3(0.2f,0.4f,0.6f),new Vector3(v.BloodColor.r,v.BloodColor.g,v.BloodColor.b));
		// Alpha is expected to come back as 1 regardless of the 0.5 that was set.
		Assert.Equal(1f,v.BloodColor.a);
	}

	[Fact]
	public void Settings_UrlsShuffleTimeAndLayerWalk(){
		TestScene.New();
		string log=TestScene.Log(()=>{Utility.Instance.RateUs();Utility.Instance.SendEmail();});
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.program.ragdollshooter",log);
		Assert.Contains("OpenURL mailto:?subject=Suggestion%20of%20Program&body=Say%20something",log);
		List<int> l=Enumerable.Range(0,20).ToList();
		// Shuffling reorders the list but keeps every element exactly once.
		Utility.ShuffleList(l);
		Assert.Equal(Enumerable.Range(0,20),l.OrderBy(x=>x));
		Assert.Equal("01:02:05",Utility.GetFormatTime(3725));
		// Hours are not wrapped at 24, so 90000 s gives 25 hours.
		Assert.Equal("25:00:00",Utility.GetFormatTime(90000));
		GameObject a=new GameObject("a"),b=new GameObject("b"),c=new GameObject("c");
		b.transform.SetParent(a.transform);
		c.transform.SetParent(b.transform);
		b.layer=Utility.GroundLayerId;
		Utility.SetLayerId(a.transform,Utility.LayerId_PlayerBody);
		// The layer walk skips objects already on the ground layer but still descends into their
		// children, so c changes while b keeps its layer.
		Assert.Equal((Utility.LayerId_PlayerBody,Utility.GroundLayerId,Utility.LayerId_PlayerBody),(a.layer,b.layer,c.layer));
	}

	[Fact]
	public void Analytics_LevelPauseResumeQuit(){
		TestScene.New();
		// Logging on before Example's Start, which starts analytics before it turns logging on.
		Umeng.Analytics.SetLogEnabled(true);
		new GameObject("e").AddComponent<Example>();
		string log=TestScene.Log(()=>{
			EngineLoop.RunFrame();
			// One click starts a level and a second click finishes it.
			EngineLoop.ClickAt(new Vector2(200,150));
			EngineLoop.RunFrame();
			EngineLoop.ClickAt(new Vector2(200,350));
			EngineLoop.RunFrame();
			EngineLoop.Broadcast("OnApplicationPause",true);
			EngineLoop.Broadcast("OnApplicationPause",false);
			Application.Quit();
		});
		// The log lines must appear in this order, with carriage returns stripped for comparison.
		Assert.Contains("Analytics start app key App Store\nAnalytics start level your level name\nAnalytics finish level your level name\nAnalytics pause\nAnalytics resume\nAnalytics quit",log.Replace("\r",""));
	}
}
