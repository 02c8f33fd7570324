/// <summary>
/// Holds the life count as one shared static value, starting at three.
/// </summary>
public class Lives {

	public static int lifeCount = 3;

}
