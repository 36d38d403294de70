using System;
using System.IO;
using EVLEVAN.Logging;
using Norbetec.License;
using Xunit;

namespace Norbetec.Tests
{
    [Collection("ActManager")]
    public class SharedTests
    {
        [Fact]
        public void LoggerWritesTheDaysFileAndDropsOldFiles()
        {
            string folder = Path.Combine(Path.GetTempPath(), "SharedTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string old = Path.Combine(folder, "Test_2000-01-01.log");
            File.WriteAllText(old, "old");
            File.SetLastWriteTime(old, DateTime.Now.AddDays(-31));

            Logger.Instance.Initialize("Test", 30, false, folder);
            Logger.Instance.Log("disk full", LogLevel.Error);

            Assert.False(File.Exists(old));
            string text = File.ReadAllText(Path.Combine(folder, "Test_" + DateTime.Today.ToString("yyyy-MM-dd") + ".log"));
            Assert.Contains("[Error] disk full", text);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void LicenceIsRefused()
        {
            QLicenseManager licence = QLicenseManager.GetInstance;
            licence.Initialize();
            Assert.False(licence.IsActivated);
            Assert.True(licence.IsLicenseExpirationDateValid && licence.LicenseExpirationDate < DateTime.Today);
        }
    }
}
