/// <summary>
/// Scene loading state. No scene of the game loads asynchronously, so it stays false.
/// </summary>
public class LoadingScene
{
	public static bool IsLoading = false;
}
