/*
 * Drives the main orthographic camera in the mode chosen by SetCameraMode: following a target,
 * following a target while keeping an opponent in range, framing a player and an assistant, or a
 * fixed shot. Each config class holds one mode's limits and lerp speeds. Every frame, Update eases
 * position and orthographic size toward the mode's goal and passes the resulting zoom share to
 * BackGroundManager for parallax. SetCameraMode must supply the transforms the chosen mode reads
 * before the next Update.
 */
using UnityEngine;

/// <summary>
/// MoveToPlayer clamps y to yMin..yMax but not x. Its orthogMin..orthogMax range defines the
/// parallax share.
/// </summary>
[System.Serializable]
public class CameraMoveToPlayerConfig{
	public float speedLerp = 0.2f;
	public float orthogMin = 5;
	public float orthogMax = 20;
	public float yMin = 2;
	public float yMax = 10;
	public float xMin = -130f;
	public float xMax = 130f;
}

/// <summary>
/// Used by MoveWithWeapen, which also clamps x to xMin..xMax.
/// </summary>
[System.Serializable]
public class CameraMoveWithWeapenConfig{
	public float speedLerp = 0.2f;
	public float orthogMin = 5;
	public float orthogMax = 20;
	public float yMin = 2;
	public float yMax = 10;
	public float xMin = -130f;
	public float xMax = 130f;
}

[System.Serializable]
public class PlayerAndAssistantConfig{
	[Range(0f, 1f)]
	public float speedLerp = 0.2f;
	[Range(0f,1f)]
	public float speedLerpZoom = 0.02f;
	public float zoomMax = 3f;
	[Range(0f,1f)]
	public float timeScaleZoom = 0.3f;
	public float playerBlank = 4f;
	public float orthogMin = 5;
	public float orthogMax = 20;
	public float positionYMin = 2;
	public float PositionYMax = 10;
}

/// <summary>
/// FixedPosition sets the camera to x and y here, with distance as the world width to fit on
/// screen.
/// </summary>
[System.Serializable]
public class FixedConfig{
	public float positionX = 0;
	public float distance = 50;
	public float positionY = 7;
}

public class CameraMove : MonoBehaviour {

	public static CameraMove Instance;

	public CameraMoveToPlayerConfig moveToPlayerConfig;
	public CameraMoveWithWeapenConfig moveWithWeaponConfig;
	public PlayerAndAssistantConfig playerAndAssistantConfig;
	public FixedConfig fixedConfig;


	private Transform targetTransform;
	private Transform assistantTransform;
	private Transform opponentTransform;
	/// <summary>
	/// A one-shot callback: it fires once the camera's x comes within 0.3 of the target in
	/// MoveToPlayer, and is then cleared.
	/// </summary>
	private System.Action moveToPlayerDelegate;
	private Camera mainCamera;
	/// <summary>
	/// The camera's starting z, reused for every target position so depth never changes.
	/// </summary>
	private float cameraPositionZ;
	/// <summary>
	/// The orthographic size the camera eases toward, set by SetCameraMode, SetOrthSize or the
	/// current mode's Update.
	/// </summary>
	private float orthSize;
	private CameraModel cameraMode;
	private Vector3 zoomTarget;
	private bool zoom;
	/// <summary>
	/// Half the screen's height/width ratio. Multiplying a world width by it gives the orthographic
	/// size that fits that width: 1920x1080 gives 0.28125, so width 50 needs size 14.06.
	/// </summary>
	private float orthFractor;


	private void Awake()
	{
		Instance = this;
	}

	private void OnDestroy()
	{
		Instance = null;
	}

	// Use this for initialization
	void Start () {
		mainCamera = this.GetComponent<Camera>();
		mainCamera.orthographicSize = 10f;
		cameraPositionZ = this.transform.localPosition.z;
		this.transform.localPosition = new Vector3(0,2,cameraPositionZ);

		orthFractor = (float)Screen.height/Screen.width * 0.5f;
	}
	
