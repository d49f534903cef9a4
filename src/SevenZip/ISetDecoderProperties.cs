/*
 * Configures a decoder from the raw property bytes stored with compressed data.
 */
namespace SevenZip
{
	public interface ISetDecoderProperties
	{
		void SetDecoderProperties(byte[] properties);
	}
}
