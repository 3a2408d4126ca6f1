using Base.Client;
using Xunit;

namespace Base.Tests
{
    public class ApplicationStorageTests
    {
        [Fact]
        public void SettingsReadBackFromTheStorageFile()
        {
            // Values new on every run, so a storage file left by an earlier run can't pass the test.
            var name = Guid.NewGuid().ToString();
            var port = Random.Shared.Next();
            ApplicationStorage.Set("Base.Tests.Name", name);
            ApplicationStorage.Set("Base.Tests.Port", port);
            ApplicationStorage.Set("Base.Tests.Flags", new List<string> { name, "b" });

            Assert.Equal(name, ApplicationStorage.Get<string>("Base.Tests.Name"));
            Assert.Equal(port, ApplicationStorage.Get<int>("Base.Tests.Port"));
            Assert.Equal([name, "b"], ApplicationStorage.Get<List<string>>("Base.Tests.Flags")!);
            Assert.Null(ApplicationStorage.Get<string>("Base.Tests." + name));

            // A value saved as null reads back as default.
            ApplicationStorage.Set<string?>("Base.Tests.Null", null);
            Assert.Null(ApplicationStorage.Get<string>("Base.Tests.Null"));
        }
    }
}
