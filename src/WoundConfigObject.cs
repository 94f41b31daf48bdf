/*
 * Groups, for the inspector, the references used to show wounds on one figure: a bullet count per
 * body region, sprite renderers for the head, trunk and leg wound layers, a head root transform
 * and the blood tint. Renderer fields stay null until they are assigned.
 */
using System;
using UnityEngine;

[Serializable]
public class WoundConfigObject{
    public WoundType woundType;

// Head
    public int HeadShootBullet = 3;

    public Transform headRootTransform;

    public SpriteRenderer skullBaseSpriteRender = null;
    public SpriteRenderer eyeballSpriteRender = null;

    public SpriteRenderer headcoreSpriteRender = null;
	public SpriteRenderer headBaseSpriteRender = null;
    public SpriteRenderer headSpriteRender0 = null;
    public SpriteRenderer headSpriteRender1 = null;
    public SpriteRenderer headSpriteRender2 = null;
    public SpriteRenderer headSpriteRender3 = null;
// Trunk
    public int TrunkShootBullet = 3;
    public SpriteRenderer trunkSpriteRender0 = null;
    public SpriteRenderer trunkSpriteRender1 = null;
    public SpriteRenderer trunkSpriteRender2 = null;
    public SpriteRenderer trunkSpriteRender3 = null;
    public SpriteRenderer trunkSpriteRender4 = null;

    public int ThighShootBullet = 3;
    public SpriteRenderer frontThighWoundSpriteRender = null;
    public SpriteRenderer frontShankWoundSpriteRender = null;

    public int ShankShootBullet = 3;
    public SpriteRenderer backThighWoundSpriteRender = null;
    public SpriteRenderer backShankWoundSpriteRender = null;

    public Color bloodColor = Color.red;
}
