// Stand-in for java.util.StringTokenizer of the IKVM Java class library, which no package registry serves:
// only the members that built code calls. As in Java, every character of delim separates, and empty tokens
// are skipped.
namespace java.util
{
    public class StringTokenizer
    {
        private readonly string[] tokens;
        private int next;

        public StringTokenizer(string str, string delim)
        {
            tokens = str.Split(delim.ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
        }

        public bool hasMoreTokens() { return next < tokens.Length; }

        public string nextToken()
        {
            if (next >= tokens.Length) throw new System.InvalidOperationException("NoSuchElementException");
            return tokens[next++];
        }
    }
}

// Named by `using` in 021 (SendCaseClientAgent); nothing of them is called.
namespace java.lang { }
namespace java.util.zip { }
