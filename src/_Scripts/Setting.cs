/// <summary>
/// Static: one value shared by all scripts and tests.
/// </summary>
public class Setting
{
	// the arena being played
	public static int currentArena;
}
