/*
 * Declares the game's shared enumerations and one static class of string constants, none of which
 * has any behaviour. Each enum numbers its members from 0 in declaration order unless a member
 * sets its own value. Inserting, removing or reordering a member therefore renumbers every member
 * after it, and anything that stores or casts these values as integers then reads a different
 * member. Several enums share member names under different numbers, so convert between them by
 * name, not by casting.
 */
#region
using UnityEngine;
#endregion

/// <summary>
///     Game mode.
/// </summary>
public enum GameMode
{
    // Players vs Players (1 V 1)
    FastMode1v1,

    // Players vs Players (1 V 1)
    CareerMode1v1,

    // Players vs Players (2 V 2)
    FastMode1v2,

    // Players vs Players (2 V 2)
    CareerMode1v2,

    // Players vs Flying object
    ShotBirdMode,

    //773 Self - Defined
    // Players vs Knify Object
    ShotKnifeMode,

    // Players vs Bootle (Bottle Throwing)
    ShotThrowBottleMode,

    // Players vs Apple using gun (Apple shooting)
    ShotAppleMode,

    //GameObject In HomePage
    HomeSceneMode
}

//773 Self - Defined

public enum SceneType
{
    //773 Self - Defined		 
    start_scene,

    //773 Self - Defined		
    loading_scene,

    /// <summary>
    /// fight_scene is 2 and home_scene is 3, after start_scene 0 and loading_scene 1; Enum.ToString
    /// and Enum.Parse use these lower-case names exactly as written.
    /// </summary>
    fight_scene,

    home_scene
}

//773 Self - Defined

public enum ProjectileType
{
    /// <summary>
    /// Weapon0 to Weapon23 take the values 0 to 23, so each member's number equals its suffix, and
    /// casting an int in that range gives the matching member.
    /// </summary>
    Weapon0,
    Weapon1,
    Weapon2,
    Weapon3,
    Weapon4,
    Weapon5,
    Weapon6,
    Weapon7,
    Weapon8,
    Weapon9,
    Weapon10,
    Weapon11,
    Weapon12,
    Weapon13,
    Weapon14,
    Weapon15,
    Weapon16,
    Weapon17,
    Weapon18,
    Weapon19,
    Weapon20,
    Weapon21,
    Weapon22,
    Weapon23,

    /// <summary>
    /// Bottle, Knife and Apple follow the weapons as 24, 25 and 26, with BombShell at 27; adding
    /// another WeaponN member before them shifts all four.
    /// </summary>
    Bottle,
    Knife,
    Apple,

    BombShell  //弓弩箭头
}

/// <summary>
/// People is 0, so an unassigned WeaponHitType field reads as People.
/// </summary>
public enum WeaponHitType
{
    //光枪射人
    People, //773 Self - Defined
    //光枪射到地面
    Ground, //773 Self - Defined
    //光枪射到鸟
    Bird //773 Self - Defined
}

/// <summary>
/// Values run from DashPuffLeft = 0 to ShootAppleDistanceChange = 44, with None = 45 at the end, so
/// default(EffectType) is DashPuffLeft rather than None; code meaning no effect has to name None
/// explicitly.
/// </summary>
public enum EffectType
{
    //773 Self  - Defined
    DashPuffLeft,

    BloodSplaterLow,

    BloodSplaterMedium,

    BloodSplaterHigh,

    BloodSplaterSuperHigh,

    BottleBroken,

    BloodExplode,

    BloodTrails1,

    BloodSpray1,

    KnifeShoot,

    AppleShoot,

    AddCoin,

    BirdShoot,

    UI_Victory_Firework,

    UI_Ribbon,

    Claim,

    OnClick,

    Weapon1p1, //好像是准星,是否满能量指示器有问题直接做到攻击上的

    Weapon2p1,

    Weapon2p2,

    Weapon3p2,

    Weapon3p3,

    Weapon4p1,

    Weapon4p2,

    Weapon5p2,

    Weapon6p1,

    Weapon7p1,

    Weapon7p2,

    Weapon8p1,

    Weapon8p2,

    Weapon9p1,

    Weapon9p2,

    Weapon10p2,

