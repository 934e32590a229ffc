/*
 * Rebuilds Config.AllMissions as a fixed catalogue of twenty OneMission entries, with Ids 1
 * through 20 added in that order. Each entry sets a Type code, star thresholds with their
 * comparison strings, the label and unit for the measured value, option values, and the title and
 * intro caption texts. Anything an entry does not assign keeps the OneMission default. The list
 * must be built before ManageMission.Awake, which sizes its star table from the list and reads
 * saved stars by each entry's Id.
 */
using UnityEngine;
using System.Collections.Generic;
public static class InitMissions 
{
	/// <summary>
	/// Calling this again replaces the contents rather than appending to them, because the existing
	/// list is cleared first.
	/// </summary>
	public static void setAllMissions()
	{
		// The existing list object is reused, so any other holder of the same reference sees the
		// new contents. A new list is made only when none exists yet, and Clear is skipped when
		// the list is already empty.
		if(Config.AllMissions != null)
		{
			if(Config.AllMissions.Count > 0)
			{
				Config.AllMissions.Clear();
			} 
		}
		else
		{
			Config.AllMissions = new List<OneMission>();
		}
		// A new OneMission is created before every entry so that each Add stores a distinct
		// object. Reassigning fields on one shared instance would leave every list slot pointing
		// at the last mission's data.
		OneMission temp = new OneMission();
		temp.Id = 1;
		temp.Type = 2;//2
		temp.HasSB = false;
		temp.TypeSB = 0;
		
		// The threshold is 2 for three stars and 1 for two, both paired with "=" below and
		// labelled "Stars collected".
		temp.star3 = 2f;
		temp.star2 = 1f;
		
		temp.starmsg = "Stars collected";
		temp.starunite = "";
		temp.starsigne2 = "=";
		temp.starsigne3 = "=";
		
		temp.line1 = "Camping";
		temp.line2 = "Follow your friend and go camping";
		
		temp.introCam1 = "Follow your friend";
		temp.introCam2 = "and learn to control your car";
		temp.introCam3 = "Enjoy the camping !" ;
		
		Config.AllMissions.Add(temp);
		
		// Only star2 is set here, so the entry ends up with star3 = 20 and star2 = 65, both paired
		// with the default "<=" sign and the unit "sec".
		temp = new OneMission();
		temp.Id = 2;
		temp.Type = 5;
		temp.HasSB = false;
		temp.TypeSB = 0;
		
		temp.star2 = 65f;
		temp.starmsg = "Time";
		temp.starunite = "sec";
		temp.opt1 = 0f;
		
		temp.line1 = "Slalom Airport";
		temp.line2 = "Finish the Slalom";

		temp.introCam1 = "Finish the course";
		temp.introCam2 = "as fast as possible";
		temp.introCam3 = "Don't touch the cones !" ;
				
		Config.AllMissions.Add(temp);
		
		// This entry has the same data as mission 2 except star2 = 55 and the titles; missions 17
		// and 20 repeat this Type 5 layout.
		temp = new OneMission();
		temp.Id = 3;
		temp.Type = 5;
		temp.HasSB = false;
		temp.TypeSB = 0;
		
		temp.star2 = 55f;
		temp.starmsg = "Time";
		temp.starunite = "sec";
		temp.opt1 = 0f;
		
		temp.line1 = "Slalom Church";
		temp.line2 = "Finish the Slalom";

		temp.introCam1 = "Finish the course";
		temp.introCam2 = "as fast as possible";
		temp.introCam3 = "Don't touch the cones !" ;
		
		Config.AllMissions.Add(temp);
		
		// Type 25 entries carry opt2 = 3, the same number as star3. Missions 4 and 5 differ in
		// data only by opt3 (1 here, 0 there) and by their texts.
		temp = new OneMission();
		temp.Id = 4;
		temp.Type = 25;
		temp.HasSB = false;
		temp.TypeSB = 0;
		
		temp.star3 = 3f;
		temp.star2 = 2f;
		temp.starsigne3 = "=";
		temp.starsigne2 = "=";
		temp.starmsg = "Opponents Crashed";
		temp.starunite = "";
		
		temp.opt1 = 0f;
		temp.opt2 = 3f;
		temp.opt3 = 1f;
		
		temp.line1 = "Destroy opponent";
		temp.line2 = "Stop all the opponents";			
		temp.introCam1 = "Don't let the opponents escape";
		temp.introCam2 = "Make them crash";
		temp.introCam3 = "before the end of the course !" ;
		
		Config.AllMissions.Add(temp);
		
		temp = new OneMission();
		temp.Id = 5;
		temp.Type = 25;
		temp.HasSB = false;
		temp.TypeSB = 0;
		
		temp.star3 = 3f;
		temp.star2 = 2f;
		temp.starsigne3 = "=";
		temp.starsigne2 = "=";
		temp.starmsg = "Opponents Crashed";
		temp.starunite = "";
	
		temp.opt1 = 0f;
		temp.opt2 = 3f;
		temp.opt3 = 0f;
		
		temp.line1 = "Destroy opponent 2";
		temp.line2 = "Push the opponents off the bridge";
		temp.introCam1 = "Don't let the opponents to escape";
		temp.introCam2 = "Push them off the bridge";
		temp.introCam3 = "before the end of the bridge !" ;
		
		Config.AllMissions.Add(temp);

		// Missions 6 and 7 hold identical values. ManageMission still loads a separate prefab for
		// each, because it builds the resource name from the StartMission ID rather than from this
		// data.
		temp = new OneMission();
		temp.Id = 6;
		temp.Type = 8;
		temp.HasSB = false;
		temp.TypeSB = 0;
		
		temp.star3 = 20f;
		temp.star2 = 35f;
		temp.starmsg = "Max Distance";
		temp.starunite = "m";
		
		temp.line1 = "Car Chase";
		temp.line2 = "Follow the Car";
		temp.introCam1 = "Try to follow the car !";
		temp.introCam2 = "Don't get outrun";
		temp.introCam3 = "Go !";
		
		temp.opt1 = 20f;
		temp.opt2 = 35f;
		
		Config.AllMissions.Add(temp);
		
		temp = new OneMission();
		temp.Id = 7;
		temp.Type = 8;
		temp.HasSB = false;
		temp.TypeSB = 0;
		
		temp.star3 = 20f;
		temp.star2 = 35f;
		temp.starmsg = "Max Distance";
		temp.starunite = "m";
		
		temp.line1 = "Car Chase";
		temp.line2 = "Follow the Car";
		temp.introCam1 = "Try to follow the car !";
		temp.introCam2 = "Don't get outrun";
		temp.introCam3 = "Go !";
		
		temp.opt1 = 20f;
		temp.opt2 = 35f;
		
		Config.AllMissions.Add(temp);
		
		temp = new OneMission();
		temp.Id = 8;
		temp.Type = 24;
		temp.HasSB = false;
		temp.TypeSB = 0;
		
		// Positions are paired with "=": a result of 1 goes with star3 and 2 with star2. opt1 and
		// opt2 are set to 1 and 4.
		temp.star3 = 1f;
		temp.star2 = 2f;
		temp.starsigne3 = "=";
		temp.starsigne2 = "=";
		temp.starmsg = "Position";
		temp.starunite = "";
		
		temp.opt1 = 1f;
		temp.opt2 = 4f;
		
		temp.line1 = "Race Opponent";
		temp.line2 = "Finish the Race";

		temp.introCam1 = "Be the first or the second";
		temp.introCam2 = "Don't miss the checkpoints";
		temp.introCam3 = "Good luck !";

		Config.AllMissions.Add(temp);
		
		
		temp = new OneMission();
		temp.Id = 9;
		temp.Type = 24;
		temp.HasSB = false;
		temp.TypeSB = 0;
		
		temp.star3 = 1f;
		temp.star2 = 2f;
		temp.starsigne3 = "=";
		temp.starsigne2 = "=";
		temp.starmsg = "Position";
		temp.starunite = "";
		
		temp.opt1 = 1f;
		temp.opt2 = 4f;
		
		temp.line1 = "Race Opponent";
		temp.line2 = "Finish the Race";

		temp.introCam1 = "Be the first or the second";
		temp.introCam2 = "Don't miss the checkpoints";
		temp.introCam3 = "Good luck !";

		Config.AllMissions.Add(temp);
		
		temp = new OneMission();
		temp.Id = 10;
		temp.Type = 27;
		temp.HasSB = false;
		temp.TypeSB = 0;
		
		// The signs differ per tier here. star3 is 0 with "=", an exact value for the top tier,
		// and star2 is 3 with "<=", an upper bound for the next tier.
		temp.starsigne3 = "=";
		temp.starsigne2 = "<=";
		temp.star3 = 0f;
		temp.star2 = 3f;
		temp.starmsg = "Animals hit";
		temp.starunite = "";
		
		temp.line1 = "Dodge Animals";
		temp.line2 = "Don't knock down the animals";
		temp.introCam1 = "Go to the goal before time's up";
		temp.introCam2 = "Don't hit the animals";
		temp.introCam3 = "Drive safely !";
		
		temp.opt1 = 55f;
		
		Config.AllMissions.Add(temp);
		
		temp = new OneMission();
		temp.Id = 11;
		temp.Type = 27;
		temp.HasSB = false;
		temp.TypeSB = 0;
		
		temp.starsigne3 = "=";
		temp.starsigne2 = "<=";
		temp.star3 = 0f;
		temp.star2 = 3f;
		temp.starmsg = "Animals hit";
		temp.starunite = "";
		
		temp.line1 = "Dodge Animals";
		temp.line2 = "Don't knock down the animals";
		temp.introCam1 = "Go to the goal before time's up";
		temp.introCam2 = "Don't hit the animals";
		temp.introCam3 = "Drive safely !";
		
		temp.opt1 = 60f;

		Config.AllMissions.Add(temp);
		
		// The signs stay at the default "<=", giving star3 = 20 and star2 = 55 seconds. Mission 13
		// below keeps the same Type but overrides both signs.
		temp = new OneMission();
		temp.Id = 12;
		temp.Type = 19;
		temp.HasSB = false;
		temp.TypeSB = 0;
		
		temp.star3 = 20f;
		temp.star2 = 55f;
		temp.starmsg = "Time";
		temp.starunite = "sec";

		temp.line1 = "Wolfs";
		temp.line2 = "Get the Wolves out of your property";
		temp.introCam1 = "Get the Wolves out of your property";
		temp.introCam2 = "by driving next to them";
		temp.introCam3 = "But don't hurt them !";
		
		temp.opt1 = 1f;
		
		Config.AllMissions.Add(temp);
		
		temp = new OneMission();
		temp.Id = 13;
		temp.Type = 19;
		temp.HasSB = false;
		temp.TypeSB = 0;
		
		temp.star3 = 0f;
		temp.star2 = 2f;
		temp.starsigne3 = "=";
		temp.starsigne2 = "<=";
		temp.starmsg = "Sheep hurt";
		temp.starunite = "";

		temp.line1 = "Sheep";
		temp.line2 = "Bring back the sheep to the farm";
		temp.introCam1 = "Find the sheep and bring them back";
		temp.introCam2 = "by driving next to them";
		temp.introCam3 = "But don't hurt them !";
			
		temp.opt1 = 2f;		

		Config.AllMissions.Add(temp);
		
		temp = new OneMission();
		temp.Id = 14;
		temp.Type = 22;
		temp.HasSB = false;
		temp.TypeSB = 0;
	
		temp.star3 = 2f;
		temp.star2 = 1f;
		
		temp.starmsg = "Stars collected";
		temp.starsigne3 = "=";
		temp.starsigne2 = "=";
		temp.starunite = "";
		
		temp.line1 = "Obstacle Course";
		temp.line2 = "Finish the course";
		temp.introCam1 = "Get the stars";
		temp.introCam2 = "and finish the obstacle course";
		temp.introCam3 = "without crashing";
		
		Config.AllMissions.Add(temp);
		
		temp = new OneMission();
		temp.Id = 15;
		// Both tiers use ">" here, with the larger value, 20, on star3 and 10 on star2; this is
		// the reverse of the "<=" time missions.
		temp.Type = 31;
		temp.HasSB = false;
		temp.TypeSB = 0;
		
		temp.star3 = 20f;
		temp.star2 = 10f;
		temp.starsigne3 = ">";
		temp.starsigne2 = ">";
		temp.starmsg = "Timeleft";
		temp.starunite = "sec";
		
		temp.line1 = "Emergency Plane";
		temp.line2 = "Help the victims";
		temp.introCam1 = "There is a plane accident";
		temp.introCam2 = "Go to this location";
		temp.introCam3 = "And rescue the victims";
		
		temp.opt1 = 105f;
		
		Config.AllMissions.Add(temp);
		
		temp = new OneMission();
		temp.Id = 16;
		temp.Type = 31;
		temp.HasSB = false;
		temp.TypeSB = 0;
		
		// This has the same Type as mission 15 with lower values of 8 and 4. It sets opt2 = 1,
		// whereas mission 15 leaves opt2 at its default of 20.
		temp.star3 = 8f;
		temp.star2 = 4f;
		temp.starsigne3 = ">";
		temp.starsigne2 = ">";
		temp.starmsg = "Timeleft";
		temp.starunite = "sec";
		
		temp.line1 = "Emergency Car";
		temp.line2 = "Help the victims";
		temp.introCam1 = "There is a car accident";
		temp.introCam2 = "Go to this location";
		temp.introCam3 = "And rescue the victims";
		
		temp.opt1 = 45f;
		temp.opt2 = 1f;
		
		Config.AllMissions.Add(temp);
		
		temp = new OneMission();
		temp.Id = 17;
		temp.Type = 5;
		temp.HasSB = false;
		temp.TypeSB = 0;
		
		temp.star2 = 65f;
		temp.starmsg = "Time";
		temp.starunite = "sec";
		temp.opt1 = 0f;
		
		temp.line1 = "Slalom Temple";
		temp.line2 = "Finish the Slalom";

		temp.introCam1 = "Finish the course";
		temp.introCam2 = "as fast as possible";
		temp.introCam3 = "Don't touch the cones !" ;
				
		Config.AllMissions.Add(temp);
		
		temp = new OneMission();
		temp.Id = 18;
		temp.Type = 22;
		temp.HasSB = false;
		temp.TypeSB = 0;
		
		temp.star3 = 2f;
		temp.star2 = 1f;
		
		temp.starmsg = "Stars collected";
		temp.starsigne3 = "=";
		temp.starsigne2 = "=";
		temp.starunite = "";
		
		temp.line1 = "Obstacle Course";
		temp.line2 = "Finish the course";
		temp.introCam1 = "Get the stars";
		temp.introCam2 = "and finish the obstacle course";
		temp.introCam3 = "without crashing";
		
		Config.AllMissions.Add(temp);
		
		temp = new OneMission();
		temp.Id = 19;
		temp.Type = 30;
		temp.HasSB = false;
		temp.TypeSB = 0;
		
		// The signs are mixed: 9 with "=" for star3 and 7 with ">=" for star2.
		temp.star3 = 9f;
		temp.star2 = 7f;
		temp.starmsg = "Objects destroyed";
		temp.starunite = "";
		temp.starsigne3 = "=";
		temp.starsigne2 = ">=";
		
		temp.line1 = "Clear the road";
		temp.line2 = "Destroy all of the objects around you";
		
		temp.introCam1 = "Remove all the objects";
		temp.introCam2 = "to clear the road";
		temp.introCam3 = "Go !" ;
		
		Config.AllMissions.Add(temp);
		
		temp = new OneMission();
		temp.Id = 20;
		temp.Type = 5;
		temp.HasSB = false;
		temp.TypeSB = 0;
		
		temp.star2 = 65f;
		temp.starmsg = "Time";
		temp.starunite = "sec";
		// This entry differs from missions 2 and 17 only in opt1 (1 here against 0) and in its
		// texts.
		temp.opt1 = 1f;
		
		temp.line1 = "Pimp my ride";
		temp.line2 = "Finish the Slalom";

		temp.introCam1 = "Your car has been Pimp";
		temp.introCam2 = "Speed is very high (300 km/h)";
		temp.introCam3 = "Don't touch the grass !" ;
				
		// After this Add the list holds twenty entries, and ManageMission sizes tabStar from that
		// count.
		Config.AllMissions.Add(temp);
	}
}
