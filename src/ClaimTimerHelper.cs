/*
 * Tracks reward cooldowns whose last claim time is saved in PlayerPrefs, keyed by slotName, as
 * local-clock seconds counted from TimeZeroPoint. ClaimTimerHelper initialises every timer on
 * Start and returns one by enum value. Callers use Refresh to update IsReady and ContinuePeriods,
 * and Claim to stamp the current time and raise the count.
 */
using UnityEngine;

[System.Serializable]
public class ClaimTimer{
	private static int SecondsOfDay = 24 * 60 * 60;
	private static System.DateTime TimeZeroPoint = new System.DateTime(1970,1,1,0,0,0);

    public ClaimTimerType timerType;
	public string slotName;
	public int period;
	public bool startAvailable;

    private string keyTimeStamp;
	private string keyContinuePeriods;
	private bool isReady;
    private int continuePeriods;

	public bool IsReady{
		get { return isReady; }
	}

	public int ContinuePeriods{
		get { return continuePeriods; }
	}

	public void Init()
	{
		keyTimeStamp = slotName + "_time_stamp";
		keyContinuePeriods = slotName + "_continue_periods";
        // With startAvailable, the first stamp is set a full period back, so the timer is ready at
        // once; otherwise a full period must pass. An existing stamp is never overwritten here.
        int currentTimeStamp = System.Convert.ToInt32((System.DateTime.Now - TimeZeroPoint).TotalSeconds);
		if(!PlayerPrefs.HasKey(keyTimeStamp))
		{
            if (startAvailable)
            {
                PlayerPrefs.SetInt(keyTimeStamp, currentTimeStamp - period);
            }
            else
            {
				PlayerPrefs.SetInt(keyTimeStamp, currentTimeStamp);
			}
		}
		if(PlayerPrefs.HasKey(keyContinuePeriods))
		{
			continuePeriods = PlayerPrefs.GetInt(keyContinuePeriods);
		}
		else
		{
			// -1 means no claim has been saved yet, so the first Claim stores 0.
			continuePeriods = -1;
		}
	}

	public void Refresh()
	{
		int currentTimeStamp = System.Convert.ToInt32((System.DateTime.Now - TimeZeroPoint).TotalSeconds);
        int lastTimeStamp = PlayerPrefs.GetInt(keyTimeStamp);
		int delt = currentTimeStamp - lastTimeStamp;
		if(delt >= period)
		{
			isReady = true;
		}
		else
		{
			isReady = false;
		}
		if(PlayerPrefs.HasKey(keyContinuePeriods))
		{
			continuePeriods = PlayerPrefs.GetInt(keyContinuePeriods);
		}
		else
		{
			continuePeriods = -1;
		}
	}

	/// <summary>
	/// Adds one to the count last read by Init or Refresh.
	/// </summary>
	public void Claim()
	{
        PlayerPrefs.SetInt(keyTimeStamp, System.Convert.ToInt32((System.DateTime.Now - TimeZeroPoint).TotalSeconds));
		PlayerPrefs.SetInt(keyContinuePeriods, continuePeriods + 1);
	}

	/// <summary>
	/// Returns the seconds left, never negative: with period 3600 and a stamp 1000 s old, it
	/// returns 2600.
	/// </summary>
	public int GetTimeToClaim()
	{
        int currentTimeStamp = System.Convert.ToInt32((System.DateTime.Now - TimeZeroPoint).TotalSeconds);
		int stamp = PlayerPrefs.GetInt(keyTimeStamp);
		int delt = period - (currentTimeStamp - stamp);
		if(delt > 0)
		{
			return delt;
		}
		else
		{
			return 0;
		}
	}
}

public class ClaimTimerHelper : MonoBehaviour {

	public static ClaimTimerHelper Instance;

	public ClaimTimer[] claimTimerArray;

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
		for(int i=0;i<claimTimerArray.Length;i++)
		{
			claimTimerArray[i].Init();
		}
	}

	public ClaimTimer GetClaimTimer(ClaimTimerType type)
	{
		// The enum's integer value is used as the index, so claimTimerArray must be ordered to
		// match ClaimTimerType.
		return claimTimerArray[(int)type];
	}
}
