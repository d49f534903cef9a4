// Stand-in for the LZMA SDK's encoder, which is not in the project: SharpCompress does the coding.
using System.IO;
using SharpCompress.Compressors.LZMA;

namespace SevenZip.Compression.LZMA
{
	public class Encoder : IWriteCoderProperties
	{
		// No end marker: LZMAFile writes the length in the header.
		LzmaEncoderProperties properties = new LzmaEncoderProperties(false);

		public void WriteCoderProperties(Stream outStream)
		{
			byte[] header = new LzmaStream(properties, false, Stream.Null).Properties;
			outStream.Write(header, 0, header.Length);
		}

		public void Code(Stream inStream, Stream outStream, long inSize, long outSize, ICodeProgress progress)
		{
			LzmaStream lzma = new LzmaStream(properties, false, outStream);
			byte[] buffer = new byte[1 << 16];
			long outStart = outStream.Position, inDone = 0;
			int read;
			do
			{
				read = inStream.Read(buffer, 0, buffer.Length);
				if (read > 0)
					lzma.Write(buffer, 0, read);
				else
					lzma.Dispose(); // writes the last of the data
				inDone += read;
				progress.SetProgress(inDone, outStream.Position - outStart);
				progress.SetProgressPercent(inSize, inDone);
			}
			while (read > 0);
		}
	}
}
