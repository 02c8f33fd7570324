/// <summary>
/// Holds the play mode as one shared static value, starting at 1.
/// </summary>
public class GameConstants {

	public static int gameMode = 1;

}
