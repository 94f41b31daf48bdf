/*
 * Projectile that destroys itself 15 seconds after activation and, on each physics collision,
 * plays an impact effect chosen by its GameObject name; only "weapon2" produces one.
 */
using UnityEngine;

public class ProjectilePlus : Projectile
{
    // Use this for initialization
    public override void Start()
    {
        base.Start();
    }

    void OnCollisionEnter2D(Collision2D collider)
    {
        PlayWeaponEffect(collider);
    }

    private void PlayWeaponEffect(Collision2D collider)
    {
        // The layer read is that of what the projectile touched.
        int layerid = collider.gameObject.layer;
        // The match is on the exact object name, so any other name, including a suffixed one,
        // falls through to no effect.
        switch (gameObject.name)
        {
            case "weapon2":
                if (layerid == Utility.GroundLayerId)
                {
                    EffectManager.Instance.PlayEffect(EffectType.Weapon2p1, transform.position);
                }else if(layerid == Utility.LayerId_PlayerBody || layerid == Utility.LayerId_EnemyBody)
                {
                    EffectManager.Instance.PlayEffect(EffectType.Weapon2p1, transform.position);
                }
                break;
            case "weapon3":
                break;
            case "weapon6":
                break;
            case "weapon10":
                break;
            case "weapon19":
                break;
            default:
                break;

        }
    }

    public void DestroyObject()
    {
        Destroy(gameObject);
    }


    
    public override void Active(PlayerType type)
    {
        base.Active(type);
        // Invoke finds DestroyObject by its name string, so renaming that method stops the
        // scheduled destruction.
        Invoke("DestroyObject", 15f);
    }
}
