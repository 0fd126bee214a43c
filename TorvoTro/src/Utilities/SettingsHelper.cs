/*
 * Encrypts and decrypts strings with AES under one key derived at startup, storing the IV in front
 * of the cipher text as Base64. It also reads and writes Settings objects as XML files.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;

namespace TorvoTro.Utilities {
    public static class SettingsHelper {
        private const int IV_LENGTH = 16;
        /// <summary>
        /// Derived once per process with PBKDF2 (1000 iterations) into 32 bytes, so AES runs with a
        /// 256-bit key. The inputs are fixed, so every run gets the same key and can read text
        /// written by earlier runs.
        /// </summary>
        private static readonly byte[] Key = new Rfc2898DeriveBytes("TorvoTro.SettingsHelper", Encoding.UTF8.GetBytes("TorvoTro.Settings.Salt"), 1000).GetBytes(32);

        /// <summary>
        /// AES with a fresh IV in front of the cipher text, as Base64. Null or empty text is
        /// returned as it is.
        /// </summary>
        public static string EncryptedString(string text) {
            if (string.IsNullOrEmpty(text))
                return text;
            using (Aes aes = Aes.Create()) {
                aes.Key = Key;
                // A fresh IV on each call makes the same text encrypt to different output every
                // time.
                aes.GenerateIV();
                using (ICryptoTransform encryptor = aes.CreateEncryptor()) {
                    byte[] plain = Encoding.UTF8.GetBytes(text);
                    byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                    // Layout is IV then cipher. For "abc", 3 bytes are padded to one 16-byte
                    // block, so the result is 16 + 16 = 32 bytes, or 44 Base64 characters.
                    byte[] result = new byte[IV_LENGTH + cipher.Length];
                    aes.IV.CopyTo(result, 0);
                    cipher.CopyTo(result, IV_LENGTH);
                    return Convert.ToBase64String(result);
                }
            }
        }

        /// <summary>
        /// Reverses EncryptedString; text that was never encrypted throws.
        /// </summary>
        public static string DencryptedString(string text) {
            if (string.IsNullOrEmpty(text))
                return text;
            // Text that is not Base64 throws a FormatException here, before the length check.
            byte[] data = Convert.FromBase64String(text);
            // There must be an IV plus at least one whole 16-byte block. For example, 40 bytes
            // fails because 24 is not a multiple of 16, and 16 bytes fails because it holds no
            // cipher.
            if (data.Length <= IV_LENGTH || (data.Length - IV_LENGTH) % IV_LENGTH != 0)
                throw new CryptographicException("The text is not encrypted.");
            using (Aes aes = Aes.Create()) {
                aes.Key = Key;
                byte[] iv = new byte[IV_LENGTH];
                Array.Copy(data, iv, IV_LENGTH);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, IV_LENGTH, data.Length - IV_LENGTH));
            }
        }

        public static Settings ReadSettingFile(string fileName) {
            // Errors from a missing file or XML that does not fit Settings propagate to the
            // caller.
            using (var reader = new StreamReader(fileName))
                return (Settings)new XmlSerializer(typeof(Settings)).Deserialize(reader);
        }

        public static void WriteSettingFile(string fileName, Settings settings) {
            // StreamWriter replaces any existing file.
            using (var writer = new StreamWriter(fileName))
                new XmlSerializer(typeof(Settings)).Serialize(writer, settings);
        }
    }
}
