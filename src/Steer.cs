/// <summary>
/// Driving state shared between scripts: the direction that TruckDriveController picked, and the hold on the
/// truck at a level's start, which lasts until the first throttle input.
/// </summary>
public class Steer
{
	public static bool reverse;
	public static bool brake;
}
