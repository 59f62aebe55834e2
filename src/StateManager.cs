/// <summary>
/// One static GameState shared across scenes; GameTest resets it to PLAYING.
/// </summary>
public class StateManager
{
	public static GameState state;
}
