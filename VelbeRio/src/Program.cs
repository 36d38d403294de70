/*
 * Copies the values under the 32-bit registry view's Act\Install key into the native
 * SOFTWARE\Act\Install key, keeping each value's kind, and prints any exception, such as a missing
 * source key, to the console.
 */
using System;
using Microsoft.Win32;

namespace VelbeRio
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                RegistryKey rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\Act\\Install", false);
                // Opened writable because CreateSubKey needs write access on the parent.
                RegistryKey rkSoftware = Registry.LocalMachine.OpenSubKey("SOFTWARE", true);
                RegistryKey newAct = rkSoftware.CreateSubKey(@"Act\Install");

                foreach (var valueName in rk.GetValueNames())
                {
                    // DoNotExpandEnvironmentNames keeps expandable strings like %ProgramFiles%
                    // unexpanded, so they are written back unchanged.
                    var value = rk.GetValue(valueName, "", RegistryValueOptions.DoNotExpandEnvironmentNames);
                    newAct.SetValue(valueName, value, rk.GetValueKind(valueName));
                    rkSoftware.Close();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }
    }
}
