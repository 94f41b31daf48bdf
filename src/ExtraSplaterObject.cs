/*
 * Spawns loose physics debris from a body part. Each SplaterObject entry describes one sprite
 * piece with its mass, bounce, friction, collider shape and force multiplier. ExtraSplaterObject
 * throws every piece from a root transform and then destroys the objects listed to be hidden.
 * Splater gives a wide, gentle toss, while OrganSplater gives a narrower, stronger upward one and
 * attaches a tinted blood trail to each piece.
 */
using System;
using UnityEngine;

[Serializable]
public class SplaterObject{
    public Sprite sprite;
    public float mass;
    public float bounciness = 0.1f;
    public float friction = 0.4f;
    public bool isCircalCollider;
    public bool noCollider;
    /// <summary>
    /// Scales both the launch force and the off-centre push; at 0 the piece just falls under
    /// gravity.
    /// </summary>
    public float speedFractor = 1;
}

[Serializable]
public class ExtraSplaterObject{
    public SplaterObject[] splaterObjectArray;
    public GameObject[] objectHideArray;
    /// <summary>
    /// Each piece is a new root-level GameObject, not a child of splaterRoot, so it moves
    /// independently of the source part and stays behind when that part is destroyed.
    /// </summary>
    public void Splater(Transform splaterRoot){
        for (int i = 0; i < this.splaterObjectArray.Length; i++) {
            GameObject gameObject = new GameObject();
            gameObject.layer = Utility.LayerId_SplaterStuff;
            SpriteRenderer renderer = gameObject.AddComponent<SpriteRenderer>();
            renderer.sprite = this.splaterObjectArray[i].sprite;
            Rigidbody2D rigidbody2d = gameObject.AddComponent<Rigidbody2D>();
            rigidbody2d.mass=this.splaterObjectArray[i].mass;
            // Each piece gets its own material, so its bounciness and friction are independent of
            // every other piece.
            PhysicsMaterial2D physicsMaterial = new PhysicsMaterial2D();
            physicsMaterial.bounciness = this.splaterObjectArray[i].bounciness;
            physicsMaterial.friction = this.splaterObjectArray[i].friction;
            if(!this.splaterObjectArray[i].noCollider){
                if(this.splaterObjectArray[i].isCircalCollider){
                    CircleCollider2D circleCollider2D =  gameObject.AddComponent<CircleCollider2D>();
                    circleCollider2D.sharedMaterial = physicsMaterial;
                }else{
                    // The sprite is assigned before the collider is added because a
                    // PolygonCollider2D added to an object with a sprite builds its outline from
                    // that sprite.
                    PolygonCollider2D polygonCollider2D =  gameObject.AddComponent<PolygonCollider2D>();
                    polygonCollider2D.sharedMaterial = physicsMaterial;
                }
            }
            gameObject.transform.position = splaterRoot.position;
            // An x of -1 to 1 and a y of 1 to 2 give a mostly upward push; with speedFractor 2 the
            // force can reach (±2, 4). The next call pushes with (1, 1) at the world origin, which
            // is off the piece's centre, so it also adds spin.
            Vector3 force = new Vector3(UnityEngine.Random.Range(-1f,1f),UnityEngine.Random.Range(1f,2f),0);
            rigidbody2d.AddForce( force * splaterObjectArray[i].speedFractor );
            rigidbody2d.AddForceAtPosition(Vector2.one * splaterObjectArray[i].speedFractor, Vector3.zero);
        }
        // Destroy takes effect at the end of the frame, so the hidden parts disappear in the same
        // frame the pieces appear.
        for (int i = 0; i < this.objectHideArray.Length; i++){
            GameObject.Destroy(this.objectHideArray[i]);
        }
    }

    public void OrganSplater(Transform splaterRoot,Color color){
        for (int i = 0; i < this.splaterObjectArray.Length; i++) {
            GameObject gameObject = new GameObject();
            gameObject.layer = Utility.LayerId_SplaterStuff;
            SpriteRenderer renderer = gameObject.AddComponent<SpriteRenderer>();
            renderer.sprite = this.splaterObjectArray[i].sprite;
            Rigidbody2D rigidbody2d = gameObject.AddComponent<Rigidbody2D>();
            rigidbody2d.mass=this.splaterObjectArray[i].mass;
            PhysicsMaterial2D physicsMaterial = new PhysicsMaterial2D();
            physicsMaterial.bounciness = this.splaterObjectArray[i].bounciness;
            physicsMaterial.friction = this.splaterObjectArray[i].friction;
            if(!this.splaterObjectArray[i].noCollider){
                if(this.splaterObjectArray[i].isCircalCollider){
                    CircleCollider2D circleCollider2D =  gameObject.AddComponent<CircleCollider2D>();
                    circleCollider2D.sharedMaterial = physicsMaterial;
                }else{
                    PolygonCollider2D polygonCollider2D =  gameObject.AddComponent<PolygonCollider2D>();
                    polygonCollider2D.sharedMaterial = physicsMaterial;
                }
            }
            gameObject.transform.position = splaterRoot.position;
            // The sideways range here is half of Splater's, the lift is twice as strong, and the
            // spin push is scaled to 30%.
            Vector3 force = new Vector3(UnityEngine.Random.Range(-0.5f,0.5f),UnityEngine.Random.Range(2f,4f),0);
            rigidbody2d.AddForce( force * splaterObjectArray[i].speedFractor );
            rigidbody2d.AddForceAtPosition(Vector2.one * splaterObjectArray[i].speedFractor * 0.3f, Vector3.zero);
            // Each piece gets a BloodTrails1 effect at its spawn point, tinted with color and
            // given the piece's transform.
            EffectManager.Instance.PlayBloodEffect(EffectType.BloodTrails1, gameObject.transform.position, Quaternion.identity, color, gameObject.transform);
        }
        for (int i = 0; i < this.objectHideArray.Length; i++){
            GameObject.Destroy(this.objectHideArray[i]);
        }
    }
}
