/// <summary>
/// Play level state that the menu reads.
/// </summary>
public static class Controller
{
	public static bool splash;
}
