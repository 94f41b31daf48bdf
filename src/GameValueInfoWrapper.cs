/*
 * A serializable set of score values for hit kinds, flying pickups and career mode, plus per-mode
 * entries.
 */
using UnityEngine;

[System.Serializable]
public class GameValueInfoWrapper{
	public GameModeValueInfo[] gameModeInfoArray;
	public int HeadShotValue;
	public int ChestShotValue;
	public int LimbShotValue;
	public int FlyCoinShotValue;
	public int FlyTimeShotValue;
	public int CareerModeBaseScore;
}