    Weapon10p3,

    Weapon11p1,

    Weapon11p2,

    Weapon12p2,

    Weapon13p1,

    Weapon14p2,

    Weapon15p1,

    Weapon15p2,

    Weapon22p1,

    Weapon23p1,

    BloodSpray2,

    ShootAppleDistanceChange,

    None,
}

/// <summary>
/// Members run from gunshot0SMG1 = 0 to W2explosion5 = 174, so Max is 175, the count of real tones,
/// and an array of length (int)Max has exactly one slot per tone.
/// </summary>
public enum ToneType
{
    gunshot0SMG1,

    gunshot0SMG2,

    gunshot0SMG3,

    gunshot0SMG4,

    gunshot1SNIPER1,

    gunshot1SNIPER2,

    gunshot1SNIPER3,

    gunshot1SNIPER4,

    gunshot1SNIPER5,

    gunshot1SNIPER6,

    gunshot2SHOTGUN1,

    gunshot2SHOTGUN2,

    gunshot2SHOTGUN3,

    gunshot3ARLMG1,

    gunshot3ARLMG2,

    gunshot3ARLMG3,

    gunshot3ARLMG4,

    gunshot3ARLMG5,

    gunshot3ARLMG6,

    gunshot4OTHER1,

    gunshot4OTHER2,

    gunshot4OTHER3,

    gunshot4OTHER4,

    gunshot4OTHER5,

    gunshot4OTHER6,

    gunshot4OTHER7,

    gunshot4OTHER8,

    gunshot4OTHER9,

    gunshot4OTHER10,

    gunshot4OTHER11,

    gunshot4OTHER12,

    gunshot4OTHER13,

    gunshot4OTHER14,

    gunshot4OTHER15,

    gunshot4OTHER16,

    gunshot5GATLIN1,

    gunshot5GATLIN2,

    noammo,

    bulletwhiz1,

    bulletwhiz2,

    bulletwhiz3,

    bulletwhiz4,

    bulletwhiz5,

    bulletwhiz6,

    bulletwhiz7,

    bulletwhiz8,

    bulletwhiz9,

    bulletwhiz10,

    ricochet1,

    ricochet2,

    ricochet3,

    birdfall1,

    birdfall2,

    bird,

    birdsing,

    wingflap1,

    wingflap2,

    wingflap3,

    wingflap4,

    blooddrop1,

    blooddrop2,

    blooddrop3,

    blooddrophead1,

    blooddrophead2,

    blooddrophead3,

    blooddrophead4,

    blooddrophead5,

    bloodsplat1,

    bloodsplat2,

    bloodsplat3,

    bodyfall,

    bodyhit1,

    bodyhit2,

    bodyhit3,

    bodyhit4,

    bodyhit5,

    bodyhit6,

    bodyhit7,

    bodyhit8,

    bodyhit9,

    man1yell1,

    man1yell2,

    man1yell3,

    man1yell4,

    man2yell1,

    man2yell2,

    man2yell3,

    man2yell4,

    man3yell1,

    man3yell2,

    man3yell3,

    man3yell4,

    man4yell1,

    man4yell2,

    man4yell3,

    man4yell4,

    man5yell1,

    man5yell2,

    man5yell3,

    man5yell4,

    man6yell1,

    man6yell2,

    man6yell3,

    man6yell4,

    man7yell1,

    man7yell2,

    man7yell3,

    man7yell4,

    man8yell1,

    man8yell2,

    man8yell3,

    man8yell4,

    man9yell1,

    man9yell2,

    man9yell3,

    man9yell4,

    woman1yell1,

    woman1yell2,

    woman1yell3,

    woman1yell4,

    woman2yell1,

    woman2yell2,

    woman2yell3,

    woman2yell4,

    footstep1,

    footstep2,

    footstep3,

    footstep4,

    footstep5,

    footstep6,

    applehit1,

    applehit2,

    applehit3,

    applehit4,

    headhit1,

    headhit2,

    headhit3,

    heartbeat,

    bottleshot1,

    bottleshot2,

    bottleshot3,

    bottleshot4,

    knifehit1,

    knifehit2,

