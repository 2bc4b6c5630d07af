using System;
using System.IO;

namespace Dotnet.Commons.IO
{
	/// <summary>
	/// Utilities to copy and read streams.
	/// </summary>
	public sealed class StreamUtils
	{
		private const int BUFFER_SIZE = 4096;

		private StreamUtils() {}

		/// <summary>
		/// Copy exactly count bytes from the input's current position to the output.
		/// </summary>
		/// <exception cref="EndOfStreamException">the input ends before count bytes</exception>
		public static void CopyExact(Stream input, Stream output, int count)
		{
			byte[] buffer = new byte[BUFFER_SIZE];
			while (count > 0)
			{
				int read = input.Read(buffer, 0, Math.Min(count, buffer.Length));
				if (read == 0)
				{
					throw new EndOfStreamException();
				}
				output.Write(buffer, 0, read);
				count -= read;
			}
		}

		/// <summary>
		/// Write all the bytes to the output.
		/// </summary>
		public static void Copy(byte[] bytes, Stream output)
		{
			output.Write(bytes, 0, bytes.Length);
		}

		/// <summary>
		/// Copy the input from its current position to its end into the output.
		/// </summary>
		/// <returns>the number of bytes copied</returns>
		public static int Copy(Stream input, Stream output)
		{
			byte[] buffer = new byte[BUFFER_SIZE];
			int total = 0;
			int read;
			while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
			{
				output.Write(buffer, 0, read);
				total += read;
			}
			return total;
		}

		/// <summary>
		/// Give the whole content of a stream, wherever its position stands; the position is kept.
		/// </summary>
		public static byte[] GetBytes(Stream stream)
		{
			long position = stream.Position;
			byte[] bytes = new byte[stream.Length];
			ReadExact(stream, bytes, 0, 0, bytes.Length);
			stream.Position = position;
			return bytes;
		}

		/// <summary>
		/// Read exactly count bytes from a position of the stream into the buffer.
		/// </summary>
		/// <param name="stream">stream to read</param>
		/// <param name="buffer">buffer to fill</param>
		/// <param name="streamOffset">position of the stream to read from</param>
		/// <param name="bufferOffset">index of the buffer to write the first byte at</param>
		/// <param name="count">number of bytes to read</param>
		/// <exception cref="EndOfStreamException">the stream ends before count bytes</exception>
		public static void ReadExact(Stream stream, byte[] buffer, long streamOffset, int bufferOffset, int count)
		{
			stream.Seek(streamOffset, SeekOrigin.Begin);
			while (count > 0)
			{
				int read = stream.Read(buffer, bufferOffset, count);
				if (read == 0)
				{
					throw new EndOfStreamException();
				}
				bufferOffset += read;
				count -= read;
			}
		}
	}
}
