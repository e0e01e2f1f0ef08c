// Stand-in for cabwiz.exe, the Windows Mobile SDK's CAB wizard. It reads the .inf it is given
// (the files listed under [SourceDisksFiles], found in the working folder) and builds
// <inf name>.CAB, or <inf name>.WM2003.CAB with /platform WM2003, as a real cabinet by handing on
// to gcab; /compress compresses it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

static class cabwiz
{
    static int Main(string[] args)
    {
        if (args.Length == 0 || !File.Exists(args[0]))
        {
            Console.Error.WriteLine("cabwiz: no .inf file given");
            return 1;
        }
        string inf = args[0];
        bool compress = args.Contains("/compress", StringComparer.OrdinalIgnoreCase);
        int platform = Array.FindIndex(args, a => a.Equals("/platform", StringComparison.OrdinalIgnoreCase));
        string cab = Path.GetFileNameWithoutExtension(inf) + (platform >= 0 && platform + 1 < args.Length ? "." + args[platform + 1] : "") + ".CAB";

        var files = new List<string>();
        string section = "";
        foreach (string raw in File.ReadAllLines(inf))
        {
            string line = raw.Trim();
            if (line.StartsWith("[")) section = line.Trim('[', ']');
            else if (section.Equals("SourceDisksFiles", StringComparison.OrdinalIgnoreCase) && line.Contains("="))
                files.Add(line.Substring(0, line.IndexOf('=')).Trim().Trim('"'));
        }
        foreach (string file in files)
            if (!File.Exists(file))
            {
                Console.Error.WriteLine("cabwiz: " + file + " not found");
                return 1;
            }

        var gcab = new ProcessStartInfo("gcab", (compress ? "-z " : "") + "-n -c \"" + cab + "\" " + string.Join(" ", files.Select(f => "\"" + f + "\"")));
        gcab.UseShellExecute = false;
        using (Process process = Process.Start(gcab))
        {
            process.WaitForExit();
            return process.ExitCode;
        }
    }
}
