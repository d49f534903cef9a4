using System;
using Compress.LZMA;

// The library's example: compress IN OUT, or decompress IN OUT.
if (args.Length == 3 && args[0] == "compress")
    LZMAFile.Compress(args[1], args[2]);
else if (args.Length == 3 && args[0] == "decompress")
    LZMAFile.DeCompress(args[1], args[2]);
else
{
    Console.Error.WriteLine("usage: compress IN OUT | decompress IN OUT");
    return 1;
}
return 0;
