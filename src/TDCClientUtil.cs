
public static class TDCClientUtil
{
	public static string HashSHA1(string input) { return default; }
	public static bool checkInternetAvail() { return default; }
}
