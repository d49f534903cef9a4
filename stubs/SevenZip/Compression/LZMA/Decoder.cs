// Stand-in for the LZMA SDK's decoder, which is not in the project: SharpCompress does the coding.
using System.IO;
using SharpCompress.Compressors.LZMA;

namespace SevenZip.Compression.LZMA
{
	public class Decoder : ISetDecoderProperties
	{
		byte[] properties;

		public void SetDecoderProperties(byte[] properties)
		{
			this.properties = properties;
		}

		/// <summary>
		/// Goes by outSize, not inSize; an outSize of -1 decodes until the end marker.
		/// </summary>
		public void Code(Stream inStream, Stream outStream, long inSize, long outSize, ICodeProgress progress)
		{
			LzmaStream lzma = new LzmaStream(properties, inStream, -1, outSize);
			byte[] buffer = new byte[1 << 16];
			long inStart = inStream.Position, outDone = 0;
			int read;
			while ((read = lzma.Read(buffer, 0, buffer.Length)) > 0)
			{
				outStream.Write(buffer, 0, read);
				outDone += read;
				progress.SetProgress(inStream.Position - inStart, outDone);
				progress.SetProgressPercent(outSize, outDone);
			}
		}
	}
}
