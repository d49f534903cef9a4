/*
 * Runs a repeating ASCII text through LZMAFile's blocking and async compress and decompress calls,
 * and checks that the bytes come back unchanged. Each test writes its input under its own name in
 * one shared temp directory. The async tests poll the returned CodeProgress until isDone, then
 * check its error or its progress.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Compress.LZMA;
using Xunit;

public class LZMAFileTests
{
    static readonly string dir = Directory.CreateTempSubdirectory().FullName;
    /// <summary>
    /// 10000 lines that cycle through 97 variants, so the output must come out smaller than the
    /// input.
    /// </summary>
    static readonly byte[] text = Encoding.ASCII.GetBytes(string.Concat(
        Enumerable.Range(0, 10000).Select(i => "line " + i % 97 + " of a repeating text\n")));

    static string Input(string name)
    {
        string path = Path.Combine(dir, name);
        File.WriteAllBytes(path, text);
        return path;
    }

    [Fact]
    public void CompressThenDeCompressGivesTheFileBack()
    {
        string input = Input("sync.txt");
        LZMAFile.Compress(input, input + ".lzma");
        LZMAFile.DeCompress(input + ".lzma", input + ".out");

        byte[] compressed = File.ReadAllBytes(input + ".lzma");
        Assert.True(compressed.Length < text.Length);
        // The length is an Int64 read at offset 5, just after the 5-byte properties header.
        Assert.Equal(text.Length, BitConverter.ToInt64(compressed, 5));
        Assert.Equal(text, File.ReadAllBytes(input + ".out"));
    }

    static Exception WaitDone(CodeProgress data)
    {
        // Polls up to 600 times at 50 ms, about 30 seconds, before giving up.
        for (int i = 0; i < 600 && !data.isDone; i++)
            Thread.Sleep(50);
        Assert.True(data.isDone);
        // A successful job must end with progress at exactly 1.
        if (data.error == null)
            Assert.Equal(1f, data.progress);
        return data.error;
    }

    [Fact]
    public void AsyncCallsFinishWithTheFileBack()
    {
        string input = Input("async.txt");
        Assert.Null(WaitDone(LZMAFile.CompressAsync(input, input + ".lzma")));
        Assert.Null(WaitDone(LZMAFile.DeCompressAsync(input + ".lzma", input + ".out")));
        Assert.Equal(text, File.ReadAllBytes(input + ".out"));
    }

    [Fact]
    public void AsyncFailuresStillSetIsDoneWithTheError()
    {
        string missing = Path.Combine(dir, "missing.async");
        Assert.IsType<FileNotFoundException>(WaitDone(LZMAFile.CompressAsync(missing, missing + ".lzma")));

        string input = Input("truncated.txt");
        LZMAFile.Compress(input, input + ".lzma");
        // Keeps only the first 100 bytes, so decoding runs out of data partway through.
        File.WriteAllBytes(input + ".lzma", File.ReadAllBytes(input + ".lzma")[..100]);
        Assert.NotNull(WaitDone(LZMAFile.DeCompressAsync(input + ".lzma", input + ".out")));
    }

    [Fact]
    public void MissingInputThrowsNothingAndWritesNothing()
    {
        string missing = Path.Combine(dir, "missing");
        LZMAFile.Compress(missing, missing + ".lzma");
        LZMAFile.DeCompress(missing, missing + ".out");
        Assert.False(File.Exists(missing + ".lzma"));
        Assert.False(File.Exists(missing + ".out"));
    }
}
