// Stands in for OutputBuffer of Unity.IO.Compression (the managed deflate port that CopyEncoder
// comes from): writes bits, least significant first as deflate wants, and bytes into a given
// array. Only what CopyEncoder and CAAdnetworkUtils use.
namespace Unity.IO.Compression
{
	internal class OutputBuffer
	{
		private readonly byte[] buffer;
		private int pos;
		private uint bitBuf;
		private int bitCount;

		public OutputBuffer(byte[] output)
		{
			buffer = output;
		}

		public int BytesWritten => pos;

		public int FreeBytes => buffer.Length - pos;

		/// <summary>
		/// The bytes that the bits not yet written will take.
		/// </summary>
		public int BitsInBuffer => (bitCount + 7) / 8;

		public void WriteBits(int n, uint bits)
		{
			bitBuf |= bits << bitCount;
			bitCount += n;
			while (bitCount >= 8)
			{
				buffer[pos++] = (byte)bitBuf;
				bitBuf >>= 8;
				bitCount -= 8;
			}
		}

		public void FlushBits()
		{
			if (bitCount > 0)
			{
				buffer[pos++] = (byte)bitBuf;
			}
			bitBuf = 0;
			bitCount = 0;
		}

		public void WriteUInt16(ushort value)
		{
			buffer[pos++] = (byte)value;
			buffer[pos++] = (byte)(value >> 8);
		}

		public void WriteBytes(byte[] byteArray, int offset, int count)
		{
			System.Array.Copy(byteArray, offset, buffer, pos, count);
			pos += count;
		}
	}
}
