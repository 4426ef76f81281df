using System.Security.Cryptography;
using System.Text;

public class EncryptionAlgorithm
{
    /// <summary>
    /// MD5 of the UTF-8 text as lowercase hex.
    /// </summary>
    public static string UserMd5(string str)
    {
        byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(str));
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < hash.Length; i++)
        {
            sb.Append(hash[i].ToString("x2"));
        }
        return sb.ToString();
    }
}
