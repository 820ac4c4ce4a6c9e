using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace SecPlayerPrefs
{
    /// <summary>
    /// PlayerPrefs with each value stored AES-encrypted, as Base64 text under the same key, so the
    /// prefs file holds no plain value. A missing key reads as 0 or "".
    /// </summary>
    public static class SecurePlayerPrefs
    {
        private static readonly byte[] cipherKey = Encoding.UTF8.GetBytes("r0b0t-qu1ck-sh0ts-g3stur3-pr3fs!");

        public static bool HasKey(string key)
        {
            return PlayerPrefs.HasKey(key);
        }

        public static int GetInt(string key)
        {
            string value = GetString(key);
            return value.Length == 0 ? 0 : int.Parse(value);
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        /// <summary>
        /// The stored text is the random IV followed by the ciphertext.
        /// </summary>
        public static string GetString(string key)
        {
            if (!PlayerPrefs.HasKey(key))
            {
                return string.Empty;
            }
            byte[] stored = Convert.FromBase64String(PlayerPrefs.GetString(key));
            using (Aes aes = Aes.Create())
            {
                aes.Key = cipherKey;
                return Encoding.UTF8.GetString(aes.DecryptCbc(stored.AsSpan(16), stored.AsSpan(0, 16)));
            }
        }

        public static void SetString(string key, string value)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = cipherKey;
                byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(value), aes.IV);
                PlayerPrefs.SetString(key, Convert.ToBase64String(aes.IV.Concat(cipher).ToArray()));
            }
        }

        public static void Save()
        {
            PlayerPrefs.Save();
        }
    }
}
