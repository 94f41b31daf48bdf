using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class MovingObject{

	private List<Transform> transformList;
	private float maxShift;
	private float minShift;
	private Vector3 moveVector3;

	public GameObject[] prefabArray;
	public bool flip;
	public float distance;
	public float moveVelocityFractor = 1f;
	public Direction moveDirection;
	public int count;
	public Transform parent;
	public bool randomShow;

	public List<Transform> TransformList{
		get { return transformList; }
	}

	public void Init(){
		transformList = new List<Transform>();
		minShift = -count/2 * distance;
		maxShift = (count-1-count/2) * distance;
		for(int i=0;i<count;i++)
		{
			GameObject prefab = prefabArray[UnityEngine.Random.Range(0, prefabArray.Length)];
			if(prefab == null)
			{
				continue;
			}
			GameObject o = GameObject.Instantiate(prefab) as GameObject;
			if(flip)
			{
				o.transform.GetChild(0).localScale = new Vector3(-1,1,1);
			}
			Animator anim = o.GetComponent<Animator>();
			if(anim != null)
			{
				anim.Play("default", 0,UnityEngine.Random.Range(0,1f));
			}


			o.transform.SetParent(parent, false);
			switch(moveDirection)
			{
			case Direction.Left:
			case Direction.Right:
				o.transform.localPosition = new Vector3((i-count/2) * distance, 0,0);
				break;
			case Direction.Up:
			case Direction.Down:
				o.transform.localPosition = new Vector3(0, (i-count/2)*distance, 0);
				break;
			}
			transformList.Add(o.transform);
		}

		switch(moveDirection)
		{
		case Direction.Up:
			moveVector3 = Vector3.up;
			break;
		case Direction.Down:
			moveVector3 = Vector3.down;
			break;
		case Direction.Left:
			moveVector3 = Vector3.left;
			break;
		case Direction.Right:
			moveVector3 = Vector3.right;
			break;
		}

	}

	public void Update(){
		int count = transformList.Count;// an empty prefab slot places no piece
		for(int i=0;i<count;i++)
		{
			transformList[i].Translate(moveVector3 * Time.deltaTime * moveVelocityFractor);
		}
		for(int i=0;i<count;i++)
		{
			int parentIndex;
			float referenceDistance = randomShow?UnityEngine.Random.Range(0.5f, 1.5f) * distance : distance;
			switch(moveDirection)
			{
			case Direction.Left:
				if(transformList[i].localPosition.x < minShift)
				{
					parentIndex = i == 0?  count-1:i-1;
					transformList[i].localPosition = new Vector3(transformList[parentIndex].localPosition.x + referenceDistance, 0,0);
					transformList[i].gameObject.SetActive(true);
				}
				break;
			case Direction.Right:
				if(transformList[i].localPosition.x > maxShift)
				{
					parentIndex = i == count-1? 0: i+1;
					transformList[i].localPosition = new Vector3(transformList[parentIndex].localPosition.x - referenceDistance, 0,0);
					
					transformList[i].gameObject.SetActive(true);
				}
				break;
			case Direction.Down:
				if(transformList[i].localPosition.y < minShift)
				{
					parentIndex = i == 0? count-1: i-1;
					transformList[i].localPosition = new Vector3(0,transformList[parentIndex].localPosition.y + referenceDistance,0);

					transformList[i].gameObject.SetActive(true);
				}
				break;
			case Direction.Up:
				if(transformList[i].localPosition.y > maxShift)
				{
					parentIndex = i == count-1? 0: i+1;
					transformList[i].localPosition = new Vector3(0, transformList[parentIndex].localPosition.y - referenceDistance, 0);
					transformList[i].gameObject.SetActive(true);
				}
				break;
			}
		}
	}
}

[System.Serializable]
public class TiledGround{
	public string terrain;
	public Transform parent;
	public GameObject[] groundCellArray;
	public float cellWidth;
	public float cellHight;
	[HideInInspector]
	public List<Transform> flagTransformList;

	private int lastAltitude;
	private Transform playerPointTransform;
	private Transform opponentPointTransform1;
	private Transform opponentPointTransform2;

	public Transform PlayerPointTransform{
		get { return playerPointTransform; }
	}

	public Transform OpponentPointTransform1{
		get { return opponentPointTransform1; }
	}

	public Transform OpponentPointTransform2{
		get { return opponentPointTransform2; }
	}

	public void Init(bool flatGround)
	{
		flagTransformList = new List<Transform>();
		int length = terrain.Length;
		int altitude;
		int delt;
		float x = 0;
		float y = 0;
		GameObject prefab = null;

		for(int i=0;i<length;i++)
		{
            if (flatGround)
            {
                altitude = 2;
            }
            else
            {

                altitude = int.Parse(terrain.Substring(i, 1));
            }

			x = (i - length/2) * cellWidth;

			delt = altitude - lastAltitude;
			bool flip = false;
			switch(delt)
			{
			case -2:
				flip = true;
				y = (lastAltitude-2) * cellHight;
				lastAltitude -= 2;
				prefab = groundCellArray[2];
				break;
			case -1:
				flip = true;
				y = (lastAltitude-1) * cellHight;
				lastAltitude--;
				prefab = groundCellArray[1];
				break;
			case 0:
				y = lastAltitude * cellHight;
				prefab = groundCellArray[0];
				break;
			case 1:
				y = lastAltitude * cellHight;
				prefab = groundCellArray[1];
				lastAltitude++;
				break;
			case 2:
				y = lastAltitude * cellHight;
				prefab = groundCellArray[2];
				lastAltitude+=2;
				break;
			}
			if(prefab != null)
			{
				GameObject o = GameObject.Instantiate(prefab) as GameObject;
				o.transform.SetParent(parent);
				o.transform.localPosition = new Vector3(x,y,0);
				if(flip)
				{
					o.transform.localScale = new Vector3(-1,1,1);
				}
				else
				{
					o.transform.localScale = Vector3.one;
				}
				flagTransformList.Add(o.transform.Find("flag1"));
				flagTransformList.Add(o.transform.Find("flag2"));
			}
		}
	}

