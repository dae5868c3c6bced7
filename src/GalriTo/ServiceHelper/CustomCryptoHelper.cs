using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Security.Cryptography;
using System.IO;

namespace GalriTo.ServiceHelper
{
    public static class CustomCryptoHelper
    {
        #region "Crypto"
        static string GetMd5Hash(MD5 md5Hash, string input)
        {

            // Convert the input string to a byte array and compute the hash.
            byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));

            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            StringBuilder sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                sBuilder.Append(data[i].ToString("x2"));
            }

            // Return the hexadecimal string.
            return sBuilder.ToString();
        }

        static string GetHashKey(string sPw)
        {
            if (!string.IsNullOrEmpty(sPw))
            {
                string sHashed = "";
                using (MD5 md5Hash = MD5.Create())
                {
                    sHashed = GetMd5Hash(md5Hash, sPw);
                }

                int nSum = 0;
                if (sHashed.Length == 0)
                {
                    return nSum.ToString();
                }

                for (int i = 0; i < 16; ++i)
                {
                    char singleCharacter = sHashed.ToCharArray()[i];
                    int nCurSum = nSum + singleCharacter;
                    if (nCurSum > 0)
                    {
                        nSum = nCurSum;
                    }
                }
                if (nSum.ToString().Length < 16)
                {
                    int nSumLength = nSum.ToString().Length;
                    string nString = nSum.ToString();
                    for (int i = nSumLength; i <= 16; ++i)
                    {

                        if (nString.Length < 16)
                        {
                            nString = nString.ToString() + i;
                        }
                    }

                    return nString;
                }
                return nSum.ToString();
            }
            return "<DEFAULT_KEY_PLACEHOLDER>";

        }
        #endregion
        static byte[] GetKey()
        {
            return Encoding.UTF8.GetBytes("<DEFAULT_KEY_PLACEHOLDER>");
        }

        static byte[] GetKeyIV()
        {
            return Encoding.UTF8.GetBytes("<DEFAULT_KEY_PLACEHOLDER>");
        }

        static byte[] GetKey(string sPassword)
        {
            return Encoding.UTF8.GetBytes(GetHashKey(sPassword));
        }

        static byte[] GetKeyIV(string sPassword)
        {
            return Encoding.UTF8.GetBytes(GetHashKey(sPassword));
        }

        public static string GetEncryptString(string text, string sPw = "")
        {
            byte[] encrypted = EncryptStringToBytes(text, GetKey(sPw), GetKeyIV(sPw));

            // Convert encrypted data into a base64-encoded string.
            string encString = Convert.ToBase64String(encrypted);
            return encString;
        }

        static byte[] EncryptStringToBytes(string plainText, byte[] key, byte[] iv)
        {
            // Check arguments. 
            if (plainText == null || plainText.Length <= 0)
                throw new ArgumentNullException("plainText");
            if (key == null || key.Length <= 0)
                throw new ArgumentNullException("Key");
            if (iv == null || iv.Length <= 0)
                throw new ArgumentNullException("Key");
            byte[] encrypted;
            // Create an RijndaelManaged object 
            // with the specified key and IV. 
            using (RijndaelManaged rijAlg = new RijndaelManaged())
            {
                rijAlg.Mode = CipherMode.CBC;
                rijAlg.Padding = PaddingMode.PKCS7;
                rijAlg.FeedbackSize = 128;

                rijAlg.Key = key;
                rijAlg.IV = iv;

                // Create an encryptor to perform the stream transform.
                ICryptoTransform encryptor = rijAlg.CreateEncryptor(rijAlg.Key, rijAlg.IV);

                // Create the streams used for encryption. 
                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                        {

                            //Write all data to the stream.
                            swEncrypt.Write(plainText);
                        }
                        encrypted = msEncrypt.ToArray();
                    }
                }
            }

            // Return the encrypted bytes from the memory stream. 
            return encrypted;
        }

        public static string DecryptString(string cipherText, string sPw = "")
        {

            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            return DecryptStringFromBytes(cipherBytes, GetKey(sPw), GetKeyIV(sPw));

        }

        static string DecryptStringFromBytes(byte[] cipherText, byte[] key, byte[] iv)
        {
            // Check arguments. 
            if (cipherText == null || cipherText.Length <= 0)
                throw new ArgumentNullException("cipherText");
            if (key == null || key.Length <= 0)
                throw new ArgumentNullException("Key");
            if (iv == null || iv.Length <= 0)
                throw new ArgumentNullException("Key");
            // Declare the string used to hold 
            // the decrypted text. 
            string plaintext = null;
            // Create an RijndaelManaged object 
            // with the specified key and IV. 
            using (RijndaelManaged rijAlg = new RijndaelManaged())
            {
                rijAlg.Mode = CipherMode.CBC;
                rijAlg.Padding = PaddingMode.PKCS7;
                rijAlg.FeedbackSize = 128;

                rijAlg.Key = key;
                rijAlg.IV = iv;

                // Create a decryptor to perform the stream transform.
                ICryptoTransform decryptor = rijAlg.CreateDecryptor(rijAlg.Key, rijAlg.IV);

                // Create the streams used for decryption. 
                try
                {
                    using (MemoryStream msDecrypt = new MemoryStream(cipherText))
                    {
                        using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                        {
                            using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                            {

                                // Read the decrypted bytes from the decrypting stream
                                // and place them in a string.
                                plaintext = srDecrypt.ReadToEnd();
                            }
                        }
                    }
                }
                catch(Exception)
                {
                    plaintext = "WrongPassword";
                }

            }

            return plaintext;

        }
    }
}
