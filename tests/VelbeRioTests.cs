using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Norbetec.Tests
{
    public class VelbeRioTests
    {
        // Runs the tool under Mono with its machine registry in a folder of the test's own.
        private static string RunTool(string registryPath)
        {
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VelbeRio.exe") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            info.EnvironmentVariables["MONO_REGISTRY_PATH"] = registryPath;
            using (var process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
                return output;
            }
        }

        private static string NewRegistry()
        {
            string path = Path.Combine(Path.GetTempPath(), "velberio-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        [Fact]
        public void CopiesEveryValueOfTheSourceKey()
        {
            string registry = NewRegistry();
            // Mono keeps each key as a lower-case folder holding values.xml.
            string source = Path.Combine(registry, "LocalMachine", "software", "wow6432node", "act", "install");
            Directory.CreateDirectory(source);
            File.WriteAllText(Path.Combine(source, "values.xml"),
                "<values><value name=\"InstallDir\" type=\"string\">C:\\Act</value><value name=\"Version\" type=\"int\">24</value></values>");

            RunTool(registry);

            string copied = File.ReadAllText(Path.Combine(registry, "LocalMachine", "software", "act", "install", "values.xml"));
            Assert.Contains("InstallDir", copied);
            Assert.Contains("C:\\Act", copied);
            Assert.Contains("Version", copied);
            Assert.Contains("24", copied);
        }

        [Fact]
        public void PrintsTheErrorWhenTheSourceKeyIsMissing()
        {
            string output = RunTool(NewRegistry());
            Assert.Contains("NullReferenceException", output);
        }
    }
}
