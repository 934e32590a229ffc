// Stand-in for the advertising package's manager, which can't be had here: it shows no adverts.
public class IAS_Manager
{
	public static readonly IAS_Manager Instance = new IAS_Manager();

	public void ResetMainBanners()
	{
	}
}
