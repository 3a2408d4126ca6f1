using Base.Client;
using Xunit;

namespace Base.Tests
{
    public class ApplicationStorageTests
    {
        [Fact]
        public void SettingsReadBackFromTheStorageFile()
        {
            ApplicationStorage.Set("Base.Tests.Name", "client");
            ApplicationStorage.Set("Base.Tests.Port", 8080);
            ApplicationStorage.Set("Base.Tests.Flags", new List<string> { "a", "b" });

            Assert.Equal("client", ApplicationStorage.Get<string>("Base.Tests.Name"));
            Assert.Equal(8080, ApplicationStorage.Get<int>("Base.Tests.Port"));
            Assert.Equal(["a", "b"], ApplicationStorage.Get<List<string>>("Base.Tests.Flags")!);
            Assert.Null(ApplicationStorage.Get<string>("Base.Tests.NeverSet"));
        }
    }
}
