/*
 * Turns ints, floats and strings into Base64 text of their UTF-8 bytes XORed with a repeating key,
 * and turns that text back. Ints are first written as invariant-culture text, so the same value
 * gives the same text in any locale.
 */
using System;
using System.Globalization;
using System.Text;

public class Security
{
	private const string encrypt = "PLACEHOLDER_SECURITY_KEY";

	public static string secInt(int val)
	{
		return secString(val.ToString(CultureInfo.InvariantCulture));
	}

	public static int unSecInt(string val)
	{
		return int.Parse(unSecString(val), CultureInfo.InvariantCulture);
	}

	// the float's bits go as an int, so it comes back exactly
	public static string secFloat(float val)
	{
		return secInt(BitConverter.ToInt32(BitConverter.GetBytes(val), 0));
	}

	public static float unSecFloat(string val)
	{
		return BitConverter.ToSingle(BitConverter.GetBytes(unSecInt(val)), 0);
	}

	public static string secString(string val)
	{
		return Convert.ToBase64String(scramble(Encoding.UTF8.GetBytes(val)));
	}

	public static string unSecString(string val)
	{
		return Encoding.UTF8.GetString(scramble(Convert.FromBase64String(val)));
	}

	private static byte[] scramble(byte[] bytes)
	{
		for (int i = 0; i < bytes.Length; i++)
		{
			// XOR with the same key byte undoes itself, so this one routine both hides and
			// restores; it changes the given array in place.
			bytes[i] = (byte)(bytes[i] ^ encrypt[i % encrypt.Length]);
		}

		return bytes;
	}
}
