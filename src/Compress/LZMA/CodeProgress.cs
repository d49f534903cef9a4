using System;

namespace Compress.LZMA
{
    /// <summary>
    /// Filled in by the coder as it works; the caller polls it. isDone is set when the job ends;
    /// error then holds the exception if it failed.
    /// </summary>
    public class CodeProgress : SevenZip.ICodeProgress
    {
        public volatile bool isDone;
        public Exception error;

        /// <summary>The fraction done, from 0 to 1.</summary>
        public float progress { get; private set; }
        public long inSize { get; private set; }
        public long outSize { get; private set; }

        public void SetProgress(long inSize, long outSize)
        {
            this.inSize = inSize;
            this.outSize = outSize;
        }

        public void SetProgressPercent(long fileSize, long processSize)
        {
            progress = (float)processSize / fileSize;
        }
    }
}
