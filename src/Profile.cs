using UnityEngine;

/// <summary>
/// The player's coins and watched ads, kept in PlayerPrefs and read back when it is made.
/// </summary>
public class Profile {
	private int coinCount;
	private int adsWatched;
	public event System.Action<int> coinRefreshEvent;
	public System.Action adsCountRefreshDelegate;

	public Profile(){
		coinCount=PlayerPrefs.GetInt("coin_count");
		adsWatched=PlayerPrefs.GetInt("ads_watched");
	}

	/// <summary>
	/// Setting raises coinRefreshEvent with the change, new less old, so a gain is positive.
	/// </summary>
	public int CoinCount{
		get{
			return coinCount;
		}
		set{
			int gap=value-coinCount;
			coinCount=value;
			PlayerPrefs.SetInt("coin_count",coinCount);
			if(coinRefreshEvent!=null){
				coinRefreshEvent(gap);
			}
		}
	}

	public int AdsWatched{
		get{
			return adsWatched;
		}
		set{
			adsWatched=value;
			PlayerPrefs.SetInt("ads_watched",adsWatched);
			if(adsCountRefreshDelegate!=null){
				adsCountRefreshDelegate();
			}
		}
	}
}