    knifehit3,

    knifethrow1,

    knifethrow2,

    knifethrow3,

    knifethrow4,

    ButtonClick,

    levelup,

    uishow,

    W0dropbow,

    W0song,

    W1shoot1,

    W1shoot2,

    W1shoot3,

    W1shoot6,

    W2collision1,

    W2collision2,

    W2collision3,

    W2collision4,

    W2collision5,

    W2collision6,

    W2collision7,

    W2collision8,

    W2collision9,

    W2collision10,

    W2collision11,

    W2collision12,

    W2explosion1,

    W2explosion2,

    W2explosion3,

    W2explosion4,

    W2explosion5,

    /// <summary>
    /// Max has to stay last; a tone added after it would fall outside 0 to Max - 1.
    /// </summary>
    Max
}

/// <summary>
/// WoundType0 to WoundType2 are 0 to 2.
/// </summary>
public enum WoundType
{
    //773 Self - Defined
    WoundType0,

    WoundType1,

    WoundType2
}

/// <summary>
/// HeadShot, ChestShot, BullsEye and FirstBlood are 0 to 3, and DoubleKill through HolyShit are
/// consecutive from 4 to 12, so inserting a member among them renumbers the rest.
/// </summary>
public enum FightTipsType
{
    HeadShot,

    ChestShot,

    BullsEye,

    FirstBlood,

    DoubleKill,

    TripleKill,

    QuadKill,

    PentaKill,

    HexaKill,

    WickedSick,

    MonsterKill,

    GodLike,

    HolyShit
}

/// <summary>
/// bgmusic1home1 is 0 and bgmusic3victory is 8, making Max 9; as in ToneType, Max counts the
/// members before it and must stay last.
/// </summary>
public enum MusicType
{
    //773 Self - Defined
    bgmusic1home1,

    bgmusic1home2,

    bgmusic2fight1,

    bgmusic2fight2,

    bgmusic2fight3,

    bgmusic2fight4,

    bgmusic2fight5,

    bgmusic2fight6,

    bgmusic3victory,

    Max
}

/// <summary>
/// None is 0, so an unassigned Direction reads as None.
/// </summary>
public enum Direction
{
    //773 Self - Defined 不用移动的静态建筑物
    None,
    //671 Self - Defined 飞鸟向上飞
    Up,
    //671 Self - Defined 飞鸟向下飞
    Down,
    //773 Self - Defined 飞鸟向左飞
    Left,

    //773 Self - Defined 飞鸟向右飞
    Right
}

public enum SkeletonType
{
    //671 Self  - Defined
    skeletonType1
}

/// <summary>
/// Player is 0 and Opponent is 1, so default(PlayerType) is Player.
/// </summary>
public enum PlayerType
{
    //671 Self - Defined
    Player, //人物

    //671 Self - Defined
    Opponent //欧朋潘(对手)
}

/// <summary>
/// None is 0 and is therefore the default camera model.
/// </summary>
public enum CameraModel
{
    //773 Self - Defined 静态太不酷了
    None,

    //773 Self - Defined 
    MoveToPlayer,

    //773 Self - Defined 773 
    MoveWithWeapen,

    //773 Self - Defined 赛车退场时镜头给固定到一个点
    FixedPosition,

    //773 Self - Defined 两个人物一个Knife来回抛
    PlayerAndAssistant
}

public enum PlayerAnimationType
{
    Victory, //胜利动画

    Fail,    //失败动画

    ShowGun, //展示武器

    Special, //特殊动作

    Idle     //默认动作
}

public enum AnimationType
{
    StandUp, //空闲动作

    ThrowWeapenStart, //扔武器开始动作

    ThrowWeapenOut//扔武器结束动作
}

public enum AnimationVictory
{
    _shengli,

    _shengli2
}

public enum AnimationFail
{
    _shibai
}

/// <summary>
/// Each name starts with an underscore because a C# identifier cannot begin with a digit; ToString
/// returns the name with that underscore.
/// </summary>
public enum AnimationSpecial
{
    _000nvhai,

    _001niuzai,

    _002tunvlang,

    _003paiwang,

    _004jinshiyan,

