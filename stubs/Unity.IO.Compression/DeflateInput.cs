// Stands in for DeflateInput of Unity.IO.Compression (the managed deflate port that CopyEncoder
// comes from): the bytes still to be written, as a window on a buffer. Only what CopyEncoder and
// CAAdnetworkUtils use.
namespace Unity.IO.Compression
{
	internal class DeflateInput
	{
		public byte[] Buffer { get; set; }
		public int StartIndex { get; set; }
		public int Count { get; set; }

		public void ConsumeBytes(int n)
		{
			StartIndex += n;
			Count -= n;
		}
	}
}
