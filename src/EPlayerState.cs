/// <summary>
/// Three player outcome states, numbered 0 to 2: defeated, still gaming, or victorious.
/// </summary>
public enum EPlayerState
{
	EPS_Defeated = 0,
	EPS_Gaming,
	EPS_Victory,
}
