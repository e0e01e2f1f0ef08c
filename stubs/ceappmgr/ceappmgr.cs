// Stand-in for ActiveSync's application manager (CEAppMgr.exe), which installs CABs on the
// connected device. It reads the INI it is given ([CEAppManager] Component, and that component's
// CabFiles), checks that each CAB is a cabinet beside the INI, and records the components queued
// for the device in ceappmgr.log beside itself. There is no device here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

static class ceappmgr
{
    static int Main(string[] args)
    {
        string ini = args.Length > 0 ? args[0] : "";
        if (!File.Exists(ini))
        {
            Console.Error.WriteLine("ceappmgr: " + ini + " not found");
            return 1;
        }
        var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        string section = "";
        foreach (string raw in File.ReadAllLines(ini))
        {
            string line = raw.Trim();
            if (line.StartsWith("[")) section = line.Trim('[', ']');
            else if (line.Contains("=")) values[section + "." + line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
        }
        string component;
        string cabs;
        if (!values.TryGetValue("CEAppManager.Component", out component) || !values.TryGetValue(component + ".CabFiles", out cabs))
        {
            Console.Error.WriteLine("ceappmgr: " + ini + " names no component with CabFiles");
            return 1;
        }
        foreach (string cab in cabs.Split(',').Select(c => Path.Combine(Path.GetDirectoryName(Path.GetFullPath(ini)), c.Trim())))
        {
            byte[] head = new byte[4];
            using (FileStream file = File.Exists(cab) ? File.OpenRead(cab) : null)
                if (file == null || file.Read(head, 0, 4) != 4 || head[0] != 'M' || head[1] != 'S' || head[2] != 'C' || head[3] != 'F')
                {
                    Console.Error.WriteLine("ceappmgr: " + cab + " is not a cabinet");
                    return 1;
                }
        }
        File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ceappmgr.log"), component + ": " + cabs + Environment.NewLine);
        return 0;
    }
}
