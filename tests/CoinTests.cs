/*
 * Exercises GoldCreater's coin patterns and how coins are collected. Coins are laid as children of
 * goldCreater, collected by the car during play, and handed back to goldStorageOject for reuse.
 * coins lists the live children, so its length is what is still on the road. UIPlaying.countCoins
 * and the GetGold sounds count pickups.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CoinTests : GameTest {
	Transform[] coins() {
		Transform t = scene.goldCreater.transform;
		return Enumerable.Range(0, t.GetChildCount()).Select(t.GetChild).ToArray();
	}

	[Fact]
	public void CarCollectsCoinsOfItsLaneAndPassedCoinsAreReused() {
		start();
		play();
		GameObject other = scene.make("Truck", scene.root);
		// A second collider stands in the left lane at x = -4.2; the player's car still collects
		// only the 15 coins of one lane.
		other.AddComponent<BoxCollider>().transform.position = new Vector3(-4.2f, 0, 0);
		scene.goldCreater.createGold(GoldCreater.Type_ThreeLine, new Vector3(0, 0, 60));
		Host.Run(8, frame);
		Assert.Equal(15, UIPlaying.countCoins);
		Assert.Equal(15, Host.sounds.Count(s => s == "GetGold"));
		// None of the 45 three-line coins is left on the road: 15 were collected and the other 30
		// were passed.
		Assert.Empty(coins());
		scene.goldCreater.createGold(GoldCreater.Type_OneLine, new Vector3(0, 0, 60));
		Assert.Equal(20, coins().Length);
		// The 20 new coins are drawn from the 45 stored, leaving 25, so both collected and passed
		// coins were returned for reuse.
		Assert.Equal(25, scene.goldCreater.goldStorageOject.transform.GetChildCount());
		// The car crashes: it stands still, and no coin reaches it.
		scene.gameCtrl.changeState(GameState.State.Crash);
		Host.Run(8, frame);
		Assert.Equal(20, coins().Length);
		Assert.Equal(15, UIPlaying.countCoins);
	}

	[Theory]
	[InlineData(GoldCreater.Type_OneLine, 20, 57, 1)]
	[InlineData(GoldCreater.Type_ThreeLine, 45, 42, 3)]
	[InlineData(GoldCreater.Type_S_Shape, 26, 75, 0)]
	[InlineData(GoldCreater.Type_Opposite_S_Shape, 26, 75, 0)]
	[InlineData(GoldCreater.Type_Fish, 32, 45, 0)]
	[InlineData(GoldCreater.Type_Ellipse, 32, 45, 0)]
	public void PatternsLayTheirCoinsFromTheStart(int type, int count, float span, int lanes) {
		// OneLine lays 20 coins over 57 units of z in one lane. ThreeLine lays 45 coins over 42
		// units in three lanes, 15 in each. The curved shapes pass lanes 0 and are instead checked
		// for an x spread of about -5.5 to 5.5. Every coin sits at y 0.8, with the first one at
		// the given z.
		start();
		scene.goldCreater.createGold(type, new Vector3(0, 0, 100));
		Transform[] all = coins();
		Assert.Equal(count, all.Length);
		Assert.Equal(100, all.Min(c => c.position.z), 3);
		Assert.Equal(100 + span, all.Max(c => c.position.z), 3);
		Assert.All(all, c => Assert.Equal(0.8f, c.position.y));
		float[] xs = all.Select(c => c.position.x).Distinct().ToArray();
		if (lanes > 0) {
			Assert.Equal(lanes, xs.Length);
			Assert.All(xs, x => Assert.Contains(x, new[] { -4.2f, 0, 4.2f }));
			Assert.All(xs, x => Assert.Equal(count / lanes, all.Count(c => c.position.x == x)));
		} else {
			Assert.InRange(xs.Min(), -5.5f, -5);
			Assert.InRange(xs.Max(), 5, 5.5f);
		}
		// Clearing all coins also resets countCoins to 0.
		scene.goldCreater.destroyAllGolds();
		Assert.Empty(coins());
		Assert.Equal(0, UIPlaying.countCoins);
	}

	[Fact]
	public void MagnetPullsInOnlyCoinsWithin30() {
		start();
		play();
		scene.carCtrl.acceleration = 0;
		scene.gameCtrl.gameProp.buyProp(GameProp.Type.Magnet, 1);
		scene.gameCtrl.gameProp.useProp(GameProp.Type.Magnet);
		// The three-line rows are 3 apart (42 over 14 gaps), so only the first row at z 28 is
		// within 30. The magnet pulls in its three coins, while the 14 left-lane coins from z 31
		// on stay.
		scene.goldCreater.createGold(GoldCreater.Type_ThreeLine, new Vector3(0, 0, 28));
		Host.Run(2, frame);
		Assert.Equal(3, Host.sounds.Count(s => s == "GetGold"));
		Assert.True(GameData.achivements[(int)ACHIVMENT_TYPE.MagnetWorks]);
		Assert.Equal(42, coins().Length);
		Assert.Equal(14, coins().Count(c => c.position.x == -4.2f && c.position.z >= 31));
	}
}
