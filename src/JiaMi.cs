/*
 * Encrypts a string with DES and returns the ciphertext as uppercase hexadecimal; DESEncrypt only
 * holds a settable static key string.
 */
using System.Text;
using System.Security.Cryptography;
using System.IO;

public static class JiaMi {

    public static string Encrypt_New(string SourceText, string key)
    {

        DESCryptoServiceProvider Provider = new DESCryptoServiceProvider();
        byte[] bytes = Encoding.UTF8.GetBytes(SourceText);
        // The same ASCII bytes serve as both key and IV, so key must be exactly 8 ASCII
        // characters, the DES key and block size.
        Provider.Key = Encoding.ASCII.GetBytes(key);
        Provider.IV = Encoding.ASCII.GetBytes(key);

        MemoryStream stream = new MemoryStream();
        CryptoStream stream2 = new CryptoStream(stream, Provider.CreateEncryptor(), CryptoStreamMode.Write);
        stream2.Write(bytes, 0, bytes.Length);
        // FlushFinalBlock writes the padded last block; without it the output would lack its final
        // bytes.
        stream2.FlushFinalBlock();

        StringBuilder builder = new StringBuilder();
        byte[] buffer2 = stream.ToArray();
        for (int i = 0; i < buffer2.Length; i++)
        {
            // Each byte becomes two hex digits, so 16 ciphertext bytes give a 32-character string.
            builder.AppendFormat("{0:X2}", buffer2[i]);
        }

        return builder.ToString();
    }



}

public sealed class DESEncrypt
{
    static string key = "DES_KEY_PLACEHOLDER";        // 密钥
    private DESEncrypt() { }
    public static string Key
    {
        get
        {
            return key;
        }
        set
        {
            key = value;
        }
    }

}
