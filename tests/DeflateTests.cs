using System.IO;
using System.IO.Compression;
using Unity.IO.Compression;
using Xunit;

public class DeflateTests
{
    // Writes one final stored block of the input into an array of that size.
    static byte[] Block(DeflateInput input, int room)
    {
        byte[] array = new byte[room];
        OutputBuffer output = new OutputBuffer();
        output.UpdateBuffer(array);
        new CopyEncoder().GetBlock(input, output, true);
        return array[..output.BytesWritten];
    }

    static byte[] Inflate(byte[] block)
    {
        using (DeflateStream inflater = new DeflateStream(new MemoryStream(block), CompressionMode.Decompress))
        using (MemoryStream result = new MemoryStream())
        {
            inflater.CopyTo(result);
            return result.ToArray();
        }
    }

    // A stored block inflates to the input; a null input writes an empty block.
    [Fact]
    public void StoredBlockInflatesToTheInput()
    {
        byte[] data = System.Text.Encoding.ASCII.GetBytes("zombies walk, zombies bite");
        DeflateInput input = new DeflateInput { Buffer = data, StartIndex = 0, Count = data.Length };
        Assert.Equal(data, Inflate(Block(input, 100)));
        Assert.Equal(0, input.Count);

        byte[] empty = Block(null, 8);
        Assert.Equal(new byte[] { 1, 0, 0, 0xFF, 0xFF }, empty);
        Assert.Empty(Inflate(empty));
    }

    // Input longer than the output's room is cut to fit, and the rest stays in the input.
    [Fact]
    public void InputIsCutToTheOutputRoom()
    {
        byte[] data = new byte[50];
        for (int i = 0; i < data.Length; i++) data[i] = (byte)i;
        DeflateInput input = new DeflateInput { Buffer = data, StartIndex = 0, Count = data.Length };
        Assert.Equal(data[..20], Inflate(Block(input, 25)));
        Assert.Equal(20, input.StartIndex);
        Assert.Equal(30, input.Count);
    }
}
