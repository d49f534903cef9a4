/*
 * Callback a coder uses to report bytes processed and percentage progress.
 */
namespace SevenZip
{
	public interface ICodeProgress
	{
		void SetProgress(long inSize, long outSize);

		void SetProgressPercent(long fileSize,long processSize);
		
	}
}
