/*
 * Tests the traffic layout: AiMap picks free (column, lane) spots for a wave of cars and judges
 * layouts and lane changes, and AiStorage pools Ai cars by style. limitLane, isTwoLanes and the
 * column spacing from refreshMap are static, so each test sets what it relies on before calling
 * AiMap. Random.InitState fixes the random picks.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AiTests : GameTest {
	/// <summary>
	/// The column goes in first and the lane in second, which the checks on spots.first and
	/// spots.second rely on.
	/// </summary>
	static Pair P(int column, int lane) {
		return new Pair(column, lane);
	}

	/// <summary>
	/// Reads its arguments two at a time as column and lane, so L(0, 1, 2, 0) gives (0,1) and
	/// (2,0); an odd trailing number is dropped.
	/// </summary>
	static Pair[] L(params int[] spots) {
		return Enumerable.Range(0, spots.Length / 2).Select(i => P(spots[2 * i], spots[2 * i + 1])).ToArray();
	}

	[Fact]
	public void WaveTakesPooledCarsToDistinctSpots() {
		AiStorage pool = new GameObject("Pool").AddComponent<AiStorage>();
		for (int i = 0; i < 4; i++) {
			pool.putBackAi(new GameObject("Ai").AddComponent<Ai>());
		}
		AiMap.refreshMap(50);
		AiMap map = new AiMap();
		Random.InitState(3);
		int count = 4;
		// count goes in as the number asked for and comes back as the number of spots actually
		// given.
		Pair[] spots = AiMap.getRandomIndexs(ref count);
		Assert.Equal(4, count);
		Assert.True(map.isIndexsCanWork(spots));
		// Each spot takes a pooled car of style 0 and moves it there. The four positions must all
		// differ in x and z, and afterwards the pool is empty.
		Vector3[] at = spots.Select(s => pool.getAi(0).transform.position = map.getPosByIndex(s)).ToArray();
		Assert.Equal(4, at.Select(v => (v.x, v.z)).Distinct().Count());
		Assert.Null(pool.getAi(0));
	}

	[Theory]
	[InlineData(-1, 12, 5, 10)]
	[InlineData(0, 8, 5, 5)]
	[InlineData(1, 12, 10, 10)]
	public void WaveIsCutWhenColumnsRunOut(int closed, int asked, int min, int max) {
		// Each case fixes the range the returned count must fall in. With no lane closed, 12 asked
		// gives 5 to 10. With lane 0 closed and isTwoLanes set, 8 gives exactly 5. With lane 1
		// closed, 12 gives exactly 10.
		AiMap.limitLane = closed;
		AiMap.isTwoLanes = closed == 0 || closed == 2;
		// Twenty seeds repeat the checks, so the rules must hold across many random picks and not
		// just one.
		for (int seed = 0; seed < 20; seed++) {
			Random.InitState(seed);
			int count = asked;
			Pair[] spots = AiMap.getRandomIndexs(ref count);
			Assert.InRange(count, min, max);
			Assert.Equal(count, spots.Length);
			Assert.Equal(count, spots.Distinct().Count());
			// No spot may be in the closed lane or outside lanes 0 to 2, and no column may hold
			// more than two cars.
			Assert.DoesNotContain(spots, s => s.second == closed || s.second < 0 || s.second > 2);
			Assert.All(spots, s => Assert.InRange(spots.Count(t => t.first == s.first), 1, 2));
			Assert.True(new AiMap().isIndexsCanWork(spots));
		}
	}

	[Theory]
	[InlineData(1, false, 0, 1, 1, 1, 2, 0)]
	[InlineData(-1, false, 0, 0, 0, 1, 0, 2)]
	[InlineData(-1, true, 0, 0, 0, 2)]
	public void LayoutIsRefused(int closed, bool twoLanes, params int[] spots) {
		// Refused layouts: a car in the closed lane 1; three cars in column 0 with no lane closed;
		// and, with isTwoLanes set, even two cars in one column.
		AiMap.limitLane = closed;
		AiMap.isTwoLanes = twoLanes;
		Assert.False(new AiMap().isIndexsCanWork(L(spots)));
	}

	[Fact]
	public void SteeringIsRefusedAtEdgesIntoTakenSpotsOrTheClosedLane() {
		AiMap map = new AiMap();
		// A layout that passes is kept as the map's taken spots, which the steering checks below
		// read.
		Assert.True(map.isIndexsCanWork(L(0, 1, 2, 0, 2, 1)));
		AiMap.limitLane = 2;
		// Lane 0 cannot steer left and lane 2 cannot steer right. (2,0) cannot steer right because
		// (2,1) is taken, and (0,1) cannot steer right because lane 2 is closed.
		Assert.False(map.isCanSteering(P(2, 0), Ai.SteeringType.Left));
		Assert.False(map.isCanSteering(P(4, 2), Ai.SteeringType.Right));
		Assert.False(map.isCanSteering(P(2, 0), Ai.SteeringType.Right));
		Assert.False(map.isCanSteering(P(0, 1), Ai.SteeringType.Right));
		// A granted steer moves the car in the map from (0,1) to (0,0). The same steer is then
		// refused, and (0,0) may now steer right into the freed (0,1).
		Assert.True(map.isCanSteering(P(0, 1), Ai.SteeringType.Left));
		Assert.False(map.isCanSteering(P(0, 1), Ai.SteeringType.Left));
		Assert.True(map.isCanSteering(P(0, 0), Ai.SteeringType.Right));
	}

	[Fact]
	public void RefreshMapSpacesColumnsOverThePart() {
		// With a part length of 100, column 4 sits at z = -40, and lane 2 sits at x = 4.2, the
		// same lane centre that Lane.convertToXpos gives.
		AiMap.refreshMap(100);
		Vector3 at = new AiMap().getPosByIndex(P(4, 2));
		Assert.Equal(4.2f, at.x, 3);
		Assert.Equal(-40, at.z, 3);
	}

	[Fact]
	public void PoolHandsBackOldestCarOfAStyle() {
		AiStorage pool = new GameObject("Pool").AddComponent<AiStorage>();
		Ai[] cars = new Ai[3];
		for (int i = 0; i < 3; i++) {
			cars[i] = new GameObject("Ai").AddComponent<Ai>();
			cars[i].aiStyle = i == 1 ? 5 : 3;
			pool.putBackAi(cars[i]);
		}
		// A null put-back is ignored. Styles 0, 6 and -1 have no pooled car, so they give null.
		pool.putBackAi(null);
		Assert.Null(pool.getAi(0));
		Assert.Null(pool.getAi(6));
		Assert.Null(pool.getAi(-1));
		// Cars of one style come back in the order they were put in, cars[0] before cars[2], and
		// the third request for style 3 finds none left.
		Assert.Same(cars[0], pool.getAi(3));
		Assert.Same(cars[2], pool.getAi(3));
		Assert.Null(pool.getAi(3));
		Assert.Same(cars[1], pool.getAi(5));
	}
}
