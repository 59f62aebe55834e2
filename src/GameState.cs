/// <summary>
/// Whether a round is running or over; StateManager.state holds the current value.
/// </summary>
public enum GameState
{
	PLAYING,
	GAMEOVER
}
