/*
 * Hashes the first argument with a fresh salt, prints salt and hash as hex, then checks the second
 * argument against them.
 */
using System;
using Utils;

byte[] salt = PasswordHash.getNextSalt();
byte[] hashed = PasswordHash.Hash(args[0], salt);
Console.WriteLine("salt: " + Convert.ToHexString(salt));
Console.WriteLine("hash: " + Convert.ToHexString(hashed));
Console.WriteLine(PasswordHash.Compare(args[1], salt, hashed));
