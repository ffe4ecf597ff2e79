using CfgAssistant.CALDEVIK;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CfgAssistant.Tests
{
    public class SybaseAdapterTests
    {
        [Fact]
        public void Smoke()
        {
            Assert.StartsWith("10.", SybaseAdapter.GetDbVersion());
        }
    }
}
