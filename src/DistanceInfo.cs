/*
 * Screen-edge marker for a player away from the camera. Each frame it compares the camera and
 * trunk x positions and hides itself within 5 units. Otherwise it docks on the left or right edge
 * at a height that follows the player's y and shows the rounded-down distance. Start reads the
 * target, so create or Init must come first.
 */
using UnityEngine;
using UnityEngine.UI;

public class DistanceInfo : MonoBehaviour {
	public Image profileImg;
	public Text distanceText;
	private PlayerController targetPlayer;
	private Transform cameraTransform;
	private RectTransform rect;
	private Transform headImageTransform;
	private Transform playerTrunkTransform;
	private GameObject rootObject;

	void Start () {
		cameraTransform=CameraMove.Instance.transform;
		rect=GetComponent<RectTransform>();
		profileImg.sprite=targetPlayer.profileSprite;

		headImageTransform=this.transform.Find("root/profile");
		rootObject=transform.Find("root").gameObject;

		playerTrunkTransform=targetPlayer.trunk.transform;
	}
	
	void Update () {
		float x=cameraTransform.position.x-playerTrunkTransform.position.x;
		// Hiding only the "root" child keeps this Update running, so the marker can reappear.
		if(Mathf.Abs(x)<5){
			rootObject.SetActive(false);
			return;
		}
		rootObject.SetActive(true);

		// Maps player y from -10..10 onto anchor height 0..1; for example, y=0 gives 0.5 and y=15
		// clamps to 1.
		float y=Mathf.Clamp((playerTrunkTransform.position.y+10)/20,0,1);

		// Positive x means the player is left of the camera, so the marker sits 60 px in from the
		// left edge with the head image mirrored.
		if(x>0){
			headImageTransform.localScale=new Vector3(-1,1,1);

			rect.anchorMin=new Vector2(0,y);
			rect.anchorMax=new Vector2(0,y);
			rect.anchoredPosition=new Vector2(60,0);
			rect.localScale=Vector3.one;
		}
		else{
			headImageTransform.localScale=Vector3.one;

			rect.anchorMin=new Vector2(1,y);
			rect.anchorMax=new Vector2(1,y);
			rect.anchoredPosition=new Vector2(-60,0);
			rect.transform.localScale=Vector3.one;
		}

		distanceText.text=(int)(Mathf.Abs(x))+"m";
	}

	public void Init(PlayerController target){
		targetPlayer=target;
	}

	static public DistanceInfo create(PlayerController target){
		GameObject prefabTmp=Resources.Load("Prefab/UI/Common/distance_info") as GameObject;
		GameObject inPrefab=MonoBehaviour.Instantiate(prefabTmp) as GameObject;
		DistanceInfo script=inPrefab.GetComponent<DistanceInfo>();
		script.Init(target);
		inPrefab.transform.SetParent(GameObject.FindGameObjectWithTag("UIRoot").transform);
		inPrefab.transform.localPosition=Vector3.zero;
		// The scale starts at zero and stays there until Update first places the marker and sets
		// the scale to one.
		inPrefab.transform.localScale=Vector3.zero;

		return script;
	}
}
