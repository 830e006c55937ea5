/*
 * Produces prefixed lowercase hex MD5 digests of strings and caches each input's digest in a
 * dictionary that GetHashDictionary hands back. One MD5 instance is made in the constructor and
 * reused. When hashing throws, the input is logged and returned unchanged and nothing is cached;
 * VerifyMd5Hash goes through the same path before comparing.
 */
using log4net;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Text;

namespace _quadatro.Helpers
{
    class MD5_Hash
    {
        private MD5 md5Hash { get; set; }
        public static string HashIndicator = "HASHED_VALUE_0x";
        private ILog log;

        internal MD5_Hash(ILog log)
        {

            md5Hash = MD5.Create();
            this.log = log;
        }

        private Dictionary<string, string> dictMD5_Hash = new Dictionary<string, string>();



        internal string GetMd5Hash(string Input)
        {
            try
            {
                // A null input makes ContainsKey throw ArgumentNullException, which the catch
                // turns into a warning and a null return.
                if (dictMD5_Hash.ContainsKey(Input))
                    return dictMD5_Hash[Input];

                if (string.IsNullOrEmpty(Input))
                    return Input;

                byte[] bytesHash = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(Input));
                StringBuilder stringBuilder = new StringBuilder();

                stringBuilder.Append(HashIndicator);

                // Each of the 16 digest bytes becomes two lowercase hex digits, giving the prefix
                // followed by 32 characters.
                for (int i = 0; i < bytesHash.Length; i++)
                    stringBuilder.Append(bytesHash[i].ToString("x2"));

                dictMD5_Hash.Add(Input, stringBuilder.ToString());
                return stringBuilder.ToString();
            }
            catch
            {
                // This is an error is the group policy editor is setup for 'System Cryptography: Use FIPS compliant algorithms for encryption, hashing, and signing'
                log.WarnFormat("Unable to hash '{0}' returning unhashed value of '{1}' for data collection", Input, Input);
                return Input;
            }
        }

        internal bool VerifyMd5Hash(string input, string hash)
        {
            string hashOfInput = GetMd5Hash(input);
            StringComparer comparer = StringComparer.OrdinalIgnoreCase;

            // The comparison ignores case, so a digest written in uppercase hex, prefix included,
            // still matches.
            if (0 != comparer.Compare(hashOfInput, hash))
                return false;

            return true;

        }

        internal Dictionary<string, string> GetHashDictionary() {

            // The cache object itself is returned, so a caller that changes it changes later
            // GetMd5Hash results.
            return dictMD5_Hash;
        
        }
    }
}
