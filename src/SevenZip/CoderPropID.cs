namespace SevenZip
{
	/// <summary>
	/// Ids of coder properties: the four that the 5-byte properties header carries.
	/// </summary>
	public enum CoderPropID
	{
		DictionarySize,
		PosStateBits,
		LitContextBits,
		LitPosBits
	};
}
