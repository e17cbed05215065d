// Placeholder, only until issue 4 brings DalvaTec.CLS.Comm (form code -> XML tag tables): it lets Case045, and
// Util_Common (which uses Case045.Global), compile. Every member refuses. Delete this file and its line in
// DalvaTec.csproj when the real Comm comes in.
using System;

namespace DalvaTec.CLS
{
    public static class Comm
    {
        public static string FindAppName(string appCode, string twNameShort) { throw new NotImplementedException("DalvaTec.CLS.Comm"); }
        public static string[] FindApplicants(string key) { throw new NotImplementedException("DalvaTec.CLS.Comm"); }
        public static string[] FindAgents(string key) { throw new NotImplementedException("DalvaTec.CLS.Comm"); }
    }
}
