/*
 * Generates a random letters-and-digits Key and IV on request. Each encrypt or decrypt call passes
 * the Key and the IV, as UTF-16 bytes, to a new AES256Cipher.
 */
using UnityEngine;

public class AES_PS0000 : MonoBehaviour
{
    public bool isGenLock = true;

    public string Key = string.Empty;


    public string IV = string.Empty;
    /// <summary>
    /// Each character uses four fresh random bytes, read as a uint and reduced modulo the
    /// 62-character alphabet. For example, 125 % 62 = 1 picks 'b'.
    /// </summary>
    public static string Get_KeyString(int _strLength)
    {
        string source = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
        string result = string.Empty;

        byte[] randomBytes = new byte[4];
        using (System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
        {
            for (int x = 0; x < _strLength; x++)
            {
                rng.GetBytes(randomBytes);
                result += source[(int)(System.BitConverter.ToUInt32(randomBytes, 0) % (uint)source.Length)];
            }
        }


        return result;
    }
    /// <summary>
    /// Unicode here is UTF-16 with two bytes per character, so the 8-character IV from Key_Gen
    /// becomes 16 bytes, the AES block size.
    /// </summary>
    public static byte[] IV_to_byte(string _iv)
    {
        return System.Text.Encoding.Unicode.GetBytes(_iv);
    }
    public void Key_Gen()
    {
        this.Key = Get_KeyString(24);
        this.IV = Get_KeyString(8);
    }
    public string enCrypt(string _data)
    {
        sample_visual_c_sharp_aes256_imcore_net.AES256Cipher aes256 = new sample_visual_c_sharp_aes256_imcore_net.AES256Cipher();
        return aes256.AES_encrypt(_data, this.Key, IV_to_byte(IV));
    }
    public string deCrypt(string _data)
    {
        sample_visual_c_sharp_aes256_imcore_net.AES256Cipher aes256 = new sample_visual_c_sharp_aes256_imcore_net.AES256Cipher();
        return aes256.AES_decrypt(_data, this.Key, IV_to_byte(IV));
    }
}
