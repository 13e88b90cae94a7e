/*
 * One shared view model instance, created when the type is first used, holding whether local
 * content is being shared.
 */
namespace NemoClient.ViewModel
{
    public class MainViewModel
    {
        private static readonly MainViewModel instance = new MainViewModel();

        public static MainViewModel GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// 正在共享本地内容
        /// </summary>
        public bool SharingLocalContent { get; set; }
    }
}
