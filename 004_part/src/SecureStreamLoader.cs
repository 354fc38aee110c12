/*
 * Reads a framed stream: a 16-bit length, that many header bytes XORed with a repeating 4-byte
 * mask, then a payload running to the end of the stream. The unmasked header holds a skipped
 * string, encryption and compression flags, a signature block and optional DES key material. When
 * the header carries no key, the key comes from the executing assembly's 160-byte public key,
 * which ToRsaParameters also turns into an RSA key for checking a SHA-1 signature over the output.
 * The payload is decrypted if flagged, then passed through m.pk or CopyStream into a MemoryStream,
 * which is returned at position 0.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

[Obfuscation(Feature = "dead code", Exclude = true, StripAfterObfuscation = false)]
internal sealed class SecureStreamLoader {
	/// <summary>
	/// BytesMatch compares these against the key blob in ToRsaParameters: the first at offset 20
	/// for 160-byte blobs, the second at offset 8 for any other length.
	/// </summary>
	private static byte[] publicKeyMagic;
	private static byte[] privateKeyMagic;

	static SecureStreamLoader() {
		publicKeyMagic = new byte[] { 82, 83, 65, 49 };
		privateKeyMagic = new byte[] { 82, 83, 65, 50 };
	}

	public static Stream DecryptStream(Stream n) {
		BinaryReader reader = new BinaryReader(n);
		DESCryptoServiceProvider des = new DESCryptoServiceProvider();
		ushort cipher_length = reader.ReadUInt16();
		byte[] cipher = new byte[cipher_length];
		reader.Read(cipher, 0, cipher_length);
		byte[] mask = new byte[4];
		reader.Read(mask, 0, 4);

		// The mask repeats every four bytes, so header byte 5 uses mask[1].
		for (int i = 0; i < cipher_length; i++) {
			cipher[i] = (byte)(cipher[i] ^ mask[i % 4]);
		}

		BinaryReader cipher_reader = new BinaryReader(new MemoryStream(cipher, false));
		// The string is discarded but must still be read to reach the flags after it.
		cipher_reader.ReadString();
		bool is_encrypt = cipher_reader.ReadBoolean();
		bool is_deflate = cipher_reader.ReadBoolean();
		int signatureLength = cipher_reader.ReadInt32();
		byte[] signatureBlock = new byte[signatureLength];
		cipher_reader.Read(signatureBlock, 0, signatureLength);
		bool has_key = cipher_reader.ReadBoolean();
		int keyLength = cipher_reader.ReadByte();
		byte[] key = new byte[keyLength];
		RSACryptoServiceProvider rsa = null;

		// rsa is created only on this path, so the signature is checked only when the header
		// carries no key.
		if(!has_key) {
			byte[] publicKeyToken = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
			if(publicKeyToken == null || publicKeyToken.Length != 160) {
				throw new InvalidOperationException();
			}

			// keyLength comes from a single byte, but copying from offset 12 of a 160-byte blob
			// allows at most 148 bytes before BlockCopy throws.
			Buffer.BlockCopy(publicKeyToken, 12, key, 0, keyLength);
			key[5] = (byte)(key[5] | 0x80);

			rsa = new RSACryptoServiceProvider();
			RSAParameters rsaKeyInfo = ToRsaParameters(publicKeyToken);
			rsa.ImportParameters(rsaKeyInfo);
		}

		if(is_encrypt) {
			if(has_key) {
				// Header order on the encrypted path is key bytes, if present, then a one-byte IV
				// length, then the IV.
				cipher_reader.Read(key, 0, keyLength);
			}
			int ivLength = cipher_reader.ReadByte();
			byte[] iv = new byte[ivLength];
			cipher_reader.Read(iv, 0, ivLength);
			des.IV = iv;
			des.Key = key;
		}
		MemoryStream ms = new MemoryStream();

		if(is_encrypt) {
			// Reads from the base stream, so the payload is whatever follows the header in n.
			CryptoStream cs = new CryptoStream(reader.BaseStream, des.CreateDecryptor(), CryptoStreamMode.Read);
			try {
				if(is_deflate) {
					m.pk(cs, ms);
				} else {
					CopyStream(cs, ms);
				}
			} finally {
				if(cs != null) {
					((IDisposable)cs).Dispose();
				}
			}
		} else {
			if(is_deflate) {
				m.pk(reader.BaseStream, ms);
			} else {
				CopyStream(reader.BaseStream, ms);
			}
		}

		if (rsa != null) {
			// The hash covers the whole output, so reading must start at offset 0.
			ms.Position = 0;
			if(!VerifyHash(rsa, ms, signatureBlock)) {
				throw new InvalidOperationException();
			}
		}
		ms.Position = 0;

		return ms;
	}

	/// <summary>
	/// Returns null instead of throwing when the range runs past the end.
	/// </summary>
	private static byte[] SubArray(byte[] data, int index, int length){
		if(data == null) {
			return null;
		}

		if(data.Length < (index + length)) {
			return null;
		}

		byte[] result = new byte[length];
		Array.Copy(data, index, result, 0, length);
		return result;
	}

	private static void CopyStream(Stream src, Stream dest)
	{
		byte[] buffer = new byte[4096];
		int bytesRead;

		while ((bytesRead = src.Read(buffer, 0, buffer.Length)) > 0){
			dest.Write(buffer, 0, bytesRead);
		}
	}

	private static RSAParameters ToRsaParameters(byte[] rsaPublicKeyBlob)
	{
		// Public layout traced: exponent at 28–31, modulus at 32–159, filling exactly 160 bytes;
		// the private layout ends with D at 468–595.
		bool isPublicKey = rsaPublicKeyBlob.Length == 160;

		if (isPublicKey) {
			if (!BytesMatch(rsaPublicKeyBlob, publicKeyMagic, 20)) {
				return new RSAParameters();
			}
		} else {
			if (!BytesMatch(rsaPublicKeyBlob, privateKeyMagic, 8)) {
				return new RSAParameters();
			}
		}

		RSAParameters rsaParameters = new RSAParameters();
		int startBlob = isPublicKey ? 20 : 8;
		startBlob += 8;

		int bitLength = 4;
		rsaParameters.Exponent = SubArray(rsaPublicKeyBlob, startBlob, bitLength);
		// Each field is reversed into the big-endian order RSAParameters uses.
		Array.Reverse(rsaParameters.Exponent);
		startBlob += bitLength;

		bitLength = 128;
		rsaParameters.Modulus = SubArray(rsaPublicKeyBlob, startBlob, bitLength);
		Array.Reverse(rsaParameters.Modulus);

		if (isPublicKey) {
			return rsaParameters;
		}
		startBlob += bitLength;

		bitLength = 64;
		rsaParameters.P = SubArray(rsaPublicKeyBlob, startBlob, bitLength);
		Array.Reverse(rsaParameters.P);
		startBlob += bitLength;

		rsaParameters.Q = SubArray(rsaPublicKeyBlob, startBlob, bitLength);
		Array.Reverse(rsaParameters.Q);
		startBlob += bitLength;

		rsaParameters.DP = SubArray(rsaPublicKeyBlob, startBlob, bitLength);
		Array.Reverse(rsaParameters.DP);
		startBlob += bitLength;

		rsaParameters.DQ = SubArray(rsaPublicKeyBlob, startBlob, bitLength);
		Array.Reverse(rsaParameters.DQ);
		startBlob += bitLength;

		rsaParameters.InverseQ = SubArray(rsaPublicKeyBlob, startBlob, bitLength);
		Array.Reverse(rsaParameters.InverseQ);
		startBlob += bitLength;

		bitLength = 128;
		rsaParameters.D = SubArray(rsaPublicKeyBlob, startBlob, bitLength);
		Array.Reverse(rsaParameters.D);

		return rsaParameters;
	}

	/// <summary>
	/// Has no bounds check, so bytes must hold at least data_start plus key.Length entries.
	/// </summary>
	private static bool BytesMatch(byte[] bytes, byte[] key, int data_start) {
		for (int i = 0; i < key.Length; i++) {
			if (bytes[i + data_start] != key[i]) {
				return false;
			}
		}
		return true;
	}

	private static bool VerifyHash(RSACryptoServiceProvider rsa, Stream stream, byte[] signature){
		SHA1CryptoServiceProvider sha = new SHA1CryptoServiceProvider();
		byte[] hash = sha.ComputeHash(stream);
		return rsa.VerifyHash(hash, null, signature);
	}
}
