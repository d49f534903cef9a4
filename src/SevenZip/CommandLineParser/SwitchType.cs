/*
 * Kinds of command-line switch the parser distinguishes by their trailing syntax.
 */
namespace SevenZip.CommandLineParser
{
	public enum SwitchType
	{
		Simple,
		PostMinus,
		LimitedPostString,
		UnLimitedPostString,
		PostChar
	};

}
