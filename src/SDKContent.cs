/// <summary>
/// Ad placement ids, tried in turn. They are placeholders: each must match a placement set up for the game.
/// </summary>
public class SDKContent
{
    public static string[] Facebookads_InterstitialId = { "INTERSTITIAL_PLACEMENT_ID_1", "INTERSTITIAL_PLACEMENT_ID_2", "INTERSTITIAL_PLACEMENT_ID_3" };

    public static string[] Facebookads_VideoId = { "REWARDED_VIDEO_PLACEMENT_ID_1", "REWARDED_VIDEO_PLACEMENT_ID_2", "REWARDED_VIDEO_PLACEMENT_ID_3" };

    public static string Facebookads_BannerId = "BANNER_PLACEMENT_ID";
}
