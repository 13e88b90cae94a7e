/*
 * Static holder of the one NemoService, created when the class is first used.
 */
namespace NemoFramework.Service
{
    public static class NemoServiceFactory
    {
        private static readonly NemoService nemoService = new NemoService();

        public static NemoService getNemoService()
        {
            return nemoService;
        }
    }
}