    _005yindianren,

    _006jiamianren,

    _007tiexuezhanshi,

    _008tufu,

    _009yinyue,

    _010jingcha,

    _011xiaochou,

    _012shitailong,

    _013haidao,

    _014sheyingshi,

    _015chushi,

    _016lvsemaozilaoren,

    _017aijiyanhou,

    _018shibing,

    _019shangren,

    _020yinduasan,

    _021zuoluo,

    _022qiaoba,

    _023gongjiannv,

    _024zhanshi,

    _025haibianwang,

    _026baixue,

    _027akb,

    _028duizhang,

    _029napolun,

    _030daerwen,

    _031wangzi,

    _032nvwu,

    _033wuyaowang,

    _034basheng,

    _035liekong,

    _036nvpu,

    _037xiha,

    _038suolong,

    _039shenqinvxia,

    _040silaide,

    _041gailun,

    _042goutou,

    _ts_wanqiang,

    _ts_taikonghuabu
}

/// <summary>
/// Only some AnimationSpecial names appear here, so a shared name has a different number:
/// _005yindianren is 5 in AnimationSpecial but 2 here, and _ts_taikonghuabu is 44 there but 32
/// here. Convert by name with ToString and Enum.Parse; Enum.Parse throws for a name this enum
/// lacks, such as _002tunvlang.
/// </summary>
public enum AnimationIdle
{
    _000nvhai,

    _001niuzai,

    _005yindianren,

    _006jiamianren,

    _007tiexuezhanshi,

    _008tufu,

    _009yinyue,

    _010jingcha,

    _011xiaochou,

    _013haidao,

    _014sheyingshi,

    _015chushi,

    _017aijiyanhou,

    _018shibing,

    _019shangren,

    _020yinduasan,

    _021zuoluo,

    _022qiaoba,

    _023gongjiannv,

    _024zhanshi,

    _027akb,

    _028duizhang,

    _029napolun,

    _031wangzi,

    _032nvwu,

    _034basheng,

    _035liekong,

    _036nvpu,

    _037xiha,

    _041gailun,

    _042goutou,

    _ts_wanqiang,

    _ts_taikonghuabu
}

/// <summary>
/// The single member _sg_sheji is 0.
/// </summary>
public enum AnimationCommon
{
    _sg_sheji
}

/// <summary>
/// hat is 0 and back_shose is 12, thirteen members in all.
/// </summary>
public enum BodyType
{
    //773 Self - Defined 帽子骨骼
    hat,

    //773 Self - Defined 头骨骼
    head,

    //773 Self - Defined 躯干骨骼
    trunk,

    //773 Self - Defined 前大臂骨骼
    front_bigarm,

    //773 Self - Defined 前小臂骨骼
    front_forearm,

    //773 Self - Defined 后大臂骨骼
    back_bigarm,

    //773 Self - Defined 后小臂骨骼
    back_forearm,

    //773 Self - Defined 前大腿骨骼
    front_thigh,

    //773 Self - Defined 前小腿骨骼
    front_shank,

    //773 Self - Defined 前脚骨骼
    front_shose,

    //773 Self - Defined 后大腿骨骼
    back_thigh,

    //773 Self - Defined 后小腿骨骼
    back_shank,

    //773 Self - Defined 后脚骨骼
    back_shose
}

/// <summary>
/// none is explicitly 0 and the rest count on from it: player0 is 1, weapon0 is 4, coinpack0 is 14
/// and specialreward2 is 20. Because weapon0 is 4 here but ProjectileType.Weapon0 is 0, the two do
/// not convert by casting.
/// </summary>
public enum IabProduct
{
    none = 0,

    player0,

    player1,

    player2,

    weapon0,

    weapon1,

    weapon2,

    weapon3,

    weapon4,

    weapon5,

    weapon6,

    weapon7,

    weapon8,

    weapon9,

    coinpack0,

    coinpack1,

    coinpack2,

    coinpack3,

    coinpack4,

    specialreward1,

    specialreward2
}

public enum UnlockObjectType
{
    Player,

    Projectile
}

