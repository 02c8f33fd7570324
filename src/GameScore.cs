/// <summary>
/// Keeps the score as a shared static counter that may go below zero.
/// </summary>
public class GameScore {

	public static int score;

	public static void Addpoint () {
		score++;
	}

	public static void Removepoint () {
		score--;
	}

}
