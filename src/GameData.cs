using UnityEngine;

/// <summary>
/// Asset holding the static game tables; entries are looked up by index elsewhere, so array order
/// matters.
/// </summary>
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

	public GameValueInfoWrapper valueInfoWrapper;

	public IabProductInfo[] iabProductInfoArray;


}
