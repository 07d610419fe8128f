/*
 * HashSHA1 writes each SHA-1 byte of the UTF-8 text as two lowercase hex digits, 40 characters in
 * all; checkInternetAvail is true for carrier data or local network alike.
 */
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class TDCClientUtil
{
	/// <summary>SHA-1 of the UTF-8 text, as lowercase hex.</summary>
	public static string HashSHA1(string input)
	{
		byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(input));
		StringBuilder text = new StringBuilder();
		foreach (byte b in hash)
		{
			text.Append(b.ToString("x2"));
		}
		return text.ToString();
	}

	public static bool checkInternetAvail()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}
}