/// <summary>
/// Projectile comes before Player here, the reverse of UnlockObjectType, so Projectile is 0 here
/// but 1 there; casting one enum to the other swaps the two.
/// </summary>
public enum PurchaseObjectType
{
    Projectile,

    Player,

    Coin,

    SpecialReward,
}

/// <summary>
/// Coin is 0, CoinAndFreeChest 1, Player 2 and Projectile 3.
/// </summary>
public enum GiftType
{
    Coin,

    CoinAndFreeChest,

    Player,

    Projectile
}

/// <summary>
/// Kill is 0 and AppleShooter is 13; NoUse keeps its slot at 8, so removing it would renumber
/// CareerGameRound through AppleShooter.
/// </summary>
public enum AchievementType
{
    //773 Self - Defined
    Kill,

    HeadShot,

    BirdShot,

    KnifeShot,

    AppleShot,

    BottleShot, //打到瓶子

    WatchAds, //看广告

    CoinReward, //773 Self - Defined 金币总数

    NoUse, //773 Self - Defined 773

    CareerGameRound, //773 Self - Defined 赛车模式下一共打了多少轮

    FastGameRound, //773 Self - Defined 快速模式下一共打了多少轮

    BirdsKiller, //击杀飞行物达成的成就需求个数

    KnifeShooter, //飞刀达成的成就需求个数

    AppleShooter  //射击苹果达成的成就需求个数
}

/// <summary>
/// These are const strings, so each one is compiled into every assembly that reads it; changing a
/// value means rebuilding those assemblies.
/// </summary>
public static class GPGSIds
{
    //773 Self - Defined
    public const string achievement_achievement_5 = "YOUR_ACHIEVEMENT_5_ID";

    public const string leaderboard_leaderboard = "YOUR_LEADERBOARD_ID";

    public const string achievement_achievement_1 = "YOUR_ACHIEVEMENT_1_ID";

    public const string achievement_achievement_2 = "YOUR_ACHIEVEMENT_2_ID";

    public const string achievement_achievement_3 = "YOUR_ACHIEVEMENT_3_ID";

    public const string achievement_achievement_4 = "YOUR_ACHIEVEMENT_4_ID";
}

/// <summary>
/// OutToIn is 2, after In 0 and Out 1.
/// </summary>
public enum InOutType
{
    In,

    Out,

    OutToIn
}

public enum InOutSceneEffectType
{
    FadeInFadeOut,

    HollowAnimation
}

/// <summary>
/// PoupType and PopupType are separate types, so a value of one cannot go where the other is
/// expected without a cast.
/// </summary>
public enum PoupType
{
    Normal,

    PurePopup,

    OnlyCoinPopup,

    HideView
}

/// <summary>
/// NOADS is 0 and so is the default AdsType.
/// </summary>
public enum AdsType
{
    NOADS,

    CHARTBOOST,

    ADMOB,

    MIX,

    MOREGAME
}

/// <summary>
/// The only member is Max, set to 2, so (int)CareerType.Max is 2.
/// </summary>
public enum CareerType
{
    Max = 2 // max level in game
}

public enum ClaimTimerType
{
    DailyGift,

    FreeChest,

    SpecialReward1,

    SpecialReward2
}

public enum AdsPosition
{
    GameStart,

    GameMiddle,

    GameEnd
}

public enum PopupType
{
    Setup,

    Achievement,

    Careermode,

    FreeChest,

    DailyGift,

    SpecialReward,

    Buycoin,

    StartNewCareer,

    DailyGiftBigbox,

    Customize,

    QuitGame,

    Rate,

    Victory,

    QuickAndCareerGameFail,

    CareerVictory,

    CurrentRoundFail,

    CurrentRoundVictory,

    Pause
}

/// <summary>
/// Bird1 to Bird4 are 0 to 3, followed by Coin at 4 and Time at 5.
/// </summary>
public enum FlyingObjectType
{
    Bird1,

    Bird2,

    Bird3,

    Bird4,

    Coin,

    Time,
}

public enum HomeSceneEnterShowType
{
    Normal, //原来是什么页面就是什么界面

    Victory, //胜利之后显示胜利界面

    Fail //失败之后显示失败界面
}
