// Stand-in for the outside AES-256 sample class that AES_PS0000 calls; written here on .NET's Aes.
// The key text's UTF-8 bytes, zero-padded (or cut) to 32 bytes, make the 256-bit key; the cipher text is Base64.
using System;
using System.Security.Cryptography;
using System.Text;

namespace sample_visual_c_sharp_aes256_imcore_net
{
	public class AES256Cipher
	{
		static Aes Make(string key, byte[] iv)
		{
			Aes aes = Aes.Create();
			byte[] k = new byte[32];
			byte[] given = Encoding.UTF8.GetBytes(key);
			Array.Copy(given, k, Math.Min(given.Length, k.Length));
			aes.Key = k;
			aes.IV = iv;
			aes.Mode = CipherMode.CBC;
			aes.Padding = PaddingMode.PKCS7;
			return aes;
		}

		public string AES_encrypt(string data, string key, byte[] iv)
		{
			using (Aes aes = Make(key, iv))
			{
				byte[] plain = Encoding.UTF8.GetBytes(data);
				return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
			}
		}

		public string AES_decrypt(string data, string key, byte[] iv)
		{
			using (Aes aes = Make(key, iv))
			{
				byte[] cipher = Convert.FromBase64String(data);
				return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length));
			}
		}
	}
}
