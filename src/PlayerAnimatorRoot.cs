/*
 * Relays animation events. Unity calls these parameterless methods by name from animation clips,
 * and each one forwards an AnimationType to a delegate that must be assigned first, or Invoke
 * throws.
 */
using System;
using UnityEngine;

public class PlayerAnimatorRoot : MonoBehaviour
{

    public Action < AnimationType> animationCallback;
    public Action<AnimationType > throwWeapenCallback;
 
    void StandUp()
    {
        this.animationCallback.Invoke( AnimationType.StandUp);
    }
    void ThrowWeapenStart()
    {
        this.throwWeapenCallback.Invoke(AnimationType.ThrowWeapenStart);
    }
    void ThrowWeapenOut()
    {
        this.throwWeapenCallback.Invoke(AnimationType.ThrowWeapenOut);
    }

    void HomeSceneShootStart()
    {
        
    }
    void HomeSceneShootEnd()
    {
     
    }
}
