// Example host: does the setup program's part for ttInstaller, which Mono's installutil cannot (it
// never sets Context and refuses /TargetDir=). It creates the installer, hands it the folder the
// kit was installed to as TargetDir, and fires AfterInstall once.
//   mono ttInstallerHost.exe <TargetDir>
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;

namespace SolleLin
{
    class ttInstallerHost : ttInstaller
    {
        static int Main(string[] args)
        {
            if (args.Length != 1 || !Directory.Exists(args[0]))
            {
                Console.Error.WriteLine("usage: ttInstallerHost <TargetDir>");
                return 2;
            }
            var installer = new ttInstallerHost();
            installer.Context = new InstallContext();
            installer.Context.Parameters["TargetDir"] = Path.GetFullPath(args[0]);
            installer.OnAfterInstall(new Hashtable());
            return 0;
        }
    }
}
