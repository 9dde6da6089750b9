/// <summary>
/// The player's choice among three (0, 1 or 2), set by the choice screen before a level loads.
/// </summary>
public static class gameplay
{
	public static int count = 0;
}
