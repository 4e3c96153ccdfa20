/// <summary>
/// The menu's choices, kept across level loads for the Play level to read.
/// </summary>
public static class Global
{
	public static string name1 = string.Empty;
	public static string name2 = string.Empty;
	/// Country indices into main_menu.flags, 0..9.
	public static int p1;
	public static int p2;
	/// 0 is practice, 1 a match.
	public static int mode;
}