	public void GeneratePlayerPoint(int count)
	{
		int length = flagTransformList.Count;
		int randomIndex;
		int randomTimes = 0;
		switch(count)
		{
		case 1:
			playerPointTransform = flagTransformList[UnityEngine.Random.Range((int)(0.3f * length), (int)(0.7f*length))];
			break;
		case 2:
			randomIndex = UnityEngine.Random.Range((int)(0.3f*length), (int)(0.5f*length));
			playerPointTransform = flagTransformList[randomIndex];
			while(true)
			{
				int index = UnityEngine.Random.Range(randomIndex, length-1);
				opponentPointTransform1 = flagTransformList[index];
				float distance = Vector3.Distance(playerPointTransform.position, opponentPointTransform1.position);
				randomTimes++;
				if(distance <=Utility.PLAYER_MAX_DISTANCE && distance >= Utility.PLAYER_MIN_DISTANCE)
				{
					break;
				}
				if(randomTimes >= 10000)
				{
					#if UNITY_EDITOR
					Debug.LogWarning("random time > 10000!~~~");
					#endif
					break;
				}
			}
			break;
		case 3:
			randomIndex = UnityEngine.Random.Range((int)(0.4f*length), (int)(0.6f*length));
			playerPointTransform = flagTransformList[randomIndex];
			while(true)
			{
				int index = UnityEngine.Random.Range(1, randomIndex);
				opponentPointTransform1 = flagTransformList[index];
				float distance = Vector3.Distance(playerPointTransform.position, opponentPointTransform1.position);
				randomTimes++;
				if(distance <=Utility.PLAYER_MAX_DISTANCE && distance >= Utility.PLAYER_MIN_DISTANCE)
				{
					break;
				}
				if(randomTimes >= 10000)
				{
					#if UNITY_EDITOR
					Debug.LogWarning("random time > 10000!~~~");
					#endif
					break;
				}
			}
			randomTimes = 0;

			while(true)
			{
				int index = UnityEngine.Random.Range(randomIndex, length-1);
				opponentPointTransform2 = flagTransformList[index];
				float distance = Vector3.Distance(playerPointTransform.position, opponentPointTransform2.position);
				randomTimes++;
				if(distance <=Utility.PLAYER_MAX_DISTANCE && distance >= Utility.PLAYER_MIN_DISTANCE)
				{
					break;
				}
				if(randomTimes >= 10000)
				{
					#if UNITY_EDITOR
					Debug.LogWarning("random time > 10000!~~~");
					#endif
					break;
				}
			}
			break;
		}
	}


	public Vector3 GetNearestStandPoint(float x)
	{
		float minOffset = 1000;
		int index = flagTransformList.Count/2;
		for(int i=0;i<flagTransformList.Count;i++)
		{
			Transform flagT = flagTransformList[i];
			float checkOffset = Mathf.Abs(x - flagT.position.x);
			if(checkOffset < minOffset)
			{
				minOffset = checkOffset;
				index = i;
			}
		}
		return flagTransformList[index].position;
	}
}

[System.Serializable]
public class TiledGroundObject{
	public Transform parent;
	public GameObject groundCell;
	public int width;
	public float cellWidth;


	public void Init()
	{
		for(int i=0;i<width;i++)
		{
			GameObject o = GameObject.Instantiate(groundCell) as GameObject;
			o.transform.SetParent(parent, false);
			o.transform.localPosition = new Vector3((i-width/2) * cellWidth, 0,0);
			o.transform.localScale = Vector3.one;
			Animator anim = o.GetComponent<Animator>();
			if(anim != null)
			{
				anim.Play("default", 0,UnityEngine.Random.Range(0,1f));
			}
		}
	}
}

[System.Serializable]
public class RandomParticleObject{
	private float[] currentTimeArray;

	public Transform parent;
	public EffectType effectType;
	public Vector3 minPosition;
	public Vector3 maxPosition;
	public float minInterval;
	public float maxInterval;
	public int amount;

	public void Init()
	{
		currentTimeArray = new float[amount];
		for(int i=0;i<amount;i++)
		{
			currentTimeArray[i] = UnityEngine.Random.Range(minInterval, maxInterval);
		}
	}

	public void Update()
	{
		for(int i=0;i<amount;i++)
		{
			currentTimeArray[i]-= Time.deltaTime;
			if(currentTimeArray[i] <= 0)
			{
				currentTimeArray[i] = UnityEngine.Random.Range(minInterval, maxInterval);
				Vector3 localPosition = new Vector3(UnityEngine.Random.Range(minPosition.x, maxPosition.x), UnityEngine.Random.Range(minPosition.y, maxPosition.y), minPosition.z);
				EffectManager.Instance.PlayEffect(effectType, parent.TransformPoint(localPosition), Quaternion.identity, parent, true);
			}
		}
	}
}

[System.Serializable]
public class LayerScaleObject{
	public Transform layerRoot;
	[Range(0,1)]
	public float virtualDistance = 0;
}
