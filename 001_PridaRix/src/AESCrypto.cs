using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

// AES (CBC, PKCS7) of the save files. The 256-bit key is the SHA-256 of the key string; each
// encryption takes a fresh IV and writes it in front of the cipher text.
public class AESCrypto {
	const int IV_SIZE = 16;

	static byte[] deriveKey(string key) {
		using (SHA256 sha = SHA256.Create()) {
			return sha.ComputeHash(Encoding.UTF8.GetBytes(key));
		}
	}

	public static byte[] EncryptString(byte[] plain, string key) {
		using (Aes aes = Aes.Create()) {
			aes.Key = deriveKey(key);
			aes.GenerateIV();
			using (ICryptoTransform enc = aes.CreateEncryptor()) {
				byte[] cipher = enc.TransformFinalBlock(plain, 0, plain.Length);
				byte[] result = new byte[IV_SIZE + cipher.Length];
				Buffer.BlockCopy(aes.IV, 0, result, 0, IV_SIZE);
				Buffer.BlockCopy(cipher, 0, result, IV_SIZE, cipher.Length);
				return result;
			}
		}
	}

	// resultLen gets the number of plain bytes; a wrong key or a damaged file throws CryptographicException.
	public static byte[] DecryptString(byte[] data, string key, ref int resultLen) {
		if (data.Length < IV_SIZE) {
			throw new CryptographicException("AESCrypto: data too short");
		}
		using (Aes aes = Aes.Create()) {
			aes.Key = deriveKey(key);
			byte[] iv = new byte[IV_SIZE];
			Buffer.BlockCopy(data, 0, iv, 0, IV_SIZE);
			aes.IV = iv;
			using (ICryptoTransform dec = aes.CreateDecryptor()) {
				byte[] plain = dec.TransformFinalBlock(data, IV_SIZE, data.Length - IV_SIZE);
				resultLen = plain.Length;
				return plain;
			}
		}
	}
}
