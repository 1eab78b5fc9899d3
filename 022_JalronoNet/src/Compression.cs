/*
 * Compresses and decompresses whole byte arrays with GZip through in-memory streams, wrapping any
 * failure in an RxException. Compress also records the ratio of saved space in a static field that
 * LastRatio returns, so the value is shared by all callers and reflects only the most recent
 * Compress call; Decompress leaves it unchanged.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace Jalrono.Net
{
    public class Compression
    {
        private static double sm_dLastRatio;

        public Compression()
        {
        }

        public static byte[] Compress(byte[] acInput)
        {
            try
            {
                MemoryStream oMemStream = new MemoryStream();
                // The GZip stream is opened with leaveOpen true and closed before ToArray, so the
                // remaining compressed data and trailer are written out while the memory stream
                // stays usable.
                GZipStream cs = new GZipStream(oMemStream,CompressionMode.Compress,true);

                cs.Write(acInput,0,acInput.Length);
                cs.Close();

                byte[] acOutput = oMemStream.ToArray();
                oMemStream.Close();

                // Fraction of size saved: 1000 input bytes compressed to 250 give 1.0 - 0.25 =
                // 0.75; negative if output grows.
                sm_dLastRatio = 1.0 - (acOutput.Length / (double)acInput.Length);

                return acOutput;
            }
            catch( Exception ex)
            {                
                throw RxException.Create("Error compressing", "Jalrono.Net.Compression.cpp", "Jalrono::Net::Compression::Compress", 35, ex, new object[0]);
            }
        }

        public static byte[] Decompress(byte[] acInput)
        {
            try
            {
                MemoryStream oMemStream = new MemoryStream(acInput);
                GZipStream cs = new GZipStream(oMemStream,CompressionMode.Decompress);

                byte[] acBuffer = new byte[4096];
                MemoryStream oDecompressData = new MemoryStream();

                int iBytesRead = 0;

                do
                {
                    // Reads in 4096-byte chunks until Read returns 0, meaning the end of the
                    // decompressed data.
                    iBytesRead = cs.Read(acBuffer,0,4096);
                    if( iBytesRead > 0 )
                        oDecompressData.Write(acBuffer,0,iBytesRead);

                } while( iBytesRead > 0);

                cs.Close();
                oMemStream.Close();

                byte[] acOutput = oDecompressData.ToArray();
                oDecompressData.Close();

                return acOutput;
            }
            catch( Exception ex)
            {
                throw RxException.Create("Error decompressing", "Jalrono.Net.Compression.cpp", "Jalrono::Net::Compression::Decompress", 73, ex, new object[0]);
            }
        }

        public static double LastRatio
        {
            get
            {
                return sm_dLastRatio;
            }   
        }

    }
}
