/*
 * Checks the catalogue that InitMissions.setAllMissions puts in Config.AllMissions: twenty
 * missions with Ids 1 to 20 in list order, and a refill that keeps the same list object. It also
 * checks the values of two entries and a bound on every timed mission's three-star value. The
 * assembly attribute runs the tests one at a time, since all test classes share the static Config
 * and scene.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MissionCatalogueTests
{
	[Fact]
	public void HoldsTheTwentyMissionsInIdOrderAndRefillsTheSameList()
	{
		InitMissions.setAllMissions();
		List<OneMission> missions = Config.AllMissions;
		Assert.Equal(Enumerable.Range(1, 20), missions.Select(m => m.Id));

		InitMissions.setAllMissions();
		Assert.Same(missions, Config.AllMissions);
		Assert.Equal(Enumerable.Range(1, 20), missions.Select(m => m.Id));
	}

	[Fact]
	public void AMissionHoldsItsOwnValuesAndKeepsTheDefaultsItDoesNotSet()
	{
		InitMissions.setAllMissions();
		// Ids start at 1, so index 14 is mission 15.
		OneMission plane = Config.AllMissions[14];
		Assert.Equal(new object[] { 15, 31, 20f, ">", 10f, ">", 105f, "Emergency Plane" },
			new object[] { plane.Id, plane.Type, plane.star3, plane.starsigne3, plane.star2, plane.starsigne2, plane.opt1, plane.line1 });

		OneMission slalom = Config.AllMissions[1];
		Assert.Equal(new object[] { 20f, "<=", 65f, "<=", 0f, 20f },
			new object[] { slalom.star3, slalom.starsigne3, slalom.star2, slalom.starsigne2, slalom.opt1, slalom.opt2 });
	}

	[Fact]
	public void EveryTimedMissionGivesThreeStarsForATimeThatCanBeDriven()
	{
		InitMissions.setAllMissions();
		Assert.All(Config.AllMissions.Where(m => m.starmsg == "Time"), m => Assert.InRange(m.star3, 1f, m.star2));
	}
}
