/// <summary>
/// The level that the game opens, 1-based; the start sets it.
/// </summary>
public static class MApplication {
	public static int CurrentLevel = 1;
}
