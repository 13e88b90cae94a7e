using NemoClient.ViewModel;

namespace NemoClient.Locator
{
    public class ViewModelLocator
    {
        public static ViewModelLocator Instance { get; } = new ViewModelLocator();

        /// <summary>
        /// The call window's view model; it registers itself when made.
        /// </summary>
        public CallSessionViewModel CallSessionVM { get; set; }
    }
}
