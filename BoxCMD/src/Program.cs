/*
 * Reads the first command-line argument and dispatches to one of three ReporterInCMD actions. "-i"
 * takes a project path and an output path and calls doBoxIn. "-v" takes a project path and calls
 * doValid. "-s" takes a project path, a password and a URL and calls doSignSend. A branch runs
 * only when the argument count matches exactly and the project directory exists; otherwise the
 * program exits without doing anything.
 */
using System;
using System.IO;

namespace BoxCMD
{
    class Program
    {
        static void Main(string[] args)
        {
            // Allows TLS 1.0, 1.1 and 1.2 for .NET connections made anywhere later in the process,
            // before any branch runs.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls
                                                                      | System.Net.SecurityProtocolType.Tls11
                                                                          | System.Net.SecurityProtocolType.Tls12;

            // With no arguments, nothing runs and no report is written.
            if (args.Length > 0)
            {
                //打包功能
                if ("-i".Equals(args[0], StringComparison.CurrentCultureIgnoreCase) && args.Length == 3)
                {
                    try
                    {
                        string ProjectPath = args[1];
                        string outPath = args[2];

                        // A missing directory is skipped silently; no failure report is created.
                        if (Directory.Exists(ProjectPath))
                        {
                            ReporterInCMD reporterInCmd = new ReporterInCMD();
                            reporterInCmd.doBoxIn(ProjectPath, outPath);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The reporter from the try block is out of scope here, so a new instance
                        // writes the exception message.
                        ReporterInCMD reporterInCmd = new ReporterInCMD();
                        reporterInCmd.CreateFailXml(ex.Message);
                    }
                }

                //检验功能
                if ("-v".Equals(args[0], StringComparison.CurrentCultureIgnoreCase) && args.Length == 2)
                {
                    try
                    {
                        string ProjectPath = args[1];

                        if (Directory.Exists(ProjectPath))
                        {
                            ReporterInCMD reporterInCmd = new ReporterInCMD();
                            reporterInCmd.doValid(ProjectPath);
                        }
                    }
                    catch (Exception ex)
                    {
                        ReporterInCMD reporterInCmd = new ReporterInCMD();
                        reporterInCmd.CreateFailXml(ex.Message);
                    }
                }

                // The flag comparison ignores case, so "-S" also matches. Exactly four arguments
                // are required, for example "-s path password url".
                if ("-s".Equals(args[0], StringComparison.CurrentCultureIgnoreCase) && args.Length == 4)
                {
                    try
                    {
                        string ProjectPath = args[1];
                        string psw = args[2];
                        string reValidUrl = args[3];

                        if (Directory.Exists(ProjectPath))
                        {
                            ReporterInCMD reporterInCmd = new ReporterInCMD();
                            reporterInCmd.doSignSend(ProjectPath, psw, reValidUrl);
                        }
                    }
                    catch (Exception ex)
                    {
                        ReporterInCMD reporterInCmd = new ReporterInCMD();
                        // Failures in this branch go to CreateFailXml2 rather than the
                        // CreateFailXml used by the "-i" and "-v" branches.
                        reporterInCmd.CreateFailXml2(ex.Message);
                    }
                }
            }
        }
    }
}
