/// <summary>
/// zip code used to create deflate streams.
/// </summary>

using System;
using System.Diagnostics.Contracts;

namespace Unity.IO.Compression {
    /// <summary>
    /// Writes deflate stored blocks, which hold raw bytes without compression.
    /// </summary>
    internal class CopyEncoder
    {
        private const int PaddingSize = 5;
        private const int MaxUncompressedBlockSize = 65536;

        public void GetBlock(DeflateInput input, OutputBuffer output, bool isFinal)
        {
            int inputFree = 0;

            if (input != null)
            {
                // Input is limited to the room left in output less 5 bytes: one for the header and
                // four for LEN and NLEN.
                inputFree = Math.Min(input.Count, output.FreeBytes - PaddingSize - output.BitsInBuffer);

                // Output buffer can be less than 5 bytes.
                if (inputFree > (MaxUncompressedBlockSize - PaddingSize))
                    inputFree = MaxUncompressedBlockSize - PaddingSize;
            }

            // Three bits: BFINAL, then block type 00 for stored.
            if (isFinal)
                output.WriteBits(3, 1);  // Final block = 1, block type = 0
            else
                output.WriteBits(3, 0);  // Not final block, block type = 0

            // Stored data must start on a byte boundary, so pending bits are flushed first.
            output.FlushBits();

            // A null input still writes an empty block, with LEN 0 and NLEN 0xFFFF.
            WriteLenNLen((ushort)inputFree, output);

            if (input != null && inputFree > 0)
            {
                output.WriteBytes(input.Buffer, input.StartIndex, inputFree);

                input.ConsumeBytes(inputFree);
            }
        }

        private void WriteLenNLen(ushort len, OutputBuffer output)
        {
            // LEN
            output.WriteUInt16(len);

            // NLEN (one's complement of LEN)
            ushort nlen = (ushort)~len;
            output.WriteUInt16(nlen);
        }
   }
}
