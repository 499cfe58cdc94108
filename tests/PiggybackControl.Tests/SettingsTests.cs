/*
 * Checks PiggybackSettings in a fresh random folder: loading with no file there keeps the
 * defaults, and values with spaces and an equals sign read back unchanged after TrySave and Load.
 */
using System.IO;
using Xunit;

namespace PiggybackControl.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void TrySaveThenLoadReadsTheValuesBackAndAMissingFileKeepsTheDefaults()
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var saved = new PiggybackSettings { DefaultDirectory = folder };
            saved.Load();
            Assert.Equal("192.168.10.43", saved.IpAddress.Value);

            saved.IpAddress.Value = "127.0.0.1";
            saved.AutoLoadFile.Value = "/tmp/a b=c.rpm";
            Assert.True(saved.TrySave());

            var loaded = new PiggybackSettings { DefaultDirectory = folder };
            loaded.Load();
            // The folder is removed before the asserts, so it is gone even if one of them fails.
            Directory.Delete(folder, true);
            Assert.Equal("127.0.0.1", (string)loaded.IpAddress);
            Assert.Equal("/tmp/a b=c.rpm", loaded.AutoLoadFile.Value);
        }
    }
}
