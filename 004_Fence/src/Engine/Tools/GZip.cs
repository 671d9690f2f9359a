namespace Fence.Engine.Tools {
	using System.IO;
	using System.IO.Compression;
	using System.Linq;

	/// <summary>
	/// Класс предоставляет функционал для работы с GZip.
	/// </summary>
	public static class GZip {
		/// <summary>
		/// Метод упаковывает данные
		/// </summary>
		/// <param name="Data">Данные.</param>
		/// <returns>Возвращает сжатые данные.</returns>
		public static byte[] Compress( byte[] Data ) {
			// The input is copied into a stream so that CopyStream can read it in chunks; a null
			// Data throws here.
			using( MemoryStream memory = new MemoryStream() ) {
				memory.Write( Data, 0, Data.Length );
				memory.Flush();
				memory.Seek( 0, SeekOrigin.Begin );

				using( MemoryStream stream = new MemoryStream() ) {
					using( GZipStream gzip = new GZipStream( stream, CompressionMode.Compress ) ) {
						CopyStream( memory, gzip );
						// The GZip stream must be closed before ToArray, otherwise the trailing
						// block and footer are missing from the output.
						gzip.Close();
					}

					memory.Close();
					stream.Close();

					// ToArray still works on a closed MemoryStream, so reading after Close is
					// valid.
					return stream.ToArray();
				}
			}
		}

		/// <summary>
		/// Метод распаковывает данные.
		/// </summary>
		/// <param name="Data">Данные.</param>
		/// <returns>Возвращает распакованные данные.</returns>
		public static byte[] Decompress( byte[] Data ) {
			using( MemoryStream memory = new MemoryStream() ) {
				memory.Write( Data, 0, Data.Length );
				memory.Flush();
				memory.Seek( 0, SeekOrigin.Begin );

				using( MemoryStream stream = new MemoryStream() ) {
					// Invalid GZip data throws InvalidDataException while reading; nothing here
					// catches it.
					using( GZipStream gzip = new GZipStream( memory, CompressionMode.Decompress ) ) {

						CopyStream( gzip, stream );
						gzip.Flush();
					}

					stream.Flush();

					return stream.ToArray();
				}
			}
		}

		/// <summary>
		/// Метод копирует данные входного потока в выходной поток.
		/// </summary>
		/// <param name="input">Входной поток.</param>
		/// <param name="output">Выходной поток.</param>
		private static void CopyStream( Stream input, Stream output ) {
			// Copies in 1024-byte chunks until Read returns 0; an empty input writes nothing.
			byte[] buffer = new byte[1024];
			int len;

			do {
				len = input.Read( buffer, 0, buffer.Length );

				if( len <= 0 ) {
					break;
				}

				output.Write( buffer, 0, len );
			} while( true );

			output.Flush();
		}
	}
}
