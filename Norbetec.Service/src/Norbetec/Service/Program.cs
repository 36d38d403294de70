/*
 * Starts the Windows service after setting up file logging and an assembly resolve hook. For four
 * named assemblies the hook loads the DLL from the first listed version subfolder, among those
 * holding files, of that assembly's GAC_MSIL folder under windir. The hook is attached before
 * ServiceBase.Run so loads made by the service are covered.
 */
using EVLEVAN.Logging;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;

namespace Norbetec.Service
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            string logDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Norreren\Norbetec\Logs\Norbetec Service");
            EVLEVAN.Logging.Logger.Instance.Initialize("Norbetec Service", 30, false, logDir);

            ResolveEventHandler myResolveEventHandler = null;
            string sWindowsDir = Environment.GetEnvironmentVariable("windir");

            myResolveEventHandler = new ResolveEventHandler((sender, args) =>
            {
                AssemblyName name = new AssemblyName(args.Name);

                if (name.Name == "Act.Framework" || name.Name == "Act.Shared.Collections" || name.Name == "Act.Data" || name.Name == "Act.Shared.ComponentModel")
                {
                    string filePath = Path.Combine(sWindowsDir, @"Microsoft.NET\assembly\GAC_MSIL\" + name.Name + @"\");
                    foreach (string item in Directory.GetDirectories(filePath))  // inside this are more folders
                    {
                        if (FolderIncludesFile(item))
                        {
                            // GetDirectories returns full paths, so combining with this rooted
                            // item yields item itself.
                            filePath = Path.Combine(filePath, item);
                            break;
                        }
                    }

                    // If no subfolder holds files, the DLL is expected directly in the assembly's
                    // own folder.
                    filePath = Path.Combine(filePath, name.Name + ".dll");
                    return Assembly.LoadFrom(filePath);
                }
                // Returning null leaves every other assembly to the runtime's normal failure.
                return null;
            });
            AppDomain.CurrentDomain.AssemblyResolve += myResolveEventHandler;

            ServiceBase[] ServicesToRun = new ServiceBase[] {  new NorbetecService() };
            ServiceBase.Run(ServicesToRun);
        }

        static bool FolderIncludesFile(string sFolder)
        {
            // True once the folder holds at least one file; subfolders do not count.
            return Directory.GetFiles(sFolder).Any() ? true : false;
        }
    }
}
