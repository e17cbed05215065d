// Stand-in for java.io.InputStream, InputStreamReader and BufferedReader of the IKVM Java class library, which
// no package registry serves: only the members that built code calls (XMLBox.createDocument(InputStream)).
// InputStream reads a .NET Stream; InputStreamReader decodes it in the named charset (a byte order mark stays
// a character, as in Java); BufferedReader holds the rest of the text, so mark/reset may go back any distance.
using System.IO;
using System.Text;

namespace java.io
{
    public class InputStream
    {
        internal readonly Stream stream;

        public InputStream(Stream stream) { this.stream = stream; }

        public virtual int read() { return stream.ReadByte(); }

        public virtual void close() { stream.Close(); }
    }

    public class Reader
    {
        internal TextReader text;

        public virtual int read() { return text.Read(); }

        public virtual void close() { text.Close(); }
    }

    public class InputStreamReader : Reader
    {
        public InputStreamReader(InputStream input, string charsetName)
        {
            text = new StreamReader(input.stream, Encoding.GetEncoding(charsetName), false);
        }
    }

    public class BufferedReader : Reader
    {
        private readonly string buffer;
        private int pos, markPos;

        public BufferedReader(Reader input)
        {
            buffer = input.text.ReadToEnd();
            text = input.text;
        }

        public void mark(int readAheadLimit) { markPos = pos; }

        public void reset() { pos = markPos; }

        public override int read() { return pos < buffer.Length ? buffer[pos++] : -1; }

        /// <summary>The next line without its terminator (\n, \r or \r\n); null at the end.</summary>
        public string readLine()
        {
            if (pos >= buffer.Length) return null;
            int end = buffer.IndexOfAny(new[] { '\r', '\n' }, pos);
            if (end < 0) end = buffer.Length;
            string line = buffer.Substring(pos, end - pos);
            pos = end < buffer.Length && buffer[end] == '\r' && end + 1 < buffer.Length && buffer[end + 1] == '\n' ? end + 2 : end + 1;
            return line;
        }
    }
}
