namespace Fence.Engine.Tools {
	using System.Text;
	using System.Security.Cryptography;

	/// <summary>
	/// Класс предоставляет методы для вычисления хеша объекта заданого типа.
	/// </summary>
	public static class HashMaker {
		/// <summary>
		/// Метод высчитывает MD5 хеш для заданного массива байт
		/// </summary>
		/// <param name="Data">Массив байт.</param>
		/// <returns>Возвращает массив байт, представляющий <paramref name="Data"/> в формате MD5.</returns>
		public static byte[] MakeMD5( byte[] Data ) {
			// Returns a 16-byte digest; a null array throws.
			using( MD5 md5 = MD5.Create() )
				return md5.ComputeHash( Data );
		}

		/// <summary>
		/// Метод высчитывает MD5 хеш для указанной строки.
		/// </summary>
		/// <param name="Data">Строка.</param>
		/// <returns>Возвращает массив байт, представляющий <paramref name="Data"/> в формате MD5.</returns>
		public static byte[] MakeMD5( string Data ) {
			// The string is hashed as UTF-8, so the same text always gives the same hash
			// regardless of the system code page.
			using( MD5 md5 = MD5.Create() )
				return md5.ComputeHash( Encoding.UTF8.GetBytes( Data ) );
		}

		/// <summary>
		/// Метод проверяет, совпадают ли предоставленные хеши.
		/// </summary>
		/// <param name="hash1">Хеш 1.</param>
		/// <param name="hash2">Хеш 2.</param>
		/// <returns>Возвращает TRUE при совпадении хешей, в противном случае — FALSE.</returns>
		public static bool CheckHashes( byte[] hash1, byte[] hash2 ) {
			// Null input on either side counts as a mismatch, never as an error.
			if( hash1 == null || hash2 == null ) {
				//
				// Отсутствуют данные.
				//
				return false;
			}

			// Two empty arrays are treated as different, so an empty hash never matches.
			if( hash1.Length == 0 ) {
				//
				// Байты данных хеша отсутствуют.
				//
				return false;
			}

			if( hash1.Length != hash2.Length ) {
				//
				// Хеши имеют разную длину.
				//
				return false;
			}

			// The loop returns at the first differing byte, so the run time depends on where the
			// hashes differ.
			for( int i = 0 ; i < hash1.Length ; i++ ) {
				//
				// Сравниваем байты хеша.
				//
				if( hash1[i] != hash2[i] ) {
					//
					// Хеши не равны.
					//
					return false;
				}
			}

			//
			// Хеши равны.
			//
			return true;
		}
	}
}
