/// <summary>
/// Native share sheet of the phone.
/// </summary>
public class NCUtils
{
	public static void ShareMore(string text, string url, string imagePath)
	{
		WJUtils.UBridgeJavaClass.CallStatic ("shareMore", text, url, imagePath);
	}
}
