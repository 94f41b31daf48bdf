/*
 * Holds global game constants and physics and sorting layer ids resolved in Start. It persists the
 * notification switch and blood color in PlayerPrefs, and opens store and email links. It also
 * provides list shuffling, hh:mm:ss formatting and recursive layer assignment. Instance points at
 * the last Utility to run Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class Utility : MonoBehaviour {
	public static Utility Instance;
	public static float PLAYER_MAX_DISTANCE=100f;
	public static float PLAYER_MIN_DISTANCE=40f;
	public static int FullBlood=100;
	public static float groundFriction=0.2f;
	public static float BodyBaseAngle=0;
	public static float HeadBaseAngle=0;
	public static float BigarmBaseAngle=0;
	public static float ForearmBaseAngle=0;
	public static float ThighBaseAngle=180;
	public static float ShankBaseAngle=0;
	public static float ShoseBaseAngle=74.57f;
	public static int RoundGameFailCoinDivide=3;
	public static int ShootVelocityFractor=1000;
	public static float bulletRecieverOnGroundY=-2.36f;
	public static Vector3 StandPointShift=new Vector3(0,1.97f,0);
	//攻击伤害相关
	public static float HeadShotDamage=5f;
	public static float ChestShotDamage=3f;
	public static float LimbShotDamage=2f;

	/// <summary>
	/// These ids stay 0 until Start resolves them by name; NameToLayer returns -1 for a missing
	/// layer name.
	/// </summary>
	public static int WallLayerId;
	public static int GroundLayerId;
	public static int LayerId_Default;
	public static int SortingLayerId_Piece;
	public static int SortingLayerId_Default;
	public static int LayerId_SplaterStuff;
	public static int LayerId_PlayerBody;
	public static int LayerId_EnemyBody;
	public static int LayerId_WeaponEnemy;
	public static int LayerId_WeaponPlayer;
	public static int LayerId_ArrowEnemy;
	public static int LayerId_ArrowPlayer;
	public static int LayerId_ArrowProbe;
	public static int LayerId_FlyingObject;

	private bool notificationSwitch;
	public string developerEmail;

	private static string KEY_BLOOD_COLOR="key_blood_color";
	private Color bloodColor;
	void Awake(){
		Instance=this;
	}

	/// <summary>
	/// The setter writes 1 or 0 under "notification"; the getter reads only the cached field.
	/// </summary>
	public bool NotificationSwitch{
		get{
			return notificationSwitch;
		}
		set{
			notificationSwitch=value;
			if(notificationSwitch){
				PlayerPrefs.SetInt("notification",1);
			}
			else{
				PlayerPrefs.SetInt("notification",0);
			}
		}
	}

	public Color BloodColor{
		get{
			return bloodColor;
		}
		set{
			bloodColor=value;
			// Only RGB is stored, and Start restores the color with alpha 1.
			PlayerPrefsX.SetVector3(KEY_BLOOD_COLOR,new Vector3(bloodColor.r,bloodColor.g,bloodColor.b));
		}
	}

	void Start () {
		LayerId_Default=LayerMask.NameToLayer("Default");
		SortingLayerId_Default=SortingLayer.NameToID("Default");
		SortingLayerId_Piece=SortingLayer.NameToID("piece");
		GroundLayerId=LayerMask.NameToLayer("ground");
		LayerId_SplaterStuff=LayerMask.NameToLayer("splater_stuff");
		LayerId_PlayerBody=LayerMask.NameToLayer("body_player");
		LayerId_EnemyBody=LayerMask.NameToLayer("body_enemy");
		LayerId_WeaponEnemy=LayerMask.NameToLayer("weapon_enemy");
		LayerId_WeaponPlayer=LayerMask.NameToLayer("weapon_player");
		LayerId_ArrowEnemy=LayerMask.NameToLayer("arrow_enemy");
		LayerId_ArrowPlayer=LayerMask.NameToLayer("arrow_player");
		LayerId_ArrowProbe=LayerMask.NameToLayer("arrow_probe");
		LayerId_FlyingObject=LayerMask.NameToLayer("flying");

		InitNotificationStatus();

		if(PlayerPrefs.HasKey(KEY_BLOOD_COLOR)){
			Vector3 rgbTmp=PlayerPrefsX.GetVector3(KEY_BLOOD_COLOR);
			bloodColor=new Color(rgbTmp.x,rgbTmp.y,rgbTmp.z);
		}
		else{
			bloodColor=Color.red;
		}
	}

	void Update () {
		//Android back键
		if(Input.GetKeyDown(KeyCode.Escape)){

		}
	} 

	private void InitNotificationStatus(){
		// On first launch notifications are turned on and that choice is saved; after that, any
		// stored value other than 0 counts as on.
		if(!PlayerPrefs.HasKey("notification")){
			PlayerPrefs.SetInt("notification",1);
			notificationSwitch=true;
		}
		else{
			notificationSwitch=(PlayerPrefs.GetInt("notification")==0?false:true);
		}
	}

	public void RateUs(){
		Application.OpenURL("https://play.google.com/store/apps/details?id="+Application.bundleIdentifier);
	}

	public void SendEmail(){
		string email=developerEmail;
		string subject=MyEscapeURL("Suggestion of "+Application.productName);
		string body=MyEscapeURL("Say something to the developer team!");
		Application.OpenURL("mailto:"+email+"?subject="+subject+"&body="+body);
	}

	private string MyEscapeURL (string url)
	{
		// EscapeURL encodes spaces as '+', which a mail client may show literally, so they are
		// turned into %20.
		return WWW.EscapeURL(url).Replace("+","%20");
	}

	/// <summary>
	/// Fisher-Yates shuffle in place: each step swaps slot i-1 with a random index in 0..i-1, since
	/// Range's int upper bound is exclusive. An empty list is left unchanged.
	/// </summary>
	static public void ShuffleList<T>(List<T> list){
		for(int i=list.Count;i>0;i--){
			int index=Random.Range(0,i);
			T tmp=list[i-1];
			list[i-1]=list[index];
			list[index]=tmp;
		}
	}

	public static string GetFormatTime(int tTime)  
	{  
		string hour;  
		string minute;  
		string second;  
		// For example, 3725 gives h=1, m=125/60=2 and s=5, so "01:02:05"; hours do not wrap, so
		// 360000 gives "100:00:00".
		int h=(tTime)/3600;  
		if(h<10)  
		{  

			hour="0"+h;  
		}  
		else
		{
			hour=h+"";
		}
		int m=tTime%3600/60;  
		if(m<10)  
		{  
			minute="0"+m;  
		}  
		else  
		{  
			minute=m+"";  
		}  
		int s=tTime%3600%60;  
		if(s<10)  
		{  
			second="0"+s;  
		}  
		else  
		{  
			second=s+"";  
		}  
		return hour+":"+minute+":"+second;  
	}  

	static public void SetLayerId(Transform tf,int layerId){
		// Only objects still on Default are changed, but the recursion visits all descendants. A
		// child with its own layer keeps it, while its Default children still change.
		if(tf.gameObject.layer==LayerId_Default){
			tf.gameObject.layer=layerId;
		}

		foreach(Transform childt in tf){
			SetLayerId(childt,layerId);
		}
	}
}
