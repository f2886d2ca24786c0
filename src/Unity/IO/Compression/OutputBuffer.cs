namespace Unity.IO.Compression {
    /// <summary>
    /// Writes bits and bytes into a caller's array, bits least significant first, as deflate
    /// (RFC 1951) stores them.
    /// </summary>
    internal class OutputBuffer
    {
        private byte[] byteBuffer;
        private int pos;
        private uint bitBuf;
        private int bitCount;

        public void UpdateBuffer(byte[] output)
        {
            byteBuffer = output;
            pos = 0;
        }

        public int BytesWritten { get { return pos; } }

        public int FreeBytes { get { return byteBuffer.Length - pos; } }

        // The bytes that the bits still held take once written.
        public int BitsInBuffer { get { return (bitCount + 7) / 8; } }

        public void WriteBits(int n, uint bits)
        {
            bitBuf |= bits << bitCount;
            bitCount += n;
            while (bitCount >= 8)
            {
                byteBuffer[pos++] = (byte)bitBuf;
                bitBuf >>= 8;
                bitCount -= 8;
            }
        }

        // Pads the bits held to a byte boundary and writes them.
        public void FlushBits()
        {
            if (bitCount > 0)
                WriteBits(8 - bitCount, 0);
        }

        public void WriteUInt16(ushort value)
        {
            WriteBits(16, value);
        }

        public void WriteBytes(byte[] array, int offset, int count)
        {
            if (bitCount == 0)
            {
                System.Array.Copy(array, offset, byteBuffer, pos, count);
                pos += count;
                return;
            }
            for (int i = 0; i < count; i++)
                WriteBits(8, array[offset + i]);
        }
    }
}
