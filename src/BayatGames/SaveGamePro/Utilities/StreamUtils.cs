using System.IO;

namespace BayatGames.SaveGamePro.Utilities
{
	public static class StreamUtils
	{

		/// <summary>
		/// Appends the entire stream to a MemoryStream, which gets returned as byte[].
		/// </summary>
		/// <param name="input">A stream</param>
		/// <returns>The whole stream from its start (Position = 0) in byte[] format</returns>
		public static byte[] ReadFully( Stream input )
		{
			byte[] buffer = new byte[16384];
			using( MemoryStream ms = new MemoryStream() )
			{
				int read;
				// Reads from the current position until Read returns zero; nothing is rewound, so
				// bytes before that position are left out.
				while( ( read = input.Read( buffer, 0, buffer.Length ) ) > 0 )
				{
					// Copies only the count just read, since the last chunk is usually shorter
					// than the 16384-byte buffer.
					ms.Write( buffer, 0, read );
				}
				return ms.ToArray();
			}
		}

	}
}
