/*
 * Builds an enemy's difficulty for a given round. The round number is read as a mixed-radix
 * counter over three static tables to give accuracy, head-shot chance and stamina, and two weapon
 * ids are drawn at random near round / 5. Only the four listed 1v1 and 1v2 modes fill anything in;
 * in any other mode every field except round stays zero.
 */
using UnityEngine;

public class EnemyAIConfig{
    public int accuracy;
    public int headShotChance;
    public float stamina;
    public int round;

    public int weaponId;
    public int weaponIdPlus;

    public EnemyAIConfig( GameMode mode, int r = 0){
        this.round = r;
        GameData gameData = DataCenter.Instance.GameData;
        switch(mode){
            case GameMode.FastMode1v1:
            case GameMode.CareerMode1v1:
            case GameMode.FastMode1v2:
            case GameMode.CareerMode1v2:
            {
                int accuracyLength = accuracyArray.Length;
                int headShotLength = headShotChanceArray.Length;
                int staminaChanceLength = staminaArray.Length;
                // Accuracy changes every round, head-shot chance every 5 rounds and stamina every
                // 25, and the whole pattern repeats every 100 rounds. Round 37 gives accuracy 60,
                // head-shot chance 60 and stamina 0.1. The round must be non-negative so the
                // indices stay in range.
                this.accuracy = accuracyArray[this.round % accuracyLength];
                this.headShotChance = headShotChanceArray[ ( this.round % ( accuracyLength * headShotLength ) ) / accuracyLength  ];
                int staminaIndex = ( this.round % ( accuracyLength * headShotLength * staminaChanceLength ) ) / ( accuracyLength * headShotLength );
                this.stamina = staminaArray[ staminaIndex ];

                int projectileLength = DataCenter.Instance.GameData.projectileInfoArray.Length;
                // Weapons are drawn from a window around round / 5. Random.Range with ints gives
                // values from base - 2 to base + 1, and the clamp keeps them within the weapon
                // table.
                int weaponFractorDivId = round/weaponFractor;
                this.weaponId = Mathf.Clamp( UnityEngine.Random.Range( weaponFractorDivId - 2, weaponFractorDivId + 2 ),0, projectileLength - 1);
                this.weaponIdPlus = Mathf.Clamp( UnityEngine.Random.Range(weaponFractorDivId - 2, weaponFractorDivId + 2),0, projectileLength - 1 ); 
            }
            break;
        }
    }
    static int[] accuracyArray = new int[]{ 20, 40, 60, 80, 100 };
    static int[] headShotChanceArray = new int[]{ 20, 40, 60, 80, 100 };
    static float[] staminaArray = new float[]{ 0.0f, 0.1f, 0.2f, 0.3f};
    static int weaponFractor = 5;
}
