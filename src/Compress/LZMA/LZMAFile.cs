/*
 * Compresses and decompresses whole files with the LZMA coder, either on a new background thread
 * or on the caller's thread. Each public entry point packs the two paths and a fresh CodeProgress
 * into a FileChangeInfo and hands it to the private Compress or DeCompress worker. The compressed
 * file is laid out as coder properties, then an 8-byte original length, then the coded data, and
 * DeCompress reads it back in that same order. Workers catch and log every exception, store it in
 * error, and set isDone, so failures surface only through CodeProgress.
 */
using System;
using System.IO;
using System.Threading;
using UnityEngine;
using SevenZip.Compression.LZMA;


namespace Compress.LZMA
{
    public class LZMAFile
    {

        /// <summary>
        /// Bundles both paths and the progress object, because ParameterizedThreadStart passes just
        /// one object to the worker.
        /// </summary>
        class FileChangeInfo{
            public string inpath { get;private set; }
            public string outpath { get;private set; }
            public CodeProgress codeProgressData { get;private set; }

            public FileChangeInfo(string inpath,string outpath,CodeProgress codeProgressData){
                this.inpath = inpath;
                this.outpath = outpath;
                this.codeProgressData = codeProgressData;
            }
        }

        private static void Compress(System.Object obj)
        {
            FileChangeInfo info = (FileChangeInfo)obj;
            string inpath = info.inpath;
            string outpath = info.outpath;
            CodeProgress data = info.codeProgressData;
            try
            {
                Encoder encoder = new Encoder();


                using FileStream inStream = new FileStream(inpath, FileMode.Open);
                using FileStream outStream = new FileStream(outpath, FileMode.Create);

                encoder.WriteCoderProperties(outStream);
                // Stores the original length with BitConverter in host byte order, which
                // DeCompress reads back with ToInt64; a 1000-byte input gets a 13-byte header
                // before its data.
                outStream.Write(BitConverter.GetBytes(inStream.Length), 0, 8);
                encoder.Code(inStream, outStream, inStream.Length, -1, data);

                outStream.Flush();
                outStream.Close();
                inStream.Close();
                // isDone is set on success, and after an exception too, with the exception in error.
                data.isDone = true;
            }
            catch (Exception e) { Debug.LogError(e); data.error = e; data.isDone = true; }
        }

        private static void DeCompress(System.Object obj)
        {
            FileChangeInfo info = (FileChangeInfo)obj;
            string inpath = info.inpath;
            string outpath = info.outpath;
            CodeProgress data = info.codeProgressData;
            try
            {
                Decoder decoder = new Decoder();

                using FileStream inStream = new FileStream(inpath, FileMode.Open);
                using FileStream outStream = new FileStream(outpath, FileMode.Create);

                // Reads the header in the order Compress wrote it: 5 property bytes, then the
                // 8-byte length.
                int propertiesSize = 5;
                byte[] properties = new byte[propertiesSize];
                inStream.Read(properties, 0, properties.Length);

                byte[] fileLengthBytes = new byte[8];
                inStream.Read(fileLengthBytes, 0, fileLengthBytes.Length);
                long fileLength = BitConverter.ToInt64(fileLengthBytes, 0);
                decoder.SetDecoderProperties(properties);
                // The length from the header is passed as the expected output size, so the decoder
                // knows how many bytes to produce.
                decoder.Code(inStream, outStream, inStream.Length, fileLength, data);

                outStream.Flush();
                outStream.Close();
                inStream.Close();
                data.isDone = true;
            }catch (Exception e) { Debug.LogError(e); data.error = e; data.isDone = true; }
        }


        /// <summary>
        /// Returns at once; the caller polls isDone and then checks error on the returned object.
        /// </summary>
        public static CodeProgress CompressAsync(string inpath,string outpath){
            Thread mThread = new Thread(new ParameterizedThreadStart(Compress));
            FileChangeInfo info = new FileChangeInfo(inpath,outpath,new CodeProgress());
            mThread.Start(info);
            return info.codeProgressData;
        }

        public static CodeProgress DeCompressAsync(string inpath,string outpath){
            Thread mThread = new Thread(new ParameterizedThreadStart(DeCompress));
            FileChangeInfo info = new FileChangeInfo(inpath,outpath,new CodeProgress());
            mThread.Start(info);
            return info.codeProgressData;
        }


        /// <summary>
        /// Runs on the caller's thread and drops its CodeProgress, so a failure is only logged,
        /// never thrown.
        /// </summary>
        public static void Compress(string inpath,string outpath){
            FileChangeInfo info = new FileChangeInfo(inpath,outpath,new CodeProgress());
            Compress(info);
        }

        public static void DeCompress(string inpath,string outpath){
            FileChangeInfo info = new FileChangeInfo(inpath,outpath,new CodeProgress());
            DeCompress(info);
        }
    }
}
