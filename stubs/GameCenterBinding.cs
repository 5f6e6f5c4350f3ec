// Stand-in for the iOS Game Center sign-in binding: no real sign-in; the local player counts as
// signed in once authenticateLocalPlayer was called, and showing achievements is recorded.
public class GameCenterBinding
{
	static bool authenticated;
	public static int achievementsShown;

	public static bool isPlayerAuthenticated() { return authenticated; }

	public static void authenticateLocalPlayer() { authenticated = true; }

	public static void showAchievements()
	{
		achievementsShown++;
		System.Console.WriteLine("[game center] achievements shown");
	}
}
