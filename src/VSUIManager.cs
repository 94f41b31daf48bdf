/*
 * Drives the MovingObject entries: Init once in Start, then Update each frame in array order.
 */
using UnityEngine;

public class VSUIManager : MonoBehaviour {
	public MovingObject[] movingObject;
	void Start () {
		for(int i=0;i<movingObject.Length;i++){
			movingObject[i].Init();
		}
	}

	void Update () {
		for(int i=0;i<movingObject.Length;i++){
			movingObject[i].Update();
		}
	}
}
