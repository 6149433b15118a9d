/*
 * Wraps Unity's PlayerPrefs so that values are stored as strings under a transformed key. The
 * setters pass each value through the matching Security sec method and save it under secKey(key),
 * and the getters reverse that with the unSec methods. When only the untransformed key exists, a
 * getter reads the plain entry, rewrites it through its setter in the transformed form, deletes
 * the plain key and returns the value. Older data therefore moves over on its first read, and
 * getters without a default return 0 or an empty string when neither key exists.
 */
using UnityEngine;
using System;

public class UserPrefs
{
	/// <summary>
	/// Supplies the character offsets that secKey cycles through; changing it changes every
	/// transformed key, so values saved earlier are no longer found.
	/// </summary>
	private const string encrypt = "PLACEHOLDER_PREFS_KEY";

	public static void SetInt(string key, int val)
	{
		PlayerPrefs.SetString(secKey(key), Security.secInt(val));
	}

	public static void SetFloat(string key, float val)
	{
		PlayerPrefs.SetString(secKey(key), Security.secFloat(val));
	}

	public static void SetString(string key, string val)
	{
		PlayerPrefs.SetString(secKey(key), Security.secString(val));
	}

	public static int GetInt(string key, int def)
	{
		if (PlayerPrefs.HasKey(secKey(key)))
		{
			return Security.unSecInt(PlayerPrefs.GetString(secKey(key)));
		}
		else
		{
			// Fallback for a value saved under the plain key; it is read with GetInt, so it must
			// have been stored as an int.
			if (PlayerPrefs.HasKey(key))
			{
				int plainVal = PlayerPrefs.GetInt(key);
				// The transformed copy is written before the plain key is deleted, so the value is
				// never missing from storage between the two calls.
				SetInt(key, plainVal);
				PlayerPrefs.DeleteKey(key);
				return plainVal;
			}
		}
		return def;
	}
	
	public static int GetInt(string key)
	{
		if (PlayerPrefs.HasKey(secKey(key)))
		{
			return Security.unSecInt(PlayerPrefs.GetString(secKey(key)));
		}
		else
		{
			if (PlayerPrefs.HasKey(key))
			{
				int plainVal = PlayerPrefs.GetInt(key);
				SetInt(key, plainVal);
				PlayerPrefs.DeleteKey(key);
				return plainVal;
			}
		}
		return 0;
	}

	public static float GetFloat(string key, float def)
	{
		if (PlayerPrefs.HasKey(secKey(key)))
		{
			return Security.unSecFloat(PlayerPrefs.GetString(secKey(key)));
		}
		else
		{
			if (PlayerPrefs.HasKey(key))
			{
				float plainVal = PlayerPrefs.GetFloat(key);
				SetFloat(key, plainVal);
				PlayerPrefs.DeleteKey(key);
				return plainVal;
			}
		}
		return def;
	}
	
	public static float GetFloat(string key)
	{
		if (PlayerPrefs.HasKey(secKey(key)))
		{
			return Security.unSecFloat(PlayerPrefs.GetString(secKey(key)));
		}
		else
		{
			if (PlayerPrefs.HasKey(key))
			{
				float plainVal = PlayerPrefs.GetFloat(key);
				SetFloat(key, plainVal);
				PlayerPrefs.DeleteKey(key);
				return plainVal;
			}
		}
		return 0;
	}

	public static string GetString(string key, string def)
	{
		if (PlayerPrefs.HasKey(secKey(key)))
		{
			return Security.unSecString(PlayerPrefs.GetString(secKey(key)));
		}
		else
		{
			if (PlayerPrefs.HasKey(key))
			{
				string plainVal = PlayerPrefs.GetString(key);
				SetString(key, plainVal);
				PlayerPrefs.DeleteKey(key);
				return plainVal;
			}
		}
		return def;
	}

	public static string GetString(string key)
	{
		if (PlayerPrefs.HasKey(secKey(key)))
		{
			return Security.unSecString(PlayerPrefs.GetString(secKey(key)));
		}
		else
		{
			if (PlayerPrefs.HasKey(key))
			{
				string plainVal = PlayerPrefs.GetString(key);
				SetString(key, plainVal);
				PlayerPrefs.DeleteKey(key);
				return plainVal;
			}
		}
		return String.Empty;
	}

	public static void DeleteKey(string key)
	{
		// Removes only one form: if a key exists both transformed and plain, the plain copy
		// survives.
		if (PlayerPrefs.HasKey(secKey(key)))
		{
			PlayerPrefs.DeleteKey(secKey(key));
		}
		else
		{
			PlayerPrefs.DeleteKey(key);
		}
	}

	public static void DeleteAll()
	{
		PlayerPrefs.DeleteAll();
	}
	
	/// <summary>
	/// Checks only the transformed key, so a value still under its plain key gives false even
	/// though the getters would find and move it.
	/// </summary>
	public static bool HasKey(string key)
	{
		return PlayerPrefs.HasKey(secKey(key));
	}

	/// <summary>
	/// Adds each key character's code to the code of the offset character at the same position,
	/// wrapping to the start of the offsets when they run out, and keeps the sum modulo 255; e.g.
	/// 'A' (65) with an offset code of 200 gives 265 % 255 = 10.
	/// </summary>
	private static string secKey(string key)
	{
		string outKey = String.Empty;
		int enchar = 0;

		for (int i = 0; i < key.Length; i++)
		{
			outKey += System.Convert.ToChar((System.Convert.ToInt32(key[i]) + System.Convert.ToInt32(encrypt[enchar])) % 255);
			enchar++;
			if (enchar == encrypt.Length)
			{
				enchar = 0;
			}
		}

		return outKey;
	}

	/// <summary>
	/// Undoes secKey by subtracting the same cycled offsets and adding 255 when the result is zero
	/// or negative; e.g. 10 - 200 = -190, and -190 + 255 = 65 gives 'A'.
	/// </summary>
	private static string unsecKey(string encKey)
	{
		string outKey = String.Empty;
		int enchar = 0;
		int encodedChar = 0;

		for (int i = 0; i < encKey.Length; i++)
		{
			encodedChar = System.Convert.ToInt32(encKey[i]) - System.Convert.ToInt32(encrypt[enchar]);
	
			if (encodedChar <= 0)
			{
				encodedChar += 255;
			}
			else
			{
				encodedChar = encodedChar % 255;
			}

			outKey += System.Convert.ToChar(encodedChar);

			enchar++;
			if (enchar == encrypt.Length)
			{
				enchar = 0;
			}
		}

		return outKey;
	}
}
