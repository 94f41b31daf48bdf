/*
 * Drives a physics projectile through its life according to its weapon type. Active plays a firing
 * tone, and Update keeps some types pointed along their velocity. Ground contacts from either the
 * collision or the trigger callback go to HitGround, while HitPeople and HitBird handle strikes on
 * bodies and birds. Each override calls into the Projectile base and then branches on
 * projectileType to choose sounds, effects and what happens to the projectile's own physics.
 * Landing usually moves the sprite onto the "ground" sorting layer and destroys the Rigidbody2D
 * and collider, which leaves the projectile fixed where it landed. Bomb types instead hide
 * themselves and report to FightSceneUIManager.
 */
using UnityEngine;

public class ProjectileNormal : Projectile
{
    private GameObject danpian;

    public override void Start()
    {
        base.Start();
    }

    /// <summary>
    /// Runs every frame while this component is enabled; HitBird disables the component, which
    /// stops this rotation for the rest of the flight.
    /// </summary>
    void Update()
    {
        if (isActive)
        {
            // rotate the bullet along its velocity
            switch (projectileType)
            {
                // Only these six types are turned to face their flight direction; every other type
                // keeps whatever rotation physics gives it.
                case ProjectileType.Weapon16:
                case ProjectileType.Weapon19:
                case ProjectileType.Weapon22:
                case ProjectileType.Weapon23:
                case ProjectileType.Weapon0:
                case ProjectileType.Weapon9:   //flame
                    // Rigidbody2D.rotation takes degrees, and the z Euler angle of
                    // FromToRotation(up, velocity) is the turn that swings the sprite's up axis
                    // onto the velocity. For example, a velocity of (1, 0) needs -90 degrees about
                    // z, which is reported as 270.
                    rigidBody2D.rotation = Quaternion.FromToRotation(Vector3.up, rigidBody2D.velocity).eulerAngles.z;
                    break;
            }
        }
    }

    void OnCollisionEnter2D(Collision2D collider)
    {
        // Collision and trigger contacts follow one rule: only an object on the ground layer, met
        // while isActive is true, leads to HitGround, and these two handlers ignore every other
        // layer.
        int layerId = collider.gameObject.layer; 
        if (isActive && layerId == Utility.GroundLayerId)
        {
            HitGround();
        }
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        // Same check as OnCollisionEnter2D, for contacts with colliders set as triggers.
        int layerId = collider.gameObject.layer;
        if (isActive && layerId == Utility.GroundLayerId)
        {
            HitGround();
        }
    }

    /// <summary>
    /// Picks the firing tone by weapon group after the base activation. Weapon0 through Weapon23
    /// each fall into exactly one group, and any value outside these cases plays no tone.
    /// </summary>
    public override void Active(PlayerType type)
    {
        base.Active(type);


        switch (projectileType)
        {
            case ProjectileType.Weapon0:
            case ProjectileType.Weapon1:
            case ProjectileType.Weapon2:
      		case ProjectileType.Weapon3:
      		case ProjectileType.Weapon4:
      		case ProjectileType.Weapon5:
                AudioManager.Instance.PlayTone(ToneType.W1shoot1);
                break;
            case ProjectileType.Weapon6:
            case ProjectileType.Weapon7:
            case ProjectileType.Weapon8:
            case ProjectileType.Weapon9:
            case ProjectileType.Weapon10:
                AudioManager.Instance.PlayTone(ToneType.W1shoot2);
                break;
            case ProjectileType.Weapon11:
            case ProjectileType.Weapon12:
            case ProjectileType.Weapon13:
            case ProjectileType.Weapon14:
            case ProjectileType.Weapon16:
            case ProjectileType.Weapon17:
            case ProjectileType.Weapon18:
            case ProjectileType.Weapon19:
                AudioManager.Instance.PlayTone(ToneType.W1shoot3);
                break;
            case ProjectileType.Weapon15:
            case ProjectileType.Weapon20:
            case ProjectileType.Weapon21:
            case ProjectileType.Weapon22:
            case ProjectileType.Weapon23:
                AudioManager.Instance.PlayTone(ToneType.W1shoot6);
                break;
        }
    }

