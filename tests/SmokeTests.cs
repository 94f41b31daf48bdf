using UnityEngine;
using Xunit;

public class SmokeTests {
	[Fact]
	public void HeadShotFromTheHostSceneCostsBloodAndPaysCoins(){
		TestScene.New();
		PlayerController opponent=TestScene.Fighter(PlayerType.Opponent);
		ProjectileNormal shot=TestScene.Shot();
		shot.Active(PlayerType.Player);
		TestScene.Collide(shot.gameObject,opponent.head.gameObject);
		Assert.Equal(55f,opponent.BloodCount);
		Assert.Equal(10,DataCenter.Instance.CurrentProfile.CoinCount);
	}
}
