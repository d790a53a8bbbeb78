/// <summary>
/// Game-over causes: out of gas or crash, with None as the zero default.
/// </summary>
public enum GameOverType {
	None			= 0,
	OutOfGas		= 1,
	Crash			= 2,
}
