// The start: does the engine's part for one fight scene. Scenes are not written, so the scene's objects
// are set up here in code, as a scene file would hold them; EngineLoop then runs the player loop.
using UnityEngine;

/// <summary>
/// Sets up a FastMode1v1 fight, fires one shot from the player at the opponent's head, and quits.
/// </summary>
public static class Program {
	public static void Main(){
		EngineLoop.NewScene();
		BackGroundManager background=SetUpScene();
		DataCenter.CurentGameMode=GameMode.FastMode1v1;
		PlayerController player=Fighter("player",PlayerType.Player);
		PlayerController opponent=Fighter("opponent",PlayerType.Opponent);

		EngineLoop.RunFrame();
		Utility.SetLayerId(player.transform,Utility.LayerId_PlayerBody);
		Utility.SetLayerId(opponent.transform,Utility.LayerId_EnemyBody);
		background.Init();
		background.tiledGround.GeneratePlayerPoint(2);
		player.transform.position=background.tiledGround.PlayerPointTransform.position+Utility.StandPointShift;
		opponent.transform.position=background.tiledGround.OpponentPointTransform1.position+Utility.StandPointShift;
		Debug.Log("Player stands at "+player.transform.position+", the opponent at "+opponent.transform.position);

		GameObject shot=Object.Instantiate(Resources.Load("Prefab/Weapon/weapon0"),player.frontForearm.transform.position,Quaternion.identity) as GameObject;
		EngineLoop.RunFrame();
		ProjectileNormal projectile=shot.GetComponent<ProjectileNormal>();
		projectile.Active(PlayerType.Player);
		shot.GetComponent<Rigidbody2D>().velocity=(opponent.head.transform.position-shot.transform.position).normalized*Utility.ShootVelocityFractor*0.05f;
		CameraMove.Instance.SetCameraMode(CameraModel.MoveWithWeapen,shot.transform,opponent.trunk.transform);
		EngineLoop.RunFrame();

		// The shot reaches the head: physics reports the contact to both sides.
		shot.transform.position=opponent.head.transform.position;
		opponent.head.gameObject.SendMessage("OnCollisionEnter2D",new Collision2D(shot));
		shot.SendMessage("OnCollisionEnter2D",new Collision2D(opponent.head.gameObject));
		for(int i=0;i<50;i++){
			EngineLoop.RunFrame();
		}
		Debug.Log("Opponent's blood: "+opponent.BloodCount);
		Debug.Log("Coins: "+DataCenter.Instance.CurrentProfile.CoinCount);
		Application.Quit();
	}

	/// <summary>
	/// The fight scene's objects as its scene file would hold them: UIRoot, the main camera, the
	/// managers and the background with its tiled ground. Start runs with the first frame.
	/// </summary>
	public static BackGroundManager SetUpScene(){
		GameObject uiRoot=new GameObject("UIRoot");
		uiRoot.tag="UIRoot";
		GameObject cameraObject=new GameObject("Main Camera");
		cameraObject.tag="MainCamera";
		cameraObject.transform.localPosition=new Vector3(0,0,-10);
		cameraObject.AddComponent<Camera>();
		cameraObject.AddComponent<CameraMove>();

		GameObject managers=new GameObject("Managers");
		managers.AddComponent<Utility>();
		managers.AddComponent<DataCenter>();
		managers.AddComponent<AudioSource>();
		managers.AddComponent<AudioManager>();
		managers.AddComponent<EffectManager>();
		managers.AddComponent<FightSceneUIManager>();
		managers.AddComponent<ClaimTimerHelper>().claimTimerArray=new ClaimTimer[]{
			new ClaimTimer{timerType=ClaimTimerType.DailyGift,slotName="daily_gift",period=24*60*60,startAvailable=true},
			new ClaimTimer{timerType=ClaimTimerType.FreeChest,slotName="free_chest",period=4*60*60}
		};
		managers.AddComponent<UmengManager>();

		BackGroundManager background=new GameObject("BackGround").AddComponent<BackGroundManager>();
		background.backgroundColor=new Color(0.5f,0.8f,1f);
		background.tiledGround=new TiledGround{terrain="22233322211122233344433322211122",parent=background.transform,cellWidth=6,cellHight=1,groundCellArray=GroundCells()};
		return background;
	}

	/// <summary>
	/// The three ground cells (flat, one up, two up), each holding flag1 and flag2, kept under an
	/// inactive holder as prefabs are.
	/// </summary>
	public static GameObject[] GroundCells(){
		GameObject holder=new GameObject("Prefabs");
		holder.SetActive(false);
		GameObject[] cells=new GameObject[3];
		for(int i=0;i<3;i++){
			cells[i]=new GameObject("ground_cell"+i);
			cells[i].transform.SetParent(holder.transform);
			cells[i].layer=LayerMask.NameToLayer("ground");
			new GameObject("flag1").transform.SetParent(cells[i].transform);
			GameObject flag2=new GameObject("flag2");
			flag2.transform.SetParent(cells[i].transform);
			flag2.transform.localPosition=new Vector3(3,i*0.5f,0);
		}
		return cells;
	}

	/// <summary>
	/// A fighter: a PlayerController over its thirteen parts, one per BodyType and named after it.
	/// </summary>
	public static PlayerController Fighter(string name,PlayerType type){
		GameObject root=new GameObject(name);
		root.SetActive(false);
		PlayerController controller=root.AddComponent<PlayerController>();
		controller.PlayerType=type;
		controller.Stamina=0.1f;
		foreach(BodyType bodyType in System.Enum.GetValues(typeof(BodyType))){
			GameObject part=new GameObject(bodyType.ToString());
			part.transform.SetParent(root.transform);
			part.transform.localPosition=PartPosition(bodyType);
			part.AddComponent<SpriteRenderer>();
			part.AddComponent<PolygonCollider2D>();
			part.AddComponent<BodyComponent>().bodyType=bodyType;
		}
		root.SetActive(true);
		return controller;
	}

	static Vector3 PartPosition(BodyType type){
		switch(type){
		case BodyType.hat: return new Vector3(0,2.4f,0);
		case BodyType.head: return new Vector3(0,1.7f,0);
		case BodyType.trunk: return Vector3.zero;
		case BodyType.front_bigarm: case BodyType.back_bigarm: return new Vector3(0,0.5f,0);
		case BodyType.front_forearm: case BodyType.back_forearm: return new Vector3(0.3f,0,0);
		case BodyType.front_thigh: case BodyType.back_thigh: return new Vector3(0,-1.4f,0);
		case BodyType.front_shank: case BodyType.back_shank: return new Vector3(0,-2.2f,0);
		default: return new Vector3(0.2f,-2.9f,0);
		}
	}
}
