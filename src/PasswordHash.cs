/*
 * Salts and hashes passwords with SHA-256 and checks a password against a stored hash: getNextSalt
 * gives 20 random bytes, Hash digests the UTF-8 password followed by the salt, and Compare
 * rehashes with the same salt and matches bytes.
 */
using System.Security.Cryptography;
using System.Text;

namespace Utils
{
    public class PasswordHash
    {
        static RandomNumberGenerator random = RandomNumberGenerator.Create();
        public static byte[] getNextSalt()
        {
            byte[] salt = new byte[20];
            random.GetBytes(salt);
            return salt;
        }
        public static byte[] Hash(string password, byte[] salt)
        {
            using HashAlgorithm sha = new SHA256Managed();
            byte[] passwordBytes = Encoding.UTF8.GetBytes(password);
            // The buffer holds the password bytes first, then the salt; a 3-byte password with a
            // 20-byte salt gives 23 bytes.
            byte[] prependedPassword = new byte[passwordBytes.Length + salt.Length];
            for (int i = 0; i < passwordBytes.Length; i++)
            {
                prependedPassword[i] = passwordBytes[i];
            }
            for (int i = 0; i < salt.Length; i++)
            {
                prependedPassword[passwordBytes.Length + i] = salt[i];
            }
            return sha.ComputeHash(prependedPassword);
        }

        public static bool Compare(string password, byte[] salt, byte[] hashed)
        {
            if (password == null) return false;
            if (hashed == null) return false;
            var ret = Hash(password, salt);
            if (ret.Length != hashed.Length)
            {
                return false;
            }
            else
            {
                int diff = 0;
                for (int i = 0; i < ret.Length; i++)
                {
                    // OR-ing every XOR keeps any mismatch, so the loop reads all bytes instead of
                    // stopping at the first difference.
                    diff |= ret[i] ^ hashed[i];
                }
                return diff == 0;
            }
        }
    }
}
