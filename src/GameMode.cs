/// <summary>
/// The two modes a game can be played in, held in GameConstants.CurrentGameMode.
/// </summary>
public enum GameMode
{
		CareerMode,
		FreeMode
}
