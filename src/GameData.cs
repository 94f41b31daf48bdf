/*
 * A ScriptableObject asset holding the game's static tables: player, skeleton physics, projectile,
 * achievement, store and reward entries, plus sprite sets, fight tips and scoring values. The
 * serializable classes below are the entry types these arrays hold, and each class is stored as
 * data with no behaviour of its own.
 */
using UnityEngine;

[System.Serializable]
public class GameData : ScriptableObject {
	public int backgroundCount;
	public PlayerInfo[] playerInfoArray;
	public SkeletonPhysicsInfo[] skeletonPhysicsInfoArray;
	public ProjectileInfo[] projectileInfoArray;
	public Achievement[] achievementArray;
	public WoundObjectUnion[] woundObjectUnionArray;
	public IabPack[] iabCoinPackArray;
	public SpecialRewardPack[] specialRewardPackArray;
	public DailyGiftInfo[] dailyGiftInfoArray;
	public FreeChestItem[] freeChestItemArray;

	public Sprite[] knifeBrokenSpriteArray;
	public Sprite[] deadBirdSpriteArray;

	public FightTipsObject[] fightTipsArray;

	/// <summary>
	/// Scoring values, including per-mode entries, kept in one nested serializable object so they
	/// show as a single group in the asset.
	/// </summary>
	public GameValueInfoWrapper valueInfoWrapper;

	public IabProductInfo[] iabProductInfoArray;


}

/// <summary>
/// Physics tuning of each part of one skeleton.
/// </summary>
[System.Serializable]
public class SkeletonPhysicsInfo{
	/// <summary>
	/// Each field holds the tuning for the body part its name gives, with the hat and shose handled
	/// apart from the limbs.
	/// </summary>
	public BodyComponentPhysicsInfo hatPhysicsInfo;
	public BodyComponentPhysicsInfo headPhysicsInfo;
	public BodyComponentPhysicsInfo trunkPhysicsInfo;
	public BodyComponentPhysicsInfo bigarmPhysicsInfo;
	public BodyComponentPhysicsInfo forearmPhysicsInfo;
	public BodyComponentPhysicsInfo thighPhysicsInfo;
	public BodyComponentPhysicsInfo shankPhysicsInfo;
	public BodyComponentPhysicsInfo shosePhysicsInfo;
}

/// <summary>
/// Material and Rigidbody2D tuning of one body part.
/// </summary>
[System.Serializable]
public class BodyComponentPhysicsInfo{
	public float friction;
	public float bounciness;
	public float mass;
	public float linearDrag;
	public float angularDrag;
	public float gravityScale;
}

/// <summary>
/// Store entry of one IabProduct.
/// </summary>
[System.Serializable]
public class IabProductInfo{
	public string priceTag;
}

/// <summary>
/// Art of one fight tip.
/// </summary>
[System.Serializable]
public class FightTipsObject{
	public Sprite sprite;
}

/// <summary>
/// Table entries whose members nothing reads.
/// </summary>
[System.Serializable]
public class PlayerInfo{}
[System.Serializable]
public class ProjectileInfo{}
[System.Serializable]
public class Achievement{}
[System.Serializable]
public class WoundObjectUnion{}
[System.Serializable]
public class IabPack{}
[System.Serializable]
public class SpecialRewardPack{}
[System.Serializable]
public class DailyGiftInfo{}
[System.Serializable]
public class FreeChestItem{}
/// <summary>
/// The entry type of GameValueInfoWrapper.gameModeInfoArray.
/// </summary>
[System.Serializable]
public class GameModeValueInfo{}