	// Update is called once per frame
	void Update () {
		float x;
		float y;
		float distance;
		float d;
		switch(cameraMode)
		{
		case CameraModel.MoveToPlayer:
			x = targetTransform.position.x;
			y = Mathf.Clamp(targetTransform.position.y, moveToPlayerConfig.yMin, moveToPlayerConfig.yMax);
			// Moves a fixed fraction of the remaining gap each frame, so the camera slows near the
			// target and its speed depends on frame rate.
			this.transform.position = Vector3.Lerp(this.transform.localPosition, new Vector3(x,y,cameraPositionZ), moveToPlayerConfig.speedLerp);
			mainCamera.orthographicSize = Mathf.Lerp(mainCamera.orthographicSize, orthSize, moveToPlayerConfig.speedLerp);
			// With orthogMin 5 and orthogMax 20, size 12.5 gives d = 0.5. Sizes outside that range
			// give d below 0 or above 1.
			d = (mainCamera.orthographicSize - moveToPlayerConfig.orthogMin)/(moveToPlayerConfig.orthogMax - moveToPlayerConfig.orthogMin);//计算缩放系数 用于视差

			BackGroundManager.Instance.LayerScaleAndMove(d, this.transform.position.x);
			if(moveToPlayerDelegate != null)
			{
				if(Mathf.Abs(this.transform.position.x - x) < 0.3f)
				{
					moveToPlayerDelegate();
					moveToPlayerDelegate = null;
				}
			}
			break;
		case CameraModel.MoveWithWeapen:
			x = Mathf.Clamp(targetTransform.position.x, moveWithWeaponConfig.xMin, moveWithWeaponConfig.xMax);
			y = Mathf.Clamp(targetTransform.position.y, moveWithWeaponConfig.yMin, moveWithWeaponConfig.yMax);
			this.transform.position = Vector3.Lerp(this.transform.localPosition, new Vector3(x,y,cameraPositionZ), moveWithWeaponConfig.speedLerp);
			distance = Vector3.Distance(targetTransform.position, opponentTransform.position);
			// Zoom only follows the distance while the two are within 20 units. Farther apart,
			// orthSize keeps its last value, which starts at orthogMax.
			if(distance < 20)
			{
				orthSize = Mathf.Clamp(distance, moveWithWeaponConfig.orthogMin, moveWithWeaponConfig.orthogMax);
			}
			mainCamera.orthographicSize = Mathf.Lerp(mainCamera.orthographicSize, orthSize, moveWithWeaponConfig.speedLerp);
			d = (mainCamera.orthographicSize - moveWithWeaponConfig.orthogMin)/(moveWithWeaponConfig.orthogMax - moveWithWeaponConfig.orthogMin);//计算缩放系数 用于视差
			
			BackGroundManager.Instance.LayerScaleAndMove(d, this.transform.position.x);		
			break;
		case CameraModel.PlayerAndAssistant:
			float playerX = targetTransform.position.x;
			float assistantX = assistantTransform.position.x;
			// The span is the gap plus a playerBlank margin on each side. With x 0 and 10 and
			// playerBlank 4, that is 18, so orthSize = 18*orthFractor.
			distance = Mathf.Abs(playerX - assistantX)+playerAndAssistantConfig.playerBlank * 2;
			orthSize = distance * orthFractor;
			// Centres on the pair: the leftmost x, minus the margin, plus half the span, e.g. 0 -
			// 4 + 9 = 5.
			float targetX = playerX < assistantX?playerX-playerAndAssistantConfig.playerBlank + distance * 0.5f: assistantX-playerAndAssistantConfig.playerBlank + distance * 0.5f;
			// Raises the camera as it zooms out, by the zoom's share of the orthogMin..orthogMax
			// range.
			float targetY = playerAndAssistantConfig.positionYMin + (orthSize-playerAndAssistantConfig.orthogMin)/(playerAndAssistantConfig.orthogMax - playerAndAssistantConfig.orthogMin) * (playerAndAssistantConfig.PositionYMax - playerAndAssistantConfig.positionYMin);
			mainCamera.orthographicSize = Mathf.Lerp(mainCamera.orthographicSize, orthSize, playerAndAssistantConfig.speedLerp);
			this.transform.position = Vector3.Lerp(this.transform.position, new Vector3(targetX, targetY, cameraPositionZ), playerAndAssistantConfig.speedLerp);
			d = (mainCamera.orthographicSize - playerAndAssistantConfig.orthogMin)/(playerAndAssistantConfig.orthogMax - playerAndAssistantConfig.orthogMin);//计算缩放系数 用于视差
			BackGroundManager.Instance.LayerScaleAndMove(d, this.transform.position.x);

			break;
		default:
			break;
		}

	}

	/// <summary>
	/// Clears the flag two seconds later through EndZoom, which also sets Time.timeScale back to 1.
	/// </summary>
	public void StartZoom(Vector3 target)
	{
		zoom = true;
		zoomTarget = target;
		this.Invoke("EndZoom", 2);
	}

	public void EndZoom()
	{
		zoom = false;
		Time.timeScale = 1;
	}

	public void CameraShake()
	{
	}

	/// <summary>
	/// A callback is stored only when non-null, so a pending one survives a call without it.
	/// MoveToPlayer starts at orthogMin and MoveWithWeapen at orthogMax; in MoveWithWeapen,
	/// assistant serves as the opponent. FixedPosition snaps size and position at once, and since
	/// Update has no case for it, the camera then holds still.
	/// </summary>
	public void SetCameraMode(CameraModel mode, Transform target = null, Transform assistant = null, System.Action callback = null)
	{
		cameraMode = mode;
		switch(mode)
		{
		case CameraModel.MoveToPlayer:
			if(callback != null)
			{
				moveToPlayerDelegate = callback;
			}
			orthSize = moveToPlayerConfig.orthogMin;
			targetTransform = target;
			break;
		case CameraModel.MoveWithWeapen:
			if(callback != null)
			{
				moveToPlayerDelegate = callback;
			}
			orthSize = moveWithWeaponConfig.orthogMax;
			targetTransform = target;
			opponentTransform = assistant;
			break;
		case CameraModel.PlayerAndAssistant:
			targetTransform = target;
			assistantTransform = assistant;
			break;
		case CameraModel.FixedPosition:
			mainCamera.orthographicSize = fixedConfig.distance * orthFractor;
			this.transform.position = new Vector3(fixedConfig.positionX, fixedConfig.positionY, cameraPositionZ);
			break;
		}
	}

	/// <summary>
	/// Acts only in MoveToPlayer, where size is a share of orthogMax. For example, 0.5 with
	/// orthogMax 20 gives 10, and shares below orthogMin/orthogMax (0.25 here) are raised to
	/// orthogMin.
	/// </summary>
	public void SetOrthSize(float size)
	{
		if(cameraMode == CameraModel.MoveToPlayer)
		{
			orthSize = Mathf.Clamp(size*moveToPlayerConfig.orthogMax, moveToPlayerConfig.orthogMin, moveToPlayerConfig.orthogMax);
		}
	}
}
