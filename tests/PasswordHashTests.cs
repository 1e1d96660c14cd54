/*
 * Unit tests for PasswordHash: they expect a fresh 20-byte salt per call, a hash equal to SHA-256
 * over the UTF-8 password bytes followed by the salt, and Compare returning false for a wrong
 * password, null inputs or a hash of another length.
 */
using System.Security.Cryptography;
using System.Text;
using Utils;
using Xunit;

public class PasswordHashTests
{
    [Fact]
    public void SaltIsNewAndTwentyBytes()
    {
        Assert.Equal(20, PasswordHash.getNextSalt().Length);
        Assert.NotEqual(PasswordHash.getNextSalt(), PasswordHash.getNextSalt());
    }

    [Fact]
    public void HashIsSha256OfPasswordThenSalt()
    {
        byte[] salt = { 1, 2, 3 };
        // The non-ASCII character ties the expected value to UTF-8, and the spread order puts
        // password bytes before salt bytes.
        Assert.Equal(SHA256.HashData([.. Encoding.UTF8.GetBytes("pässword"), .. salt]), PasswordHash.Hash("pässword", salt));
    }

    [Fact]
    public void CompareAcceptsRightPassword()
    {
        byte[] salt = PasswordHash.getNextSalt();
        Assert.True(PasswordHash.Compare("secret", salt, PasswordHash.Hash("secret", salt)));
    }

    [Fact]
    public void CompareRejectsWrongPasswordNullsAndOtherLength()
    {
        byte[] salt = PasswordHash.getNextSalt();
        byte[] hashed = PasswordHash.Hash("secret", salt);
        Assert.False(PasswordHash.Compare("Secret", salt, hashed));
        Assert.False(PasswordHash.Compare(null, salt, hashed));
        Assert.False(PasswordHash.Compare("secret", salt, null));
        // Dropping the last byte of the 32-byte SHA-256 digest checks that a length mismatch
        // yields false.
        Assert.False(PasswordHash.Compare("secret", salt, hashed[..31]));
    }
}
