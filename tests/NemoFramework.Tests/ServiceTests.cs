/*
 * Checks that BaseService hands out the same instance on repeated calls.
 */
using NemoFramework.Base;
using Xunit;

namespace NemoFramework.Tests
{
    public class ServiceTests
    {
        /// <summary>
        /// Passes itself as T, so it gets its own singleton.
        /// </summary>
        private class CountingService : BaseService<CountingService>
        {
        }

        [Fact]
        public void GetService_GivesOneInstancePerService()
        {
            Assert.Same(CountingService.GetService(), CountingService.GetService());
        }
    }
}
