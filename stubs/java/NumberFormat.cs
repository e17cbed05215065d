// Stand-in for java.text.NumberFormat of the IKVM Java class library, which no package registry serves: only the
// members that built code calls (ZipSender: getInstance().format(long)), grouping digits as the default locale does.
namespace java.text
{
    public class NumberFormat
    {
        public static NumberFormat getInstance() { return new NumberFormat(); }

        public string format(long number) { return number.ToString("N0", System.Globalization.CultureInfo.CurrentCulture); }
    }
}
