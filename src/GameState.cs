/// <summary>
/// The phases of the game level, which every script follows through LevelManager.state.
/// </summary>
public enum GameState
{
	MainMenu,
	WaitToPlay,
	Play,
	Dead,
	GameEnd
}
