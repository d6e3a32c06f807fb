/// <summary>
/// The state of play that decides which in-level dialog is drawn.
/// </summary>
public enum GameStatus
{
	normal,
	rateUs,
	levelComplete,
	settings,
	gameOver,
	timeOver,
	quit
}
