// Stand-in for java.net.URL of the IKVM Java class library, which no package registry serves: only the
// members that built code calls (the constructor, and toString in ZipSender's log lines). It refuses a malformed absolute URL, as Java's does.
namespace java.net
{
    public class URL
    {
        private readonly string spec;

        public URL(string spec) { new System.Uri(spec, System.UriKind.Absolute); this.spec = spec; }

        public override string ToString() { return spec; }
    }
}
