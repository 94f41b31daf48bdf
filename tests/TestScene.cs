using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in holds one live scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from the host's fight scene with fresh PlayerPrefs, and reads what the scripts log.
/// </summary>
static class TestScene {
	/// <summary>
	/// The host's scene (UIRoot, camera, managers, background) after its first frame, so every Start
	/// has run; PlayerPrefs live in a temporary file and start empty.
	/// </summary>
	public static BackGroundManager New(GameMode mode=GameMode.FastMode1v1){
		PlayerPrefs.FilePath=Path.Combine(Path.GetTempPath(),"program-tests","playerprefs.json");
		EngineLoop.NewScene();
		PlayerPrefs.DeleteAll();
		DataCenter.CurentGameMode=mode;
		BackGroundManager background=Program.SetUpScene();
		EngineLoop.RunFrame();
		return background;
	}

	/// <summary>
	/// A started fighter: its ragdoll is built and its parts are on the body layer of its side.
	/// </summary>
	public static PlayerController Fighter(PlayerType type){
		PlayerController fighter=Program.Fighter(type.ToString(),type);
		EngineLoop.RunFrame();
		Utility.SetLayerId(fighter.transform,type==PlayerType.Player?Utility.LayerId_PlayerBody:Utility.LayerId_EnemyBody);
		return fighter;
	}

	/// <summary>
	/// A live copy of the weapon0 prefab (ProjectileNormal, damage 10) with its Start run.
	/// </summary>
	public static ProjectileNormal Shot(ProjectileType type=ProjectileType.Weapon0){
		GameObject shot=UnityEngine.Object.Instantiate(Resources.Load("Prefab/Weapon/weapon0")) as GameObject;
		ProjectileNormal projectile=shot.GetComponent<ProjectileNormal>();
		projectile.projectileType=type;
		EngineLoop.RunFrame();
		return projectile;
	}

	/// <summary>
	/// Delivers a contact to both objects, as physics would.
	/// </summary>
	public static void Collide(GameObject a,GameObject b){
		a.SendMessage("OnCollisionEnter2D",new Collision2D(b));
		b.SendMessage("OnCollisionEnter2D",new Collision2D(a));
	}

	/// <summary>
	/// What the action writes to the log: tones played, URLs opened, analytics events.
	/// </summary>
	public static string Log(Action action){
		TextWriter console=Console.Out;
		StringWriter log=new StringWriter();
		Console.SetOut(log);
		try{
			action();
		}
		finally{
			Console.SetOut(console);
		}
		return log.ToString();
	}

	public static void Frames(int count,float deltaTime=0.02f){
		for(int i=0;i<count;i++){
			EngineLoop.RunFrame(deltaTime);
		}
	}
}