    public override void DeActive()
    {
        base.DeActive();
        switch (projectileType)
        {
            // Weapon9 needs a direct child named "sprkle". Transform.Find returns null when there
            // is no such child, and reading gameObject from that null result would throw.
            case ProjectileType.Weapon9:   //flame   
                transform.Find("sprkle").gameObject.SetActive(false);
                break;
		}
    }

    /// <summary>
    /// parent is the struck transform. Most cases below read its position, name or TransformPoint,
    /// so they need a non-null parent despite the null default. Weapon0 only passes it to
    /// StampOnBody, and Weapon1, Weapon3, Weapon7, Weapon8 and Weapon10 do not read it.
    /// </summary>
    public override void HitPeople(Transform parent = null)
    {
        // In the 1v1 and 1v2 modes the camera switches to MoveToPlayer with the struck transform
        // before the base hit runs; other modes leave the camera alone here.
        switch (DataCenter.CurentGameMode)
        {
            case GameMode.FastMode1v1:
            case GameMode.CareerMode1v1:
            case GameMode.FastMode1v2:
            case GameMode.CareerMode1v2:
                CameraMove.Instance.SetCameraMode(CameraModel.MoveToPlayer, parent);
                break;
        }
        base.HitPeople(parent);

        // Set after the base hit, so from here on any layer-based collision filtering treats the
        // projectile by the LayerId_SplaterStuff rules, the same layer HitBird gives the dead-bird
        // object.
        gameObject.layer = Utility.LayerId_SplaterStuff;
        switch (projectileType)
        {
            case ProjectileType.Weapon0:
                // Weapon0 stays visible and only hands the struck transform to StampOnBody.
                StampOnBody(parent);
                break;
            case ProjectileType.Weapon1:
                // Weapon1 and Weapon3 hide the projectile first; transform.position is still
                // readable on an inactive object, so the effect plays at the point of impact.
                gameObject.SetActive(false);
                EffectManager.Instance.PlayEffect(EffectType.Weapon1p1, transform.position);
                break;
            case ProjectileType.Weapon2:
                // Pulls the projectile exactly one unit toward the struck transform, because a
                // normalized vector has length 1. From (0, 0, 0) with the parent at (3, 4, 0) it
                // ends at (0.6, 0.8, 0). If the two positions coincide, normalized is the zero
                // vector and the projectile does not move.
                transform.position = transform.position + (parent.position - transform.position).normalized;
                EffectManager.Instance.PlayEffect(EffectType.Weapon2p2, transform.position, Quaternion.identity, parent);

                break;
            case ProjectileType.Weapon3:
                gameObject.SetActive(false);
                EffectManager.Instance.PlayEffect(EffectType.Weapon3p2, transform.position);
                break;
            case ProjectileType.Weapon4:
                // Weapon4 plays its own Weapon4p2 at the contact point first, then repeats the
                // Weapon2 pull and the Weapon2p2 effect.
                EffectManager.Instance.PlayEffect(EffectType.Weapon4p2, transform.position);
                transform.position = transform.position + (parent.position - transform.position).normalized;
                EffectManager.Instance.PlayEffect(EffectType.Weapon2p2, transform.position, Quaternion.identity, parent);
                break;
            case ProjectileType.Weapon5:
                EffectManager.Instance.PlayEffect(EffectType.Weapon5p2, transform.position);
                // This blood pattern repeats in several cases. BloodExplode always plays at the
                // struck transform, and the BloodSpray2 tilted 60 degrees about z is skipped only
                // when the struck object is named "hat". parent.TransformPoint of the zero vector
                // is just the struck transform's world position.
                EffectManager.Instance.PlayBloodEffect(EffectType.BloodExplode, parent.position, Quaternion.identity, Color.red);
                if (parent.gameObject.name != "hat") {   
                    EffectManager.Instance.PlayBloodEffect(EffectType.BloodSpray2, parent.TransformPoint(new Vector3(0f, 0f, 0f)), Quaternion.Euler(new Vector3(0f, 0f, 60f)), Color.red, parent);
				}
                    // StampOnBody sits outside the hat check, so it runs for hats too.
                    StampOnBody(parent);
                break;
            case ProjectileType.Weapon6:
                AudioManager.Instance.PlayTone(ToneType.W2explosion3);
                // Weapon6 plays an explosion tone and its effect at the struck transform rather
                // than at the projectile.
                EffectManager.Instance.PlayEffect(EffectType.Weapon6p1, parent.position, Quaternion.identity, parent);
                break;
            case ProjectileType.Weapon7:
                EffectManager.Instance.PlayEffect(EffectType.Weapon7p2, transform.position);
                break;
            case ProjectileType.Weapon8:
                EffectManager.Instance.PlayEffect(EffectType.Weapon8p2, transform.position);
                break;
            case ProjectileType.Weapon9:   //flame
                // Weapon9 uses the same blood pattern as Weapon5, with its own impact effect.
                EffectManager.Instance.PlayEffect(EffectType.Weapon9p2, transform.position);
                EffectManager.Instance.PlayBloodEffect(EffectType.BloodExplode, parent.position, Quaternion.identity, Color.red);
                if (parent.gameObject.name != "hat") {
                    EffectManager.Instance.PlayBloodEffect(EffectType.BloodSpray2, parent.TransformPoint(new Vector3(0f, 0f, 0f)), Quaternion.Euler(new Vector3(0f, 0f, 60f)), Color.red, parent);
				}
                    StampOnBody(parent);
                break;
            case ProjectileType.Weapon10:
				AudioManager.Instance.PlayTone(ToneType.W2explosion3);
                // Weapon10 plays its explosion at the projectile's position and has no blood.
                EffectManager.Instance.PlayEffect(EffectType.Weapon10p3, transform.position);
                break;
            case ProjectileType.Weapon11:
                AudioManager.Instance.PlayTone(ToneType.W2explosion4);
                // Weapon11 plays one effect where the projectile is and a second at the struck
                // transform, with parent passed along.
                EffectManager.Instance.PlayEffect(EffectType.Weapon11p1, transform.position);
                EffectManager.Instance.PlayEffect(EffectType.Weapon11p2, parent.TransformPoint(new Vector3(0f, 0f, 0f)), Quaternion.identity, parent);
                break;
            case ProjectileType.Weapon12:
                // Weapon12 and Weapon13 run identical code: Weapon12p2 at the struck position,
                // plus Weapon13p1 there with parent passed along.
                EffectManager.Instance.PlayEffect(EffectType.Weapon12p2, parent.position);
                EffectManager.Instance.PlayEffect(EffectType.Weapon13p1, parent.TransformPoint(new Vector3(0f, 0f, 0f)), Quaternion.identity, parent);
                break;
            case ProjectileType.Weapon13:
                EffectManager.Instance.PlayEffect(EffectType.Weapon12p2, parent.position);
                EffectManager.Instance.PlayEffect(EffectType.Weapon13p1, parent.TransformPoint(new Vector3(0f, 0f, 0f)), Quaternion.identity, parent);
                break;
            case ProjectileType.Weapon14:
                EffectManager.Instance.PlayEffect(EffectType.Weapon14p2, transform.position);
                EffectManager.Instance.PlayBloodEffect(EffectType.BloodExplode, parent.position, Quaternion.identity, Color.red);
                if (parent.gameObject.name != "hat") {
                    EffectManager.Instance.PlayBloodEffect(EffectType.BloodSpray2, parent.TransformPoint(new Vector3(0f, 0f, 0f)), Quaternion.Euler(new Vector3(0f, 0f, 60f)), Color.red, parent);
				}
                StampOnBody(parent);
                break;
            case ProjectileType.Weapon15:
                AudioManager.Instance.PlayTone(ToneType.W2explosion1);
                // Bomb hit: the same one-unit pull as Weapon2, then the blast effects. After that
                // the projectile is hidden and passed to BombExplode. Weapon20 below does the same
                // with a different explosion tone.
                transform.position = transform.position + (parent.position - transform.position).normalized;
                EffectManager.Instance.PlayEffect(EffectType.Weapon15p2, transform.position);
                EffectManager.Instance.PlayEffect(EffectType.Weapon2p2, transform.position, Quaternion.identity, parent);

                gameObject.SetActive(false);
                FightSceneUIManager.Instance.BombExplode(this);
                break;
            case ProjectileType.Weapon16:
                // Weapon16 and Weapon19 use only the blood pattern and StampOnBody, with no weapon
                // effect of their own.
                EffectManager.Instance.PlayBloodEffect(EffectType.BloodExplode, parent.position, Quaternion.identity, Color.red);
                if (parent.gameObject.name != "hat") {
                    EffectManager.Instance.PlayBloodEffect(EffectType.BloodSpray2, parent.TransformPoint(new Vector3(0f, 0f, 0f)), Quaternion.Euler(new Vector3(0f, 0f, 60f)), Color.red, parent);
				}
                    StampOnBody(parent);
                break;
            case ProjectileType.Weapon17:
                // Weapon17 reuses Weapon6's effect at the struck transform but plays no tone.
                EffectManager.Instance.PlayEffect(EffectType.Weapon6p1, parent.position, Quaternion.identity, parent);
                break;
            case ProjectileType.Weapon18:
                // Weapon18 and Weapon21 run the same code as Weapon5.
                EffectManager.Instance.PlayEffect(EffectType.Weapon5p2, transform.position);
                EffectManager.Instance.PlayBloodEffect(EffectType.BloodExplode, parent.position, Quaternion.identity, Color.red);
                if (parent.gameObject.name != "hat") {
                    EffectManager.Instance.PlayBloodEffect(EffectType.BloodSpray2, parent.TransformPoint(new Vector3(0f, 0f, 0f)), Quaternion.Euler(new Vector3(0f, 0f, 60f)), Color.red, parent);
				}
                    StampOnBody(parent);
                break;
            case ProjectileType.Weapon19:
                EffectManager.Instance.PlayBloodEffect(EffectType.BloodExplode, parent.position, Quaternion.identity, Color.red);
                if (parent.gameObject.name != "hat") {
                    EffectManager.Instance.PlayBloodEffect(EffectType.BloodSpray2, parent.TransformPoint(new Vector3(0f, 0f, 0f)), Quaternion.Euler(new Vector3(0f, 0f, 60f)), Color.red, parent);
				}
                    StampOnBody(parent);
                break;
            case ProjectileType.Weapon20:
                AudioManager.Instance.PlayTone(ToneType.W2explosion5);
                transform.position = transform.position + (parent.position - transform.position).normalized;
                EffectManager.Instance.PlayEffect(EffectType.Weapon15p2, transform.position);
                EffectManager.Instance.PlayEffect(EffectType.Weapon2p2, transform.position, Quaternion.identity, parent);
                gameObject.SetActive(false);
                FightSceneUIManager.Instance.BombExplode(this);
                break;
            case ProjectileType.Weapon21:
                EffectManager.Instance.PlayEffect(EffectType.Weapon5p2, transform.position);
                EffectManager.Instance.PlayBloodEffect(EffectType.BloodExplode, parent.position, Quaternion.identity, Color.red);
                if (parent.gameObject.name != "hat") {
                    EffectManager.Instance.PlayBloodEffect(EffectType.BloodSpray2, parent.TransformPoint(new Vector3(0f, 0f, 0f)), Quaternion.Euler(new Vector3(0f, 0f, 60f)), Color.red, parent);
				}
                    StampOnBody(parent);
                break;
            case ProjectileType.Weapon22:
                // Weapon22 matches Weapon14, and Weapon23 adds its own Weapon23p1 effect before
                // the same steps.
                EffectManager.Instance.PlayEffect(EffectType.Weapon14p2, transform.position);
                EffectManager.Instance.PlayBloodEffect(EffectType.BloodExplode, parent.position, Quaternion.identity, Color.red);
                if (parent.gameObject.name != "hat") {
                    EffectManager.Instance.PlayBloodEffect(EffectType.BloodSpray2, parent.TransformPoint(new Vector3(0f, 0f, 0f)), Quaternion.Euler(new Vector3(0f, 0f, 60f)), Color.red, parent);
				}
                StampOnBody(parent);
                break;
            case ProjectileType.Weapon23:
                EffectManager.Instance.PlayEffect(EffectType.Weapon23p1, transform.position);
                EffectManager.Instance.PlayEffect(EffectType.Weapon14p2, transform.position);
                EffectManager.Instance.PlayBloodEffect(EffectType.BloodExplode, parent.position, Quaternion.identity, Color.red);
                if (parent.gameObject.name != "hat") {
                    EffectManager.Instance.PlayBloodEffect(EffectType.BloodSpray2, parent.TransformPoint(new Vector3(0f, 0f, 0f)), Quaternion.Euler(new Vector3(0f, 0f, 60f)), Color.red, parent);
				}
                    StampOnBody(parent);
                break;
        }
    }

