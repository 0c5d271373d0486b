using System;
using System.Text;
using System.Security.Cryptography;

namespace Soldetia.Common.DEncrypt
{
	/// <summary>
	/// DEncrypt - a class for data encrypting with TripleDES.
	/// </summary>
	public class DEncrypt
	{
        public DEncrypt()
        {
        }

		/// <summary>
		/// Encrypt data and return a encrypted string.
		/// </summary>
		/// <param name="original">The string to be encrypted.</param>
		/// <returns>return encrypted string.</returns>
		public static string Encrypt(string original)
		{
			// Uses the same built-in key string as Decrypt(string), so text from here round-trips
			// only through the default-key overloads.
			return Encrypt(original, "DEFAULT_KEY_PLACEHOLDER");
		}

		/// <summary>
		/// Decrypt a crypto string and return a original string.
		/// </summary>
		/// <param name="original">The encrypted string.</param>
		/// <returns>return deciphertext.</returns>
		public static string Decrypt(string original) 
		{ 
			return Decrypt(original, "DEFAULT_KEY_PLACEHOLDER", Encoding.Default); 
		} 

		/// <summary>
		/// Encrypt data and return a encrypted string.
		/// </summary>
		/// <param name="original">The string to be encrypted.</param>
		/// <param name="key">The key for the algorithm to use for encryption. </param>
		/// <returns>return a encrypted string.</returns>
		public static string Encrypt(string original, string key) 
        {
			byte[] encrypted;
			// Encoding.Default depends on the machine and runtime. Text encrypted on one system
			// decrypts correctly only where the decoder uses the same encoding.
			byte[] original_b = Encoding.Default.GetBytes(original); 
			byte[] key_b = Encoding.Default.GetBytes(key); 

			encrypted = Encrypt(original_b, key_b);
			
			// Base64 keeps the cipher bytes text-safe. Decrypt reverses it with
			// Convert.FromBase64String.
			return Convert.ToBase64String(encrypted, 0, encrypted.Length); 
		}

		/// <summary>
		/// Decrypt a crypto string and return a original string.
		/// </summary>
		/// <param name="original">The encrypted string.</param>
		/// <param name="key">The key for the algorithm to use for decryption. </param>
		/// <returns>return decrypted string.</returns>
        public static string Decrypt(string original, string key) { return Decrypt(original, key, Encoding.Default); }

		/// <summary>
		/// Decrypt a crypto string and return a original string with a encoding.
		/// </summary>
		/// <param name="encrypted">The encrypted string.</param>
		/// <param name="key">The key for the algorithm to use for decryption. </param>
		/// <param name="encoding">The encoding.</param>
		/// <returns>return decrypted string.</returns>
		public static string Decrypt(string encrypted, string key, Encoding encoding) 
		{ 
			// Input that is not valid Base64 throws FormatException here, before any decryption.
			byte[] encrypted_b = Convert.FromBase64String(encrypted); 
			// The key is always encoded with Encoding.Default, ignoring the encoding parameter, so
			// key bytes match those produced by Encrypt.
			byte[] key_b = Encoding.Default.GetBytes(key); 

			return encoding.GetString(Decrypt(encrypted_b, key_b));
		}
		
		/// <summary>
		/// Decrypt a crypto string and return a original string.
		/// </summary>
		/// <param name="encrypted">The encrypted string.</param>
        /// <remarks>Uses the default key.</remarks>
		/// <returns>return decrypted string.</returns>
		public static byte[] Decrypt(byte[] encrypted) 
		{ 
			byte[] key = Encoding.Default.GetBytes("DEFAULT_KEY_PLACEHOLDER");
			return Decrypt(encrypted, key); 
		}

	    
		/// <summary>
		/// Encrypt data and return a encrypted string.
		/// </summary>
		/// <param name="original">The string to be encrypted.</param>
        /// <remarks>Uses the default key.</remarks>
		/// <returns>return a encrypted string.</returns>
		public static byte[] Encrypt(byte[] original) 
		{ 
			byte[] key =Encoding.Default.GetBytes("DEFAULT_KEY_PLACEHOLDER");
			return Encrypt(original, key); 
		} 

		/// <summary>
		/// Make a md5 key from a given string.
		/// </summary>
		/// <param name="original">The string to be used create md5 key.</param>
		/// <returns>return md5 key.</returns>
		public static byte[] MakeMD5(byte[] original) 
		{ 
			MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider(); 

			byte[] keyhash = hashmd5.ComputeHash(original); 
			hashmd5 = null;

			return keyhash; 
		}

		
		/// <summary>
		/// Encrypt data and return a encrypted string.
		/// </summary>
		/// <param name="original">The string to be encrypted.</param>
		/// <param name="key">The key for the algorithm to use for encryption. </param>
		/// <returns>return a encrypted string.</returns>
        public static byte[] Encrypt(byte[] original, byte[] key)
		{ 
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();

			// MD5 yields 16 bytes, a valid TripleDES key length, so a key string of any length is
			// accepted.
			des.Key = MakeMD5(key); 
			// Mode must be the same in Encrypt and Decrypt. Padding stays at the provider default
			// (PKCS7), so output is a multiple of 8 bytes: 5 bytes in gives 8 out, 8 bytes in
			// gives 16 out.
			des.Mode = CipherMode.ECB; 
			
			return des.CreateEncryptor().TransformFinalBlock(original, 0, original.Length); 
		}

		/// <summary>
		/// Decrypt a crypto string and return a original string.
		/// </summary>
        /// <param name="encrypted">The encrypted string.</param>
		/// <param name="key">The key for the algorithm to use for decryption. </param>
		/// <returns>return decrypted string.</returns>
        public static byte[] Decrypt(byte[] encrypted, byte[] key)
		{ 
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();

			des.Key = MakeMD5(key); 
			des.Mode = CipherMode.ECB; 
			
			// A wrong key, a mode mismatch or a length that is not a multiple of 8 normally raises
			// CryptographicException here.
			return des.CreateDecryptor().TransformFinalBlock(encrypted, 0, encrypted.Length); 
		}
	}
}
