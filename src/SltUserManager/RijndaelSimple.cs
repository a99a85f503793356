using System;
using System.Security.Cryptography;
using System.Text;

namespace SltUserManager
{
	/// <summary>
	/// Encrypts text under a password, as Base64 of a random salt, a check value and the
	/// Rijndael cipher text; the key, IV and check value are derived from the password and salt.
	/// </summary>
	public static class RijndaelSimple
	{
		public static string SimpleEncrypt(string pass, string text)
		{
			byte[] salt = new byte[16];
			new RNGCryptoServiceProvider().GetBytes(salt);
			byte[] check;
			using (Rijndael rijndael = Create(pass, salt, out check))
			{
				byte[] plain = Encoding.UTF8.GetBytes(text);
				byte[] cipher = rijndael.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
				byte[] result = new byte[32 + cipher.Length];
				salt.CopyTo(result, 0);
				check.CopyTo(result, 16);
				cipher.CopyTo(result, 32);
				return Convert.ToBase64String(result);
			}
		}

		/// <summary>
		/// Throws CryptographicException when the password is not the one the text was
		/// encrypted under.
		/// </summary>
		public static string SimpleDecrypt(string pass, string text)
		{
			byte[] data = Convert.FromBase64String(text);
			byte[] salt = new byte[16];
			Array.Copy(data, salt, 16);
			byte[] check;
			using (Rijndael rijndael = Create(pass, salt, out check))
			{
				for (int i = 0; i < 16; i++)
					if (data[16 + i] != check[i]) throw new CryptographicException("Wrong password");
				byte[] plain = rijndael.CreateDecryptor().TransformFinalBlock(data, 32, data.Length - 32);
				return Encoding.UTF8.GetString(plain);
			}
		}

		private static Rijndael Create(string pass, byte[] salt, out byte[] check)
		{
			using (Rfc2898DeriveBytes keys = new Rfc2898DeriveBytes(pass, salt, 1000))
			{
				Rijndael rijndael = Rijndael.Create();
				rijndael.Key = keys.GetBytes(32);
				rijndael.IV = keys.GetBytes(16);
				check = keys.GetBytes(16);
				return rijndael;
			}
		}
	}
}