    /// <summary>
    /// Runs the base landing, then a per-type tone and effect. Most types move the sprite to the
    /// "ground" sorting layer at order -1 and destroy the Rigidbody2D and collider, so the
    /// projectile stays where it landed. Weapon12 and Weapon13 skip the re-sort; Weapon1, Weapon15
    /// and Weapon20 also hide themselves.
    /// </summary>
    public override void HitGround()
    {
        base.HitGround();
        switch (projectileType)
        {
            case ProjectileType.Weapon0:
                AudioManager.Instance.PlayTone(ToneType.W2collision2);

                spriteRenderer.sortingLayerName = "ground";
                spriteRenderer.sortingOrder = -1;
                Destroy(rigidBody2D);
                Destroy(pCollider);

                // Object.Destroy defers removal to the end of the frame, so the Rigidbody2D
                // destroyed just above can still report its velocity here.
                Vector3 v = rigidBody2D.velocity;
                // Pushes the projectile half a unit further along its flight direction so it looks
                // embedded. A velocity of (3, -4) normalizes to (0.6, -0.8) and adds (0.3, -0.4).
                // The rotation then points the sprite's up axis along that velocity.
                transform.localPosition = transform.localPosition + v.normalized * 0.5f;
                transform.localRotation = Quaternion.FromToRotation(Vector3.up, v);

                break;
            case ProjectileType.Weapon1:
                AudioManager.Instance.PlayTone(ToneType.W2collision6);

                spriteRenderer.sortingLayerName = "ground";
                spriteRenderer.sortingOrder = -1;
                Destroy(rigidBody2D);
                Destroy(pCollider);
                // The effect plays 0.3 units below the landing point, and the projectile is then
                // hidden.
                EffectManager.Instance.PlayEffect(EffectType.Weapon1p1, transform.position + new Vector3(0f, -0.3f, 0f));

                gameObject.SetActive(false);
                break;
            case ProjectileType.Weapon2:
                AudioManager.Instance.PlayTone(ToneType.W2collision12);

                spriteRenderer.sortingLayerName = "ground";
                spriteRenderer.sortingOrder = -1;
                Destroy(rigidBody2D);
                Destroy(pCollider);
                EffectManager.Instance.PlayEffect(EffectType.Weapon2p1, transform.position);

                break;
            case ProjectileType.Weapon3:


					// Unlike Weapon1, Weapon3 stays visible on the ground after its effect.
					AudioManager.Instance.PlayTone(ToneType.W2collision9);
                
                spriteRenderer.sortingLayerName = "ground";
                spriteRenderer.sortingOrder = -1;
                Destroy(rigidBody2D);
                Destroy(pCollider);
                EffectManager.Instance.PlayEffect(EffectType.Weapon3p3, transform.position);
                break;
            case ProjectileType.Weapon4:
                AudioManager.Instance.PlayTone(ToneType.W2collision11);

                spriteRenderer.sortingLayerName = "ground";
                spriteRenderer.sortingOrder = -1;
                Destroy(rigidBody2D);
                Destroy(pCollider);
                EffectManager.Instance.PlayEffect(EffectType.Weapon4p1, transform.position);
                break;
            case ProjectileType.Weapon5:
                AudioManager.Instance.PlayTone(ToneType.W2collision4);

                spriteRenderer.sortingLayerName = "ground";
                spriteRenderer.sortingOrder = -1;
                Destroy(rigidBody2D);
                Destroy(pCollider);
                EffectManager.Instance.PlayEffect(EffectType.Weapon5p2, transform.position);
                break;
            case ProjectileType.Weapon6:
                AudioManager.Instance.PlayTone(ToneType.W2explosion3);

                spriteRenderer.sortingLayerName = "ground";
                spriteRenderer.sortingOrder = -1;
                Destroy(rigidBody2D);
                Destroy(pCollider);
                EffectManager.Instance.PlayEffect(EffectType.Weapon6p1, transform.position);
                break;
            case ProjectileType.Weapon7:
                AudioManager.Instance.PlayTone(ToneType.W2collision6);

                spriteRenderer.sortingLayerName = "ground";
                spriteRenderer.sortingOrder = -1;
                Destroy(rigidBody2D);
                Destroy(pCollider);
                EffectManager.Instance.PlayEffect(EffectType.Weapon7p1, transform.position);
                break;
            case ProjectileType.Weapon8:
                AudioManager.Instance.PlayTone(ToneType.W2collision7);

                spriteRenderer.sortingLayerName = "ground";
                spriteRenderer.sortingOrder = -1;
                Destroy(rigidBody2D);
                Destroy(pCollider);
                EffectManager.Instance.PlayEffect(EffectType.Weapon8p1, transform.position);
                break;
            case ProjectileType.Weapon9:
                AudioManager.Instance.PlayTone(ToneType.W2collision4);
                EffectManager.Instance.PlayEffect(EffectType.Weapon9p1, transform.position);
                spriteRenderer.sortingLayerName = "ground";
                spriteRenderer.sortingOrder = -1;
                Destroy(rigidBody2D);
                Destroy(pCollider);
                break;
            case ProjectileType.Weapon10:
                AudioManager.Instance.PlayTone(ToneType.W2collision7);

                spriteRenderer.sortingLayerName = "ground";
                spriteRenderer.sortingOrder = -1;
                Destroy(rigidBody2D);
                Destroy(pCollider);
                EffectManager.Instance.PlayEffect(EffectType.Weapon10p2, transform.position);
                break;
            case ProjectileType.Weapon11:
                AudioManager.Instance.PlayTone(ToneType.W2explosion4);

                spriteRenderer.sortingLayerName = "ground";
                spriteRenderer.sortingOrder = -1;
                Destroy(rigidBody2D);
                Destroy(pCollider);
                EffectManager.Instance.PlayEffect(EffectType.Weapon11p1, transform.position);

                break;
            case ProjectileType.Weapon12:
                AudioManager.Instance.PlayTone(ToneType.W2collision7);
                // Weapon12 and Weapon13 keep their current sorting layer and order and only lose
                // their physics components.
                Destroy(rigidBody2D);
                Destroy(pCollider);
                break;
            case ProjectileType.Weapon13:
                AudioManager.Instance.PlayTone(ToneType.W2collision7);
                Destroy(rigidBody2D);
                Destroy(pCollider);
                break;
            case ProjectileType.Weapon14:
                AudioManager.Instance.PlayTone(ToneType.W2collision4);
                spriteRenderer.sortingLayerName = "ground";
                spriteRenderer.sortingOrder = -1;
                Destroy(rigidBody2D);
                Destroy(pCollider);
                EffectManager.Instance.PlayEffect(EffectType.Weapon14p2, transform.position);
                break;
            case ProjectileType.Weapon15:
                AudioManager.Instance.PlayTone(ToneType.W2explosion1);
                // The projectile is hidden before the effect and BombExplode calls, and its
                // physics components are destroyed last. transform.position still reads correctly
                // on an inactive object.
                gameObject.SetActive(false);
                EffectManager.Instance.PlayEffect(EffectType.Weapon15p1, transform.position);
                FightSceneUIManager.Instance.BombExplode(this);
                Destroy(rigidBody2D);
                Destroy(pCollider);
                break;
            case ProjectileType.Weapon16:
                // Weapon16 and Weapon19 land silently apart from their tone, with no ground
                // effect.
                AudioManager.Instance.PlayTone(ToneType.W2collision5);
                spriteRenderer.sortingLayerName = "ground";
                spriteRenderer.sortingOrder = -1;
                Destroy(rigidBody2D);
                Destroy(pCollider);
                break;
            case ProjectileType.Weapon17:
                AudioManager.Instance.PlayTone(ToneType.W2collision9);
                spriteRenderer.sortingLayerName = "ground";
                spriteRenderer.sortingOrder = -1;
                Destroy(rigidBody2D);
                Destroy(pCollider);
                EffectManager.Instance.PlayEffect(EffectType.Weapon6p1, transform.position);
                break;
            case ProjectileType.Weapon18:
                AudioManager.Instance.PlayTone(ToneType.W2collision8);
                spriteRenderer.sortingLayerName = "ground";
                spriteRenderer.sortingOrder = -1;
                Destroy(rigidBody2D);
                Destroy(pCollider);
                EffectManager.Instance.PlayEffect(EffectType.Weapon5p2, transform.position);
                break;
            case ProjectileType.Weapon19:
                AudioManager.Instance.PlayTone(ToneType.W2collision5);
                spriteRenderer.sortingLayerName = "ground";
                spriteRenderer.sortingOrder = -1;
                Destroy(rigidBody2D);
                Destroy(pCollider);
                break;
            case ProjectileType.Weapon20:
                AudioManager.Instance.PlayTone(ToneType.W2collision5);
                // Same bomb landing as Weapon15, but with a collision tone instead of an explosion
                // tone.
                gameObject.SetActive(false);
                Destroy(rigidBody2D);
                Destroy(pCollider);
                EffectManager.Instance.PlayEffect(EffectType.Weapon15p1, transform.position);
                FightSceneUIManager.Instance.BombExplode(this);
                break;
            case ProjectileType.Weapon21:
                AudioManager.Instance.PlayTone(ToneType.W2collision8);
                spriteRenderer.sortingLayerName = "ground";
                spriteRenderer.sortingOrder = -1;
                Destroy(rigidBody2D);
                Destroy(pCollider);
                EffectManager.Instance.PlayEffect(EffectType.Weapon5p2, transform.position);
                break;
            case ProjectileType.Weapon22:
                AudioManager.Instance.PlayTone(ToneType.W2collision6);
                EffectManager.Instance.PlayEffect(EffectType.Weapon22p1, transform.position);
                spriteRenderer.sortingLayerName = "ground";
                spriteRenderer.sortingOrder = -1;
                Destroy(rigidBody2D);
                Destroy(pCollider);
                break;
            case ProjectileType.Weapon23:
                AudioManager.Instance.PlayTone(ToneType.W2collision12);
                EffectManager.Instance.PlayEffect(EffectType.Weapon23p1, transform.position);
                spriteRenderer.sortingLayerName = "ground";
                spriteRenderer.sortingOrder = -1;
                Destroy(rigidBody2D);
                Destroy(pCollider);
                break;
                
        }
    }

