/*
 * Writes a string into a MemoryStream with StreamWriter's default UTF-8 encoding, then rewinds the
 * stream to position 0 so callers read from the start.
 */
using System.IO;

namespace DalvaTec.Service
{
    public class StreamFromString
    {
        public static Stream generate(string s)
        {
            var memoryStream = new MemoryStream();
            var sw = new StreamWriter(memoryStream);
            sw.Write(s);
            sw.Flush();
            memoryStream.Position = 0;
            return memoryStream;
        }
    }
}
