// The Android stand-in: Java.Security digests and random numbers, on .NET's cryptography.
using System.Security.Cryptography;

namespace Java.Security
{
    public class MessageDigest : Java.Lang.Object
    {
        private readonly HashAlgorithm hash;
        private readonly System.IO.MemoryStream data = new System.IO.MemoryStream();
        private MessageDigest(HashAlgorithm hash) { this.hash = hash; }
        public static MessageDigest GetInstance(string algorithm) => new MessageDigest(algorithm.ToUpperInvariant().Replace("-", "") switch
        {
            "SHA" or "SHA1" => SHA1.Create(),
            "SHA256" => SHA256.Create(),
            "MD5" => MD5.Create(),
            _ => throw new NoSuchAlgorithmException(algorithm + " MessageDigest not available"),
        });
        public void Update(byte[] input) => data.Write(input, 0, input.Length);
        public byte[] Digest() { var r = hash.ComputeHash(data.ToArray()); data.SetLength(0); return r; }
        public byte[] Digest(byte[] input) { Update(input); return Digest(); }
    }

    public class NoSuchAlgorithmException : Java.Lang.Exception { public NoSuchAlgorithmException(string message) : base(message) { } }

    public class SecureRandom : Java.Lang.Object
    {
        /// <summary>
        /// A bound of zero or less throws ArgumentOutOfRangeException here, where Java's nextInt
        /// throws IllegalArgumentException.
        /// </summary>
        public int NextInt(int bound) => RandomNumberGenerator.GetInt32(bound);
    }
}