    /// <summary>
    /// Plays the bird tone and runs the base hit. It then attaches a dead-bird sprite to the
    /// projectile and slows the projectile so it carries the bird along.
    /// </summary>
    public override void HitBird(FlyingObject bird)
    {
        AudioManager.Instance.PlayTone(ToneType.bird);
        base.HitBird(bird);

        // The new object is parented at the projectile's local origin with unit local scale, so it
        // moves and scales with the projectile.
        GameObject go_BirdDead = new GameObject();
        SpriteRenderer sr = go_BirdDead.AddComponent<SpriteRenderer>();
        // deadBirdSpriteArray is indexed by the bird's type as an integer, so it needs an entry
        // for every type value.
        sr.sprite = DataCenter.Instance.GameData.deadBirdSpriteArray[(int)bird.type];
        go_BirdDead.transform.SetParent(transform);
        go_BirdDead.transform.localScale = Vector3.one;
        go_BirdDead.transform.localPosition = Vector3.zero;
        // Added after the sprite is assigned, so the PolygonCollider2D can take its shape from
        // that sprite.
        go_BirdDead.AddComponent<PolygonCollider2D>();
        go_BirdDead.layer = Utility.LayerId_SplaterStuff;

        // Only the projectile's own collider is removed; the Rigidbody2D stays, and disabling this
        // component stops Update from turning the projectile.
        Destroy(pCollider);
        enabled = false;
        // Keeps the direction but cuts the speed to 20 percent: (10, 5) becomes (2, 1).
        rigidBody2D.velocity = rigidBody2D.velocity * 0.2f;
    }
}
