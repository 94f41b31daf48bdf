/*
 * Checks popups, the coin display, and the coin, ad, purchase and distance widgets, each test on a
 * fresh host scene. Widgets come from their factories, or are assembled on an inactive object,
 * wired up, then switched on. EngineLoop.Click stands for a tap, and RunFrame lets Start run and
 * destroyed objects read null. Coins and watched ads live on the current profile, and widgets are
 * expected to redraw from it without waiting for a frame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UiTests {
	/// <summary>
	/// Looked up on every use, since each TestScene.New builds a new UIRoot.
	/// </summary>
	static Transform Root{ get{ return GameObject.Find("UIRoot").transform; } }

	static Profile Prof{ get{ return DataCenter.Instance.CurrentProfile; } }

	/// <summary>
	/// Starts inactive so components can be added and wired before SetActive(true).
	/// </summary>
	static GameObject Off(string name){
		GameObject o=new GameObject(name);
		o.SetActive(false);
		return o;
	}

	/// <summary>
	/// Every popup type opens under UIRoot with zero offsets, right after a mask in its maskColor.
	/// Only Normal and OnlyCoinPopup types carry a coin display.
	/// </summary>
	[Fact]
	public void PopupsOpenOverUIRootAboveTheirMasks(){
		TestScene.New();
		foreach(PopupType t in Enum.GetValues(typeof(PopupType))){
			PopupBase p=PopupFactory.PopupCreatePopup(t);
			EngineLoop.RunFrame();
			RectTransform r=p.GetComponent<RectTransform>();
			Assert.Same(Root,r.parent);
			Assert.Equal(Vector2.zero,r.offsetMin);
			Assert.Equal(Vector2.zero,r.offsetMax);
			Transform m=Root.GetChild(r.GetSiblingIndex()-1);
			Assert.NotNull(m.GetComponent<UIMask>());
			Assert.Equal(p.maskColor,m.GetComponent<Image>().color);
			bool coins=p.type==PoupType.Normal||p.type==PoupType.OnlyCoinPopup;
			Assert.Equal(coins,p.transform.Find("coin_display(Clone)")!=null);
		}
	}

	/// <summary>
	/// A Normal popup's back button destroys the popup and its mask and runs the close callback
	/// once. A popup switched to HideView before its first frame adds no mask, and its back button
	/// only deactivates it.
	/// </summary>
	[Fact]
	public void NormalPopupClosesAndHideViewOnlyHides(){
		TestScene.New();
		PopupBase p=PopupFactory.PopupCreatePopup(PopupType.Setup);
		int n=0;
		p.closeCallbackDelegate=()=>n++;
		EngineLoop.RunFrame();
		UIMask m=Root.GetChild(p.transform.GetSiblingIndex()-1).GetComponent<UIMask>();
		Assert.NotNull(p.transform.Find("coin_display(Clone)"));
		EngineLoop.Click(p.transform.Find("goback_button").GetComponent<Button>());
		EngineLoop.RunFrame();
		Assert.True(p==null&&m==null);
		Assert.Equal(1,n);

		p=PopupFactory.PopupCreatePopup(PopupType.Rate);
		p.type=PoupType.HideView;
		p.closeCallbackDelegate=()=>n++;
		int masks=UnityEngine.Object.FindObjectsOfType<UIMask>().Length;
		EngineLoop.RunFrame();
		Assert.Equal(masks,UnityEngine.Object.FindObjectsOfType<UIMask>().Length);
		EngineLoop.Click(p.transform.Find("goback_button").GetComponent<Button>());
		EngineLoop.RunFrame();
		Assert.True(p!=null);
		Assert.False(p.gameObject.activeSelf);
		Assert.Equal(2,n);
	}

	/// <summary>
	/// The first pass presses next and the second presses quit, each button twice. One call per
	/// popup gives 2 and 2, and every popup is destroyed.
	/// </summary>
	[Fact]
	public void VictoryPopupsShowCoinsAndRunNextOrQuitOnce(){
		TestScene.New();
		int next=0,quit=0;
		foreach(bool q in new[]{false,true}){
			CareerVictoryPopup c=(CareerVictoryPopup)PopupFactory.PopupCreatePopup(PopupType.CareerVictory);
			c.nextRoundDelegate=()=>next++;
			c.quitDelegate=()=>quit++;
			EngineLoop.RunFrame();
			c.Init(25);
			Assert.Equal("25",c.coinCoutText.text);
			Button b=q?c.quitButton:c.nextRoundButton;
			EngineLoop.Click(b);
			EngineLoop.Click(b);
			EngineLoop.RunFrame();
			Assert.True(c==null);

			CurrentRoundVictoryPopup v=(CurrentRoundVictoryPopup)PopupFactory.PopupCreatePopup(PopupType.CurrentRoundVictory);
			v.nextDelegate=()=>next++;
			v.quitDelegate=()=>quit++;
			EngineLoop.RunFrame();
			v.CoinCount=30;
			Assert.Equal("30",v.coinText.text);
			b=q?v.quitButton:v.nextButton;
			EngineLoop.Click(b);
			EngineLoop.Click(b);
			EngineLoop.RunFrame();
			Assert.True(v==null);
		}
		Assert.Equal(2,next);
		Assert.Equal(2,quit);
	}

	/// <summary>
	/// Quitting runs the fail callback. Paying 10 of 15 coins leaves 5 and succeeds, and watching
	/// the ad logs the reward, succeeds and counts one ad.
	/// </summary>
	[Fact]
	public void RoundFailQuitsOrContinuesByCoinsOrAd(){
		TestScene.New();
		int ok=0,fail=0;
		Func<CurrentRoundFailPopup> open=()=>{
			CurrentRoundFailPopup f=(CurrentRoundFailPopup)PopupFactory.PopupCreatePopup(PopupType.CurrentRoundFail);
			f.successDelegate=()=>ok++;
			f.failDelegate=()=>fail++;
			EngineLoop.RunFrame();
			return f;
		};
		CurrentRoundFailPopup p=open();
		EngineLoop.Click(p.quitButton);
		EngineLoop.RunFrame();
		Assert.True(p==null&&fail==1&&ok==0);

		p=open();
		Prof.CoinCount=15;
		p.payCoinButton.CoinCost=10;
		EngineLoop.Click(p.payCoinButton.GetComponent<Button>());
		EngineLoop.RunFrame();
		Assert.True(p==null&&ok==1);
		Assert.Equal(5,Prof.CoinCount);

		p=open();
		Assert.Equal("Watch an ad to continue",p.adsButton.buttonText.text);
		string log=TestScene.Log(()=>EngineLoop.Click(p.adsButton.button));
		EngineLoop.RunFrame();
		Assert.Contains("Reward ad watched",log);
		Assert.True(p==null&&ok==2&&fail==1);
		Assert.Equal(1,Prof.AdsWatched);
	}

	/// <summary>
	/// The text follows the profile with no frame between. A gain of 5 adds one AddCoin effect, and
	/// a loss of 3 redraws without adding another.
	/// </summary>
	[Fact]
	public void CoinDisplayRedrawsAndPlaysAddCoinOnGainOnly(){
		TestScene.New();
		Prof.CoinCount=7;
		CoinDisplay d=CoinDisplay.Create().GetComponent<CoinDisplay>();
		EngineLoop.RunFrame();
		Assert.Same(Root,d.transform.parent);
		Assert.Equal("7",d.coinText.text);
		Prof.CoinCount+=5;
		Assert.Equal("12",d.coinText.text);
		Assert.Equal("AddCoin(Clone)",d.coinImageTransform.GetChild(0).name);
		Prof.CoinCount-=3;
		Assert.Equal("9",d.coinText.text);
		Assert.Equal(1,d.coinImageTransform.childCount);
	}

	/// <summary>
	/// With 3 coins against a cost of 5, nothing is paid, the button is disabled and the buy-coin
	/// popup opens. Once that popup closes, the button works again and pays 5 of 8.
	/// </summary>
	[Fact]
	public void CoinButtonPaysOrOpensBuyCoinAndComesBackOnItsClose(){
		TestScene.New();
		GameObject o=Off("pay");
		Button b=o.AddComponent<Button>();
		ButtonCoin c=o.AddComponent<ButtonCoin>();
		c.coinText=o.AddComponent<Text>();
		o.SetActive(true);
		int n=0;
		c.successDelegate=()=>n++;
		c.CoinCost=5;
		Assert.Equal("5",c.coinText.text);
		EngineLoop.RunFrame();
		Prof.CoinCount=3;
		EngineLoop.Click(b);
		Assert.Equal(3,Prof.CoinCount);
		Assert.Equal(0,n);
		Assert.False(b.enabled);
		GameObject buy=GameObject.Find("buycoin_popup(Clone)");
		EngineLoop.RunFrame();
		EngineLoop.Click(buy.transform.Find("goback_button").GetComponent<Button>());
		EngineLoop.RunFrame();
		Assert.True(buy==null);
		Prof.CoinCount=8;
		EngineLoop.Click(b);
		Assert.Equal(3,Prof.CoinCount);
		Assert.Equal(1,n);
	}

	/// <summary>
	/// AdsWatched is already 1 from the first button, so progress starts at 1/4 and 0.25. The click
	/// watches the fourth ad, fills to 4/4 and runs success, bringing n to 2.
	/// </summary>
	[Fact]
	public void AdsButtonsCountAdsAndShowProgress(){
		TestScene.New();
		GameObject o=Off("ads");
		ButtonWatchAds w=o.AddComponent<ButtonWatchAds>();
		w.button=o.AddComponent<Button>();
		w.buttonText=o.AddComponent<Text>();
		o.SetActive(true);
		int n=0;
		w.Init("Free",()=>n++);
		EngineLoop.RunFrame();
		Assert.Equal("Free",w.buttonText.text);
		EngineLoop.Click(w.button);
		Assert.Equal(1,n);
		Assert.Equal(1,Prof.AdsWatched);

		o=Off("progress");
		Button b=o.AddComponent<Button>();
		ButtonAdsProgress a=o.AddComponent<ButtonAdsProgress>();
		a.progressBar=o.AddComponent<Image>();
		a.progressText=o.AddComponent<Text>();
		a.adsNeedCount=4;
		a.successDelegate=()=>n++;
		o.SetActive(true);
		EngineLoop.RunFrame();
		Assert.Equal("1/4",a.progressText.text);
		Assert.Equal(0.25f,a.progressBar.fillAmount);
		Prof.AdsWatched=3;
		Assert.Equal("3/4",a.progressText.text);
		Assert.Equal(0.75f,a.progressBar.fillAmount);
		EngineLoop.Click(b);
		Assert.Equal("4/4",a.progressText.text);
		Assert.Equal(2,n);
	}

	/// <summary>
	/// Pressing buy logs that nothing was paid, and the coin count stays at 50.
	/// </summary>
	[Fact]
	public void IabButtonShowsPriceAndPurchaseStaysUnpaid(){
		TestScene.New();
		GameObject o=Off("iab");
		Button b=o.AddComponent<Button>();
		ButtonIab i=o.AddComponent<ButtonIab>();
		i.priceText=o.AddComponent<Text>();
		o.SetActive(true);
		EngineLoop.RunFrame();
		i.Init(new PurchaseObject{iabProduct=IabProduct.coinpack0});
		Assert.Equal("Price:$0.99",i.priceText.text);
		Prof.CoinCount=50;
		string log=TestScene.Log(()=>EngineLoop.Click(b));
		Assert.Contains("Purchase of coinpack0 not paid: nothing granted",log);
		Assert.Equal(50,Prof.CoinCount);
	}

	/// <summary>
	/// The marker stays hidden while the opponent is near. At (12.4, 2) it sits on the right edge,
	/// unflipped, showing 12m. At (-7.9, -30) it moves to the bottom-left with the profile mirrored
	/// and shows 7m, so the label drops the fraction rather than rounding to 8.
	/// </summary>
	[Fact]
	public void DistanceMarkerHidesNearAndSitsOnTheNearEdge(){
		TestScene.New();
		PlayerController f=TestScene.Fighter(PlayerType.Opponent);
		DistanceInfo d=DistanceInfo.create(f);
		RectTransform r=d.GetComponent<RectTransform>();
		Transform root=d.transform.Find("root");
		EngineLoop.RunFrame();
		Assert.Same(Root,d.transform.parent);
		Assert.False(root.gameObject.activeSelf);

		f.transform.position=new Vector3(12.4f,2,0);
		EngineLoop.RunFrame();
		Assert.True(root.gameObject.activeSelf);
		Assert.Equal(new Vector2(1,0.6f),r.anchorMin);
		Assert.Equal(Vector3.one,r.localScale);
		Assert.Equal(1,root.Find("profile").localScale.x);
		Assert.Equal("12m",d.distanceText.text);

		f.transform.position=new Vector3(-7.9f,-30,0);
		EngineLoop.RunFrame();
		Assert.Equal(new Vector2(0,0),r.anchorMin);
		Assert.Equal(-1,root.Find("profile").localScale.x);
		Assert.Equal("7m",d.distanceText.text);
	}
}
