/*
 * Checks the game rules in a two-player match started by Match(false). It covers the players' and
 * ball's halves, the side switching as the ball crosses the air area, the ball's speed cap, the
 * serve side, and how ranking rows are parsed and sorted. Ball state is set up with send, move and
 * speed commands, and then a frame is run so the rule applies.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests : Scene
{
	[Fact]
	public void PlayersAndTheBallKeepToTheirHalvesAndTheAirAreaSwitchesSides()
	{
		Match(false);
		// Each player is moved past the middle and ends at x = ±0.5 after one frame.
		Run("move PlayerLeft 1 0.5", "move PlayerRight -1 0.5", "frames 1");
		Assert.Equal(-0.5f, Left.transform.position.x);
		Assert.Equal(0.5f, Right.transform.position.x);
		// Entering the air area sets the side to 0, so at x = -1 the ball is not pulled back.
		Run("send Ball OnTriggerEnter AirArea");
		Assert.Equal(0, Ball.currentPlayerSide);
		Run("move Ball -1 3", "frames 1");
		Assert.Equal(-1, Ball.transform.position.x);
		Run("move Ball 0 3", "send Ball OnTriggerExit AirArea");
		Assert.Equal(0, Ball.currentPlayerSide);
		// Leaving the area at x = 1 gives side 1, and the next frame clamps x = -1 to 0.25.
		Run("move Ball 1 3", "send Ball OnTriggerExit AirArea", "move Ball -1 3", "frames 1");
		Assert.Equal(1, Ball.currentPlayerSide);
		Assert.Equal(0.25f, Ball.transform.position.x);
		Run("move Ball -1 3", "send Ball OnTriggerExit AirArea", "move Ball 1 3", "frames 1");
		Assert.Equal(-1, Ball.currentPlayerSide);
		Assert.Equal(-0.25f, Ball.transform.position.x);
	}

	[Fact]
	public void BallSpeedIsCappedAndFasterInFire()
	{
		Match(false);
		// A velocity of (30, 40) has magnitude 50 and is scaled to 5.75. Its direction is kept, so
		// x / 5.75 stays 30 / 50 = 0.6.
		Run("send Ball OnCollisionEnter LeftGrid", "speed Ball 30 40", "frames 1");
		Assert.Equal(5.75f, Ball.rigidbody.velocity.magnitude, 3);
		Assert.Equal(0.6f, Ball.rigidbody.velocity.x / 5.75f, 3);
		// After down is pressed and PlayerRight is touched, the same velocity is capped at 8
		// instead.
		Run("press down", "frames 1", "move Ball 1.5 1.5");
		Touch("PlayerRight");
		Run("speed Ball 30 40", "frames 1");
		Assert.Equal(8f, Ball.rigidbody.velocity.magnitude, 3);
	}

	[Fact]
	public void TheServeIsACoinFlipAndAResetServesFromTheLastStart()
	{
		Match(false);
		HashSet<int> sides = new HashSet<int>();
		// Forty resets must produce both sides; with a fair flip, missing one side has a chance of
		// 2 × 0.5^40.
		for (int i = 0; i < 40; i++)
		{
			Ball.ResetAll();
			sides.Add(Ball.currentPlayerSide);
			Assert.Equal(Ball.currentPlayerSide < 0 ? Ball.startLeft.position : Ball.startRight.position, Ball.transform.position);
		}
		Assert.Equal(new HashSet<int> { -1, 1 }, sides);
		Score("FloorRight");
		Run("send Ball OnTriggerEnter AirArea", "move Ball 1 3", "send Ball OnTriggerExit AirArea");
		Ball.ResetPosition();
		Assert.Equal(-1, Ball.currentPlayerSide);
		Assert.Equal(Ball.startLeft.position, Ball.transform.position);
		Ball.startRight.position = new Vector3(0, 2.5f, 0);
		Ball.ResetFirst();
		Run("send Ball OnTriggerEnter AirArea");
		Ball.ResetPosition();
		Assert.Equal(1, Ball.currentPlayerSide);
	}

	[Fact]
	public void RankingRowsAreReadAndOrderedByMargin()
	{
		// The ranking array is static, so it is cleared before and after the test.
		Rank.rankArray = null;
		// Rows split on '|', the blank row is skipped, and ToString reads Rank(name,AxB).
		Assert.Equal(new[] { "Rank(a,15x3)", "Rank(b,7x9)" }, Rank.GetRanking("a|15|3\n\nb|7|9\n").Cast<Rank>().Select(r => r.ToString()));
		Assert.Equal(20, Rank.GetRanking(string.Concat(Enumerable.Repeat("c|1|0\n", 25))).length);
		Assert.Throws<System.IndexOutOfRangeException>(() => Rank.GetRanking("a|15\n"));
		// By margin, top is 15, mid is 12 and low is -2.
		List<Rank> ranks = new List<Rank> { new Rank("low", 10, 12), new Rank("mid", 15, 3), new Rank("top", 15, 0) };
		ranks.Sort();
		Assert.Equal(new[] { "top", "mid", "low" }, ranks.Select(r => r.name));
		Rank.rankArray = null;
	}
}
