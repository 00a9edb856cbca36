namespace Unity.IO.Compression
{
    using System;

    internal class CopyEncoder
    {
        public CopyEncoder()
        {
        }

        /// <summary>
        /// Writes one stored (uncompressed) deflate block; null input gives an empty block with
        /// length 0.
        /// </summary>
        public void GetBlock(DeflateInput input, OutputBuffer output, bool isFinal)
        {
            int count = 0;
            if (input != null)
            {
                // Free space leaves room for padding and for bits still pending in the buffer.
                count = Math.Min(input.Count, output.FreeBytes - PaddingSize - output.BitsInBuffer); // Leave only a padding size and sufficient space for header info
                // LEN is 16 bits, so the block is capped at 65531 bytes, under 65535.
                if (count > MaxUncompressedBlockSize - PaddingSize) // Maximum size of Uncompressed blocks is 65536 bytes. Modify size according to padding.
                {
                    count = MaxUncompressedBlockSize - PaddingSize;
                }
            }

            // write header
            if (isFinal)
            {
                // Three bits: the final flag then block type 00, meaning stored.
                output.WriteBits(3, 1); // 001 (final)
            }
            else
            {
                output.WriteBits(3, 0); // 000 (not final)
            }
            // Stored data must start on a byte boundary, so pending bits are flushed first.
            output.FlushBits(); // pad out to byte boundary

            // writer Len and Nlen
            WriteLenNLen((ushort)count, output);

            // write bytes
            if (input != null && count > 0)
            {
                output.WriteBytes(input.Buffer, input.StartIndex, count);
                // Input advances only by what was written; the rest waits for the next block.
                input.ConsumeBytes(count);
            }
        }

        private void WriteLenNLen(ushort len, OutputBuffer output)
        {
            output.WriteUInt16(len);
            // NLEN is the ones' complement of LEN so readers can check it; LEN 5 gives 0xFFFA.
            output.WriteUInt16((ushort)~len);
        }

        private const int PaddingSize = 5;
        private const int MaxUncompressedBlockSize = 65536;
    }
}
