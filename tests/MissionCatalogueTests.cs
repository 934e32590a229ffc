using System.Collections.Generic;
using System.Linq;
using Xunit;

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
}
