/*
 * Turns one body part of a player figure into a physics body, links it to its neighbouring parts
 * with hinge joints, and converts projectile hits on it into damage, sounds and coin rewards. Each
 * part keeps a reference to its PlayerController, which must be set with SetPlayerController
 * before AddSpriteAndPhysics, because that method registers the part on the controller under its
 * body type. AddJoint reads other parts' rigidbodies back from those controller slots, so every
 * part needs AddSpriteAndPhysics before any part runs AddJoint. Bodies are created Static, and
 * collision callbacks subtract health and, through BodyHitInDiffGameMode, pay coins for hits on
 * opponents.
 */
using System;
using UnityEngine;

public class BodyComponent : MonoBehaviour
{

    private int woundLevel= 0;
    /// <summary>
    /// Decides which controller slot the part fills, which physics profile it takes, which joints
    /// it creates and how a hit on it is scored.
    /// </summary>
    public BodyType bodyType;
    /// <summary>
    /// These read-only views stay null until AddSpriteAndPhysics runs. The renderer and collider
    /// stay null afterwards too if the GameObject has no such component.
    /// </summary>
    public Rigidbody2D Rgdbody2D{
        get{
            return this.rgdbody2D;
        }
    }
    public SpriteRenderer SpriteRenderer{
        get{
            return this.spriteRenderer;
        }
    }
    public PolygonCollider2D PCollider{
        get{
            return this.pCollider;
        }
    }

    private Rigidbody2D rgdbody2D;
    private SpriteRenderer spriteRenderer;
    private PolygonCollider2D pCollider;
    /// <summary>
    /// AddSpriteAndPhysics, AddJoint and the hit handlers dereference this, so SetPlayerController
    /// must run before any of them.
    /// </summary>
    private PlayerController playerController;
    public void SetPlayerController(PlayerController pController){
        this.playerController = pController;
    }

    /// <summary>
    /// Pose captured in Start in the parent's local space, so BackToStartStatus can put the part
    /// back exactly where it began relative to its parent.
    /// </summary>
    private Vector3 startPosition;
    private Quaternion startRotation;
    private Vector3 startScale;
    /// <summary>
    /// Runs once before this component's first Update. Until then the fields hold a zero position,
    /// zero scale and a default quaternion, so BackToStartStatus must not be called earlier.
    /// </summary>
    void Start(){
        this.startPosition = this.transform.localPosition;
        this.startRotation = this.transform.localRotation;
        this.startScale = this.transform.localScale;
    }
    /// <summary>
    /// Restores only the transform. Velocities, rigidbody type and any joints added by the other
    /// methods are left as they are.
    /// </summary>
    public void BackToStartStatus(){
        this.transform.localPosition = this.startPosition;
        this.transform.localRotation = this.startRotation ;
        this.transform.localScale = this.startScale;
    }

