// Stand-in for the Aatrix Forms application (AatrixForms.exe). It fills and files no form: each call appends
// its arguments, and the lines of the file given with /cfg, to AatrixForms.log beside it. "/update check"
// exits with the eUpdateCheckResult value that AATRIX_FORMS_UPDATE_CHECK gives (default 0, no update).
using System;
using System.Collections.Generic;
using System.IO;

namespace AatrixForms
{
    static class Program
    {
        const string UpdateCheckSetting = "AATRIX_FORMS_UPDATE_CHECK";

        static int Main(string[] args)
        {
            List<string> lines = new List<string>();
            List<string> arguments = new List<string>();
            foreach (string arg in args)
            {
                arguments.Add(arg.Contains(" ") ? "\"" + arg + "\"" : arg);
            }
            lines.Add(string.Join(" ", arguments));

            int cfg = Array.IndexOf(args, "/cfg");
            if (cfg >= 0 && cfg + 1 < args.Length)
            {
                foreach (string line in File.ReadAllLines(args[cfg + 1]))
                {
                    lines.Add("  " + line);
                }
            }
            File.AppendAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AatrixForms.log"), lines);

            int update = Array.IndexOf(args, "/update");
            if (update >= 0 && update + 1 < args.Length && args[update + 1] == "check")
            {
                string result = Environment.GetEnvironmentVariable(UpdateCheckSetting);
                return string.IsNullOrEmpty(result) ? 0 : int.Parse(result);
            }
            return 0;
        }
    }
}
