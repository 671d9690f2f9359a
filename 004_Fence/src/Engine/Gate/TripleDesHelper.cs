namespace Fence.Engine.Gate {
	using System.IO;
	using System.Security.Cryptography;

	/// <summary>
	/// Encrypts and decrypts data with Triple DES (CBC mode, PKCS7 padding).
	/// </summary>
	public static class TripleDesHelper {
		/// <summary>
		/// Encrypts <paramref name="data"/> with a 16- or 24-byte key and an 8-byte IV.
		/// </summary>
		public static byte[] Encrypt( byte[] data, byte[] key, byte[] iv ) {
			using( TripleDESCryptoServiceProvider tdes = Create() )
			using( ICryptoTransform transform = tdes.CreateEncryptor( key, iv ) )
				return Transform( data, transform );
		}

		/// <summary>
		/// Decrypts data made by <see cref="Encrypt"/> with the same key and IV.
		/// </summary>
		public static byte[] Decrypt( byte[] data, byte[] key, byte[] iv ) {
			using( TripleDESCryptoServiceProvider tdes = Create() )
			using( ICryptoTransform transform = tdes.CreateDecryptor( key, iv ) )
				return Transform( data, transform );
		}

		private static TripleDESCryptoServiceProvider Create() {
			TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
			tdes.Mode = CipherMode.CBC;
			tdes.Padding = PaddingMode.PKCS7;
			return tdes;
		}

		private static byte[] Transform( byte[] data, ICryptoTransform transform ) {
			using( MemoryStream ms = new MemoryStream() ) {
				using( CryptoStream cs = new CryptoStream( ms, transform, CryptoStreamMode.Write ) ) {
					cs.Write( data, 0, data.Length );
					cs.FlushFinalBlock();
				}
				return ms.ToArray();
			}
		}
	}
}