    /// <summary>
    /// Registers this part on the controller, picks its physics profile and adds a Rigidbody2D
    /// configured from that profile. Must run once per part, after SetPlayerController and before
    /// AddJoint on any part.
    /// </summary>
    public void AddSpriteAndPhysics()
    {
        GameData gameData = DataCenter.Instance.GameData;
        this.spriteRenderer = this.GetComponent<SpriteRenderer>();
        PhysicsMaterial2D physicsMat = new PhysicsMaterial2D ();
        // Fallback profile: if bodyType matches no case below, the part keeps the trunk profile of
        // the first skeleton entry.
        BodyComponentPhysicsInfo skeletonBodyComponentPhysicsInfo = gameData.skeletonPhysicsInfoArray [ 0 ].trunkPhysicsInfo;
        // Paired parts share one profile: both big arms read bigarmPhysicsInfo, both thighs
        // thighPhysicsInfo, and so on. The skeleton enum is cast to int to index
        // skeletonPhysicsInfoArray, so its values must line up with the array order.
        switch(this.bodyType){
            case BodyType.hat:
            this.playerController.hat = this;
            skeletonBodyComponentPhysicsInfo = gameData.skeletonPhysicsInfoArray[(int)this.playerController.skeleton].hatPhysicsInfo;
            break;
            case BodyType.head:
                this.playerController.head = this;
                skeletonBodyComponentPhysicsInfo = gameData.skeletonPhysicsInfoArray[(int)this.playerController.skeleton].headPhysicsInfo;
            break;
            case BodyType.trunk:
                this.playerController.trunk = this;
                skeletonBodyComponentPhysicsInfo = gameData.skeletonPhysicsInfoArray[(int)this.playerController.skeleton].trunkPhysicsInfo;
            break;
            case BodyType.front_bigarm:
                this.playerController.frontBigarm = this;
                skeletonBodyComponentPhysicsInfo = gameData.skeletonPhysicsInfoArray[(int)this.playerController.skeleton].bigarmPhysicsInfo;
            break;
            case BodyType.back_bigarm:
                this.playerController.backBigarm = this;
                skeletonBodyComponentPhysicsInfo = gameData.skeletonPhysicsInfoArray[(int)this.playerController.skeleton].bigarmPhysicsInfo;
            break;
            case BodyType.front_forearm:
                this.playerController.frontForearm = this;
                skeletonBodyComponentPhysicsInfo = gameData.skeletonPhysicsInfoArray[(int)this.playerController.skeleton].forearmPhysicsInfo;
            break;
            case BodyType.back_forearm:
                this.playerController.backForearm = this;
                skeletonBodyComponentPhysicsInfo = gameData.skeletonPhysicsInfoArray[(int)this.playerController.skeleton].forearmPhysicsInfo;
            break;
            case BodyType.front_thigh:
                this.playerController.frontThigh = this;
                skeletonBodyComponentPhysicsInfo = gameData.skeletonPhysicsInfoArray[(int)this.playerController.skeleton].thighPhysicsInfo;
            break;
            case BodyType.back_thigh:
                this.playerController.backThigh = this;
                skeletonBodyComponentPhysicsInfo = gameData.skeletonPhysicsInfoArray[(int)this.playerController.skeleton].thighPhysicsInfo;
            break;
            case BodyType.front_shank:
                this.playerController.frontShank = this;
                skeletonBodyComponentPhysicsInfo = gameData.skeletonPhysicsInfoArray[(int)this.playerController.skeleton].shankPhysicsInfo;
            break;
            case BodyType.back_shank:
                this.playerController.backShank = this;
                skeletonBodyComponentPhysicsInfo = gameData.skeletonPhysicsInfoArray[(int)this.playerController.skeleton].shankPhysicsInfo;
            break;
            case BodyType.front_shose:
                this.playerController.frontShose = this;
                skeletonBodyComponentPhysicsInfo = gameData.skeletonPhysicsInfoArray[(int)this.playerController.skeleton].shosePhysicsInfo;
            break;
            case BodyType.back_shose:
                this.playerController.backShose = this;
                skeletonBodyComponentPhysicsInfo = gameData.skeletonPhysicsInfoArray[(int)this.playerController.skeleton].shosePhysicsInfo;
            break;
        }
        if (physicsMat != null) {
            physicsMat.friction = skeletonBodyComponentPhysicsInfo.friction;
            physicsMat.bounciness = skeletonBodyComponentPhysicsInfo.bounciness;

            this.rgdbody2D = this.gameObject.AddComponent<Rigidbody2D> ();
            // Continuous detection stops fast-moving parts from passing through thin colliders
            // between physics steps.
            this.rgdbody2D.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
            // Physics materials can be shared between Colliders
            this.pCollider = gameObject.GetComponent<PolygonCollider2D> ();
            // If the GameObject has no PolygonCollider2D, the friction and bounciness go nowhere
            // and PCollider stays null.
            if (this.pCollider != null) {
                this.pCollider.sharedMaterial = physicsMat;
            }
            // A Static body does not move under gravity or forces, so the figure stays in its pose
            // until other code changes the body type.
            this.rgdbody2D.bodyType = RigidbodyType2D.Static;
            this.rgdbody2D.interpolation = RigidbodyInterpolation2D.Interpolate;
            // Mass, drags and gravity scale come straight from the chosen profile; they only take
            // effect once the body is no longer Static.
            this.rgdbody2D.mass = skeletonBodyComponentPhysicsInfo.mass;
            this.rgdbody2D.drag = skeletonBodyComponentPhysicsInfo.linearDrag;
            this.rgdbody2D.angularDrag = skeletonBodyComponentPhysicsInfo.angularDrag;
            this.rgdbody2D.gravityScale = skeletonBodyComponentPhysicsInfo.gravityScale;
        }
    }
    /// <summary>
    /// Adds the hinge joints this part owns toward its child parts, attaching each one to a child's
    /// Rigidbody2D read from the controller. The trunk owns the head, big-arm and thigh joints,
    /// thighs own shank joints, shanks own shoe joints and big arms own forearm joints, while other
    /// body types create nothing. An empty controller slot throws NullReferenceException. A
    /// registered part whose body was never added leaves connectedBody null, which in Unity
    /// attaches the joint to a fixed point in the world.
    /// </summary>
    public void AddJoint(){
        switch(this.bodyType){
            case BodyType.trunk:
            HingeJoint2D headJoint = this.gameObject.AddComponent<HingeJoint2D> ();
            HingeJoint2D frontBigarmJoint = this.gameObject.AddComponent<HingeJoint2D> ();
            HingeJoint2D backBigarmJoint = this.gameObject.AddComponent<HingeJoint2D> ();
            HingeJoint2D frontThighJoint = this.gameObject.AddComponent<HingeJoint2D> ();
            HingeJoint2D backThighJoint = this.gameObject.AddComponent<HingeJoint2D> ();

            headJoint.connectedBody = this.playerController.head.Rgdbody2D;
            headJoint.useLimits = true;
            // Anchors are in this body's local space and are set only for skeletonType1; any other
            // skeleton leaves the anchor at its default of (0, 0).
            switch(this.playerController.skeleton){
                case SkeletonType.skeletonType1:{
                    headJoint.anchor = new Vector2( 0f , 1.09f );
                }break;
            }
            // Head rotation is limited to 40 degrees either side.
            JointAngleLimits2D headLimits = new JointAngleLimits2D();
            headLimits.min = -40;
            headLimits.max = 40;
            headJoint.limits = headLimits;
            headJoint.autoConfigureConnectedAnchor = false;
            

            frontBigarmJoint.connectedBody   = this.playerController.frontBigarm.Rgdbody2D;
            switch(this.playerController.skeleton){
                case SkeletonType.skeletonType1:{
                    frontBigarmJoint.anchor = new Vector2( 0f , 0.44f );
                }break;
            }
            // Big-arm joints have no angle limits, so the arms can swing freely all the way round.
            frontBigarmJoint.useLimits = false;
            frontBigarmJoint.autoConfigureConnectedAnchor = false;

            backBigarmJoint.connectedBody = this.playerController.backBigarm.Rgdbody2D;
            switch(this.playerController.skeleton){
                case SkeletonType.skeletonType1:{
                    backBigarmJoint.anchor = new Vector2( 0f , 0.44f );
                }break;
            }
            backBigarmJoint.useLimits = false;
            backBigarmJoint.autoConfigureConnectedAnchor = false;

            // JointAngleLimits2D is a struct, so this single value built here is copied into each
            // thigh joint, and both allow ±110 degrees.
            JointAngleLimits2D thighLimits = new JointAngleLimits2D();
            thighLimits.min = -110;
            thighLimits.max = 110;
            frontThighJoint.connectedBody = this.playerController.frontThigh.Rgdbody2D;
            switch(this.playerController.skeleton){
                case SkeletonType.skeletonType1:{
                    frontThighJoint.anchor = new Vector2( 0f , - 1.16f );
                }break;
            }
            frontThighJoint.useLimits = true;
            frontThighJoint.limits = thighLimits;
            frontThighJoint.autoConfigureConnectedAnchor = false;

            backThighJoint.connectedBody = this.playerController.backThigh.Rgdbody2D;
            switch(this.playerController.skeleton){
                case SkeletonType.skeletonType1:{
                    backThighJoint.anchor = new Vector2( 0f , - 1.16f );
                }break;
            }
            backThighJoint.useLimits = true;
            backThighJoint.limits = thighLimits;
            backThighJoint.autoConfigureConnectedAnchor = false;


            // The joints are local variables here. Publishing them on the controller is what lets
            // later code reach these particular joints without searching the trunk's components.
            this.playerController.headJoint = headJoint;
            this.playerController.frontBigarmJoint = frontBigarmJoint;
            this.playerController.backBigarmJoint = backBigarmJoint;
            this.playerController.frontThighJoint = frontThighJoint;
            this.playerController.backThighJoint = backThighJoint;
            break;
            case BodyType.front_thigh:
            HingeJoint2D frontShankJoint = this.gameObject.AddComponent<HingeJoint2D> ();
            frontShankJoint.connectedBody = this.playerController.frontShank.Rgdbody2D;
            frontShankJoint.useLimits = true;
            JointAngleLimits2D frontShankLimits = new JointAngleLimits2D();
            frontShankLimits.min = 0;
            frontShankLimits.max = -130;
            switch(this.playerController.skeleton){
                case SkeletonType.skeletonType1:{
                    frontShankJoint.anchor = new Vector2( 0f , -0.47f );
                }break;
            }
            frontShankJoint.limits = frontShankLimits;
            this.playerController.frontShankJoint = frontShankJoint;
            frontShankJoint.autoConfigureConnectedAnchor = false;
            break;
            case BodyType.front_shank:
            // Unlike the shank and forearm joints, the shoe joint is not stored on the controller.
            // It allows ±50 degrees.
            HingeJoint2D frontShoseJoint = this.gameObject.AddComponent<HingeJoint2D> ();
            frontShoseJoint.connectedBody = this.playerController.frontShose.Rgdbody2D;
            switch(this.playerController.skeleton){
                case SkeletonType.skeletonType1:{
                    frontShoseJoint.anchor = new Vector2( 0f , - 0.54f );
                }break;
            }
            frontShoseJoint.useLimits = true;
            JointAngleLimits2D frontShoseLimits = new JointAngleLimits2D();
            frontShoseLimits.min = -50;
            frontShoseLimits.max = 50;
            frontShoseJoint.limits = frontShoseLimits;
            frontShoseJoint.autoConfigureConnectedAnchor = false;
            break;
            case BodyType.back_thigh:
            HingeJoint2D backShankJoint = this.gameObject.AddComponent<HingeJoint2D> ();
            backShankJoint.connectedBody = this.playerController.backShank.Rgdbody2D;
            backShankJoint.useLimits = true;
            JointAngleLimits2D backShankLimits = new JointAngleLimits2D();
            backShankLimits.min = 0;
            backShankLimits.max = -130;
            switch(this.playerController.skeleton){
                case SkeletonType.skeletonType1:{
                    backShankJoint.anchor = new Vector2( 0f , -0.47f );
                }break;
            }
            backShankJoint.limits = backShankLimits;
            this.playerController.backShankJoint = backShankJoint;
            backShankJoint.autoConfigureConnectedAnchor = false;
            break;
            case BodyType.back_shank:
            // As on the front side, this shoe joint is not stored on the controller.
            HingeJoint2D backShoseJoint = this.gameObject.AddComponent<HingeJoint2D> ();
            backShoseJoint.connectedBody = this.playerController.backShose.Rgdbody2D;
            switch(this.playerController.skeleton){
                case SkeletonType.skeletonType1:{
                    backShoseJoint.anchor = new Vector2( 0f , -0.54f );
                }break;
            }
            backShoseJoint.useLimits = true;
            JointAngleLimits2D backShoseLimits = new JointAngleLimits2D();
            backShoseLimits.min = -50;
            backShoseLimits.max = 50;
            backShoseJoint.limits = backShoseLimits;
            backShoseJoint.autoConfigureConnectedAnchor = false;
            break;
            case BodyType.front_bigarm:
            HingeJoint2D frontForearmJoint = this.gameObject.AddComponent<HingeJoint2D> ();
            frontForearmJoint.connectedBody = this.playerController.frontForearm.Rgdbody2D;
            frontForearmJoint.useLimits = true;
            // The forearm range is asymmetric, from -5 to 130 degrees, so the elbow bends far one
            // way and barely the other.
            JointAngleLimits2D frontForearmLimits = new JointAngleLimits2D();
            frontForearmLimits.min = -5;
            frontForearmLimits.max = 130;
            switch(this.playerController.skeleton){
                case SkeletonType.skeletonType1:{
                    frontForearmJoint.anchor = new Vector2( 0f , -0.49f );
                }break;
            }
            frontForearmJoint.limits = frontForearmLimits;
            frontForearmJoint.autoConfigureConnectedAnchor = false;
            this.playerController.frontForearmJoint = frontForearmJoint;
            break;
            case BodyType.back_bigarm:
            HingeJoint2D backForearmJoint = this.gameObject.AddComponent<HingeJoint2D> ();
            backForearmJoint.connectedBody = this.playerController.backForearm.Rgdbody2D;
            backForearmJoint.useLimits = true;
            JointAngleLimits2D backForearmLimits = new JointAngleLimits2D();
            backForearmLimits.min = -5;
            backForearmLimits.max = 130;
            switch(this.playerController.skeleton){
                case SkeletonType.skeletonType1:{
                    backForearmJoint.anchor = new Vector2( 0f , -0.49f );
                }break;
            }
            backForearmJoint.limits = backForearmLimits;
            backForearmJoint.autoConfigureConnectedAnchor = false;
            this.playerController.backForearmJoint = backForearmJoint;
            break;
        }
        
        
    }
    void OnTriggerEnter2D(Collider2D collider){
    }
    /// <summary>
    /// Contacts with anything that has no Projectile component are ignored. Each damaging case
    /// subtracts Damage × part multiplier × (1 − Stamina) from BloodCount. For example, with
    /// Stamina 0.2 a hit removes 80% of Damage × multiplier, and with Stamina 1 it removes nothing.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collider){
        
