using System.IO;
using Newtonsoft.Json;
using Norbetec.Config;
using Norbetec.Config.Enums;
using Xunit;

namespace Norbetec.Tests
{
    public class ConfigTests
    {
        private static ConfigManager Manager(string name)
        {
            return new ConfigManager { sConfigPath = Path.Combine(Path.GetTempPath(), "cfgtest-" + name, "Norbetec.json") };
        }

        [Fact]
        public void SettingsWithTwoNoticesLoadBackEqual()
        {
            var settings = new Settings { ConnectionType = ConnectionType.Sdk, DatabaseLocation = "db.json", Username = "Chris", Password = ConfigManager.Encrypt("pw") };
            var notice = new NoticeOptions { Name = "Renewal", RecordType = RecordType.Contact, Frequency = Frequency.Both };
            notice.QueryList.Add(new CriteriaObject { FieldName = "City", OperatorObject = new QueryOperator(QueryOperatorEnum.EqualTo), Value = "Oslo" });
            notice.DaySettings.Add(new DayObject(7, BeforeOrAfter.Before));
            settings.NoticeOptions.Add(notice);
            settings.NoticeOptions.Add(new NoticeOptions { Name = "Report", NoticeType = NoticeType.ChartReport });
            var manager = Manager("save");

            manager.Save(settings);
            Settings loaded = manager.Load();

            Assert.Equal(JsonConvert.SerializeObject(settings), JsonConvert.SerializeObject(loaded));
        }

        [Fact]
        public void PasswordIsEncryptedAndDecrypted()
        {
            string encrypted = ConfigManager.Encrypt("Secret 1!");

            Assert.NotEqual("Secret 1!", encrypted);
            Assert.Equal("Secret 1!", ConfigManager.Decrypt(encrypted));
        }

        [Fact]
        public void MissingFileLoadsAsNull()
        {
            Assert.Null(Manager("missing").Load());
        }

        [Fact]
        public void OldCriteriaLineIsMigrated()
        {
            var line = JsonConvert.DeserializeObject<CriteriaObject>("{\"FieldName\":\"Status\",\"EntityOperator\":{\"Operator\":" + (int)QueryOperatorEnum.NotEqualTo + "},\"CompareValue\":\"Closed\"}");

            line.Migrate();

            Assert.Equal(QueryOperatorEnum.NotEqualTo, line.OperatorObject.Operator);
            Assert.Equal("Closed", line.Value);
            Assert.DoesNotContain("CompareValue", JsonConvert.SerializeObject(line));
        }
    }
}
