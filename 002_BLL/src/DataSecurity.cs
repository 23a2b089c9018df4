/*
 * Hashes a string with MD5 into uppercase hex, and compares two strings ordinally while ignoring
 * case. ManagerLogic calls the comparison at login.
 */
using System;
using System.Security.Cryptography;
using System.Text;
namespace BLL
{
    public static class DataSecurity
    {
        public static string GetMd5Hash(string input)  /*加密*/
        {

            //Create a new instance of the MD5CryptoServiceProvider object

            MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider();



            // Encoding.Default depends on the runtime and the system settings, so non-ASCII input
            // may give a different hash elsewhere.
            byte[] data = md5Hasher.ComputeHash

                (Encoding.Default.GetBytes(input)); //计算出输入的哈希值/MD5值

            // Dashed pairs such as "0A-1F" become "0A1F", which gives 32 characters for the
            // 16-byte digest.
            return BitConverter.ToString(data).Replace("-", "");

        }

        public static bool VerifyMd5Hash

            (string input, string hash)/*校验*/
        {

            StringComparer comparer = StringComparer.OrdinalIgnoreCase;

            if (0 == comparer.Compare(input, hash))
            {
                return true;

            }

            else
            {
                return false;

            }
        }
    }
}
