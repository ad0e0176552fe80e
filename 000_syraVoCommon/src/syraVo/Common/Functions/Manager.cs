using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace syraVo.Common.Functions
{
    /// <summary>
    /// Helpers shared by the products: names and folders of the running program, and the
    /// encryption of stored strings.
    /// </summary>
    public static class Manager
    {
        // Key material for the stored strings; each value gets its own random IV, stored in front
        // of the cipher text.
        private static readonly byte[] Key = new Rfc2898DeriveBytes("syraVo.Common.Functions.Manager",
            Encoding.UTF8.GetBytes("syraVo-salt"), 1000).GetBytes(32);

        public static string GetApplicationProductName()
        {
            Assembly entry = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            var product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(entry, typeof(AssemblyProductAttribute));
            return product != null ? product.Product : entry.GetName().Name;
        }

        public static string GetExeDir()
        {
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// The product's folder in the user's local application data, plus pSubFolder; created
        /// when missing.
        /// </summary>
        public static string GetLocalUserAppDir(string pSubFolder)
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), GetApplicationProductName(), pSubFolder);
            Directory.CreateDirectory(dir);
            return dir.TrimEnd(Path.DirectorySeparatorChar);
        }

        public static string Encrypt(string pPlainText)
        {
            if (String.IsNullOrEmpty(pPlainText)) return "";
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                byte[] plain = Encoding.UTF8.GetBytes(pPlainText);
                byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
                byte[] stored = new byte[aes.IV.Length + cipher.Length];
                aes.IV.CopyTo(stored, 0);
                cipher.CopyTo(stored, aes.IV.Length);
                return Convert.ToBase64String(stored);
            }
        }

        public static string Decrypt(string pCipherText)
        {
            if (String.IsNullOrEmpty(pCipherText)) return "";
            byte[] stored = Convert.FromBase64String(pCipherText);
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(stored, iv, iv.Length);
                aes.IV = iv;
                byte[] plain = aes.CreateDecryptor().TransformFinalBlock(stored, iv.Length, stored.Length - iv.Length);
                return Encoding.UTF8.GetString(plain);
            }
        }
    }
}
