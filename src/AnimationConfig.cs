/*
 * Holds per-category lists of player animation enum values and turns one entry into an animation
 * clip name. Each getter calls ToString on the chosen value and strips its first character. When
 * nothing can be picked, or the name is empty, it returns a fixed default name instead.
 */
using UnityEngine;

[System.Serializable]
public class AnimationConfig {

	public AnimationVictory[] victoryArray;
	public AnimationFail[] failArray;
	public AnimationCommon[] showGunArray;
	public AnimationSpecial[] specialArray;
	public AnimationIdle[] idleArray;

	/// <summary>
	/// Always reads slot 0, so specialArray needs at least one element. The enum name loses its
	/// first character: a value named Xabc yields abc.
	/// </summary>
	public string GetFirstSpecialAnimationName()
	{
		string name = specialArray[0].ToString();
		if(string.IsNullOrEmpty(name))
		{
			return "ts_taikonghuabu";
		}
		return name.Remove(0,1);
	}

	/// <summary>
	/// Picks from index 1 upward so the first special entry is never chosen; with one element the
	/// range is empty, Range returns 1 and the default animation is used.
	/// </summary>
	public string GetOtherSpecialAnimationName()
	{
		int index = UnityEngine.Random.Range(1, specialArray.Length);
		string name = index < specialArray.Length ? specialArray[index].ToString() : string.Empty;
		if(string.IsNullOrEmpty(name))
		{
			return "ts_taikonghuabu";
		}
		return name.Remove(0,1);
	}

	public string GetAnimationName(PlayerAnimationType type)
	{
		int index = 0;
		string name = string.Empty;
		switch(type){
		case PlayerAnimationType.Victory:
			// Integer Random.Range excludes its upper bound, so any element can be picked. On an
			// empty array, Range(0,0) returns 0, the bounds check fails, name stays empty and the
			// default is returned; the other cases behave the same way.
			index = UnityEngine.Random.Range(0, victoryArray.Length);
			if(index < victoryArray.Length)
			{
				name = victoryArray[index].ToString();
			}
			break;
		case PlayerAnimationType.Fail:
			index = UnityEngine.Random.Range(0, failArray.Length);
			if(index < failArray.Length)
			{
				name = failArray[index].ToString();
			}
			break;
		case PlayerAnimationType.ShowGun:
			index = UnityEngine.Random.Range(0, showGunArray.Length);
			if(index < showGunArray.Length)
			{
				name = showGunArray[index].ToString();
			}
			break;
		case PlayerAnimationType.Special:
			index = UnityEngine.Random.Range(0, specialArray.Length);
			if(index < specialArray.Length)
			{
				name = specialArray[index].ToString();
			}
			break;
		case PlayerAnimationType.Idle:
			index = UnityEngine.Random.Range(0, idleArray.Length);
			if(index < idleArray.Length)
			{
				name = idleArray[index].ToString();
			}
			break;
		}
		// Also reached for a type with no case, since name starts empty.
		if(string.IsNullOrEmpty(name))
		{
			return "ts_taikonghuabu";
		}
		return name.Remove(0,1);
	}
}
