/*
 * Starts the application: initializes logging under the common application data folder, registers
 * a resolver that loads four named assemblies from under the Windows directory, then runs the
 * login form.
 */
#region

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using Norbetec.Forms;

#endregion

namespace Norbetec;

static class Program {
   /// <summary>
   /// The main entry point for the application.
   /// </summary>
   [STAThread]
   static void Main() {
      string logPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Q.s(34552));
      EVLEVAN.Logging.Logger.Instance.Initialize(Q.s(754), 30, false, logPath);

      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);

      string sWindowsDir = Environment.GetEnvironmentVariable("windir");
      var filePath = "";
      // Runs only when normal binding fails; other names get null, leaving the load failure to the
      // runtime.
      AppDomain.CurrentDomain.AssemblyResolve += (sender, args) => {
         var assemblyName = new AssemblyName(args.Name);

         if (assemblyName.Name == Q.s(53726) || assemblyName.Name == Q.s(53756) || assemblyName.Name == Q.s(53804) || assemblyName.Name == Q.s(53824)) {
            filePath = Path.Combine(sWindowsDir, Q.s(53878) + assemblyName.Name + Q.s(4624));
            string[] result = Directory.GetDirectories(filePath);
            // Picks the first subdirectory holding any file; if none does, the assembly is sought
            // directly in the base folder.
            for (int i = 0; i < result.Length; i++) {
               string r = result[i];
               if (Directory.GetFiles(r).Any()) {
                  filePath = Path.Combine(filePath, r);
                  break;
               }
            }

            filePath = Path.Combine(filePath, assemblyName.Name + Q.s(53946));
            return Assembly.LoadFrom(filePath);
         }

         return null;
      };

      // Blocks until the login form closes, then Main returns.
      Application.Run(new LoginForm());
   }
}