        Projectile projectile = collider.gameObject.GetComponent<Projectile>();
        if(null != projectile){
            switch (this.bodyType) {
                case BodyType.hat:{
                    {
                        // The hat counts as a head hit only while its body is still Static. Once
                        // the body is no longer Static, the hit only reaches HitPeople and returns
                        // early, skipping damage, reward and the ShootYell below. Unlike the head,
                        // the hat plays no hit sound.
                        if (this.rgdbody2D.bodyType == RigidbodyType2D.Static) {
                            this.playerController.BloodCount -= projectile.Damage * Utility.HeadShotDamage * (1 - this.playerController.Stamina)  ;
                            // Damage is applied whatever allowShoot is; the flag only gates the
                            // HeadShot reaction. The same holds for the head and trunk cases.
                            if (this.playerController.allowShoot) {
                                this.playerController.HeadShot (projectile);
                            }
                            BodyHitInDiffGameMode ();
                        } else {
                            projectile.HitPeople (this.transform);
                            return;
                        }
                    }
                }
                break;
                case BodyType.head:{
                    {
                        // Picks one of the three head-hit tones from headhit1. The other parts
                        // pick from the nine from bodyhit1.
                        AudioManager.Instance.PlayRandomTone(ToneType.headhit1, 3);
                        this.playerController.BloodCount -= projectile.Damage * Utility.HeadShotDamage * (1 - this.playerController.Stamina)  ;
                        if (this.playerController.allowShoot) {
                            this.playerController.HeadShot (projectile);
                        }
                        BodyHitInDiffGameMode ();
                    }
                }
                break;
                case BodyType.trunk:{
                    {
                        AudioManager.Instance.PlayRandomTone(ToneType.bodyhit1, 9);
                        this.playerController.BloodCount -= projectile.Damage * Utility.ChestShotDamage * (1 - this.playerController.Stamina);
                        if (this.playerController.allowShoot) {
                            this.playerController.TrunkShot (projectile);
                        }
                        BodyHitInDiffGameMode ();
                    }
                }
                break;
                // Leg and arm hits call their reaction without checking allowShoot, unlike the
                // head and trunk cases.
                case BodyType.back_thigh:{
                    AudioManager.Instance.PlayRandomTone(ToneType.bodyhit1, 9);
                    this.playerController.BloodCount -= projectile.Damage * Utility.LimbShotDamage * (1 - this.playerController.Stamina);
                    this.playerController.BackThighShot (projectile);
                    BodyHitInDiffGameMode ();
                }
                break;
                case BodyType.front_thigh:{
                    AudioManager.Instance.PlayRandomTone(ToneType.bodyhit1, 9);
                    this.playerController.BloodCount -= projectile.Damage * Utility.LimbShotDamage * (1 - this.playerController.Stamina);
                    this.playerController.FrontThighShot (projectile);
                    BodyHitInDiffGameMode ();
                }
                break;
                // On each side, shoe hits are handled as shank hits, with the same multiplier and
                // the same shank reaction.
                case BodyType.back_shank:
                case BodyType.back_shose:
                {
                    AudioManager.Instance.PlayRandomTone(ToneType.bodyhit1, 9);
                    this.playerController.BloodCount -= projectile.Damage * Utility.LimbShotDamage * (1 - this.playerController.Stamina)  ;
                    this.playerController.BackShankShot (projectile);
                    BodyHitInDiffGameMode ();
                }
                break;
                case BodyType.front_shank:
                case BodyType.front_shose:
                {
                    AudioManager.Instance.PlayRandomTone(ToneType.bodyhit1, 9);
                    this.playerController.BloodCount -= projectile.Damage * Utility.LimbShotDamage * (1 - this.playerController.Stamina)  ;
                    this.playerController.FrontShankShot (projectile);
                    BodyHitInDiffGameMode ();
                }
                break;
                // All four arm parts share one branch and pass bodyType, so ArmShot receives which
                // arm part was hit.
                case BodyType.front_bigarm:
                case BodyType.front_forearm:
                case BodyType.back_bigarm:
                case BodyType.back_forearm:
                {
                    AudioManager.Instance.PlayRandomTone(ToneType.bodyhit1, 9);
                    this.playerController.BloodCount -= projectile.Damage * Utility.LimbShotDamage * (1 - this.playerController.Stamina);
                    this.playerController.ArmShot (projectile, this.bodyType);
                    BodyHitInDiffGameMode ();
                }
                break;
            }
            // Reached for every projectile hit except the early return for a hat that is no longer
            // Static, and that includes body types matching no case above.
            this.playerController.ShootYell ();
            projectile.HitPeople (this.transform);
        }
    }
    /// <summary>
    /// Pays the current profile coins only in the four listed 1v1 and 1v2 modes, and only when this
    /// part belongs to an Opponent; any other mode or owner changes nothing. DoubleCoin doubles the
    /// award, so a HeadShotValue of 5 adds 10 coins.
    /// </summary>
    void BodyHitInDiffGameMode(){
        int value = 0;
        GameData gameData = DataCenter.Instance.GameData;
        switch(DataCenter.CurentGameMode){
            case GameMode.FastMode1v1:
            case GameMode.CareerMode1v1:
            case GameMode.FastMode1v2:
            case GameMode.CareerMode1v2:
            {
                if(this.playerController.PlayerType == PlayerType.Opponent){
                    switch (this.bodyType) {
                        // Hat and head both count as head shots: they pay coins, show a HeadShot
                        // tip and call AddAchievement for HeadShot with a count of 1.
                        case BodyType.hat:
                        case BodyType.head:
                            value = gameData.valueInfoWrapper.HeadShotValue ;
                            DataCenter.Instance.CurrentProfile.CoinCount+=DataCenter.Instance.DoubleCoin? 2*value: value;
                            FightTipsManager.Create(FightTipsType.HeadShot, value);
                            DataCenter.Instance.AddAchievement( AchievementType.HeadShot, 1);
                            break;
                        // Trunk hits pay ChestShotValue and show a ChestShot tip but add no
                        // achievement.
                        case BodyType.trunk:
                            value = gameData.valueInfoWrapper.ChestShotValue ;
                            DataCenter.Instance.CurrentProfile.CoinCount+=DataCenter.Instance.DoubleCoin? 2*value: value;
                            FightTipsManager.Create(FightTipsType.ChestShot, value);
                            break;
                        // Limb hits pay LimbShotValue with no tip and no achievement.
                        case BodyType.front_bigarm:
                        case BodyType.front_forearm:
                        case BodyType.back_bigarm:
                        case BodyType.back_forearm:
                        case BodyType.front_thigh:
                        case BodyType.front_shank:
                        case BodyType.front_shose:
                        case BodyType.back_thigh:
                        case BodyType.back_shank:
                        case BodyType.back_shose:
                            value = gameData.valueInfoWrapper.LimbShotValue ;
                            DataCenter.Instance.CurrentProfile.CoinCount+=DataCenter.Instance.DoubleCoin? 2*value: value;
                            break;
                    }
                }
            }
            break;
        }

    }
}
