/*
 * Reads raw bytes from a stream and turns runs of up to four bytes into unsigned integers, most
 * significant byte first. The ParseUint overload with a ref offset moves that offset past the
 * bytes it used, so successive calls walk through consecutive fields of one buffer.
 */
using System;
using System.IO;
using System.Linq;

namespace Belderen.Imaging.Edifact
{
    class Utils
    {
        /// <summary>
        /// The returned array always has length count; if the stream ends first, the bytes after
        /// the last one read stay zero.
        /// </summary>
        public static byte[] ReadStream(Stream stream, uint count)
        {
            byte[] buffer = new byte[count];
            try
            {
                // A stream may deliver fewer bytes per call, so reading goes on until count or its end.
                int read = 0, n;
                while (read < count && (n = stream.Read(buffer, read, (int)count - read)) > 0)
                    read += n;
            }
            catch (IOException)
            {
                throw;
            }
            return buffer;

        }

        public static uint ParseUint(byte[] buffer, int uintLengthInBytes)
        {
            int offset = 0;
            return ParseUint(buffer, uintLengthInBytes, ref offset);
        }

        public static uint ParseUint(byte[] buffer, int uintLengthInBytes, ref int offset)
        {
            uint result = 0;
            if (uintLengthInBytes > 4)
            {
                throw new ArgumentException(string.Format("Function can only be used to parse up to {0} bytes from the buffer", 4));
            }
            if ((buffer.Length - offset) < uintLengthInBytes)
            {
                throw new ArgumentException(string.Format("buffer is not long enough to extract {0} bytes at offset {1}", uintLengthInBytes, offset));
            }
            int index;
            int shiftBy;
            // Walks from the last byte back to the first, shifting each one 8 bits further: bytes
            // 0x01, 0x02 at offset 0 give 0x02, then 0x0100, so the result is 0x0102 (258) and
            // offset becomes 2.
            for (index = offset + uintLengthInBytes - 1, shiftBy = 0; index >= offset; index--, shiftBy++)
            {
                result |= (UInt32)(buffer[index] << 8 * shiftBy);
            }
            offset = offset + uintLengthInBytes;
            return result;
        }
    }
}
