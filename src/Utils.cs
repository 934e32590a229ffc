using UnityEngine;

public static class Utils 
{
	/// <summary>
	/// The position in Config.AllMissions of the mission with this Id, -1 when there is none.
	/// </summary>
	public static int MissionGetPosFromId(int id)
	{
		for(int i = 0; i < Config.AllMissions.Count; i++)
		{
			if(Config.AllMissions[i].Id == id)
				return i;
		}
		return -1;
	}
	
	/// <summary>
	/// A cheap distance with no square root: the sum of the distances along each axis.
	/// </summary>
	public static float DistanceFast(Vector3 a, Vector3 b)
	{
		return Mathf.Abs(a.x - b.x) + Mathf.Abs(a.y - b.y) + Mathf.Abs(a.z - b.z);
	}
	
	/// <summary>
	/// The value of v for Config.Quality: x for -1, y for 0, z for 1.
	/// </summary>
	public static float QualityToV3(Vector3 v)
	{
		if(Config.Quality == -1)
			return v.x;
		if(Config.Quality == 1)
			return v.z;
		return v.y;
	}
}
