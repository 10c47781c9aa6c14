namespace Zalriza.Dali.DcaApp
{
    using System.Windows;

    /// <summary>
    /// The WPF application.
    /// </summary>
    public class DcaAppMain : Application
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DcaAppMain" /> class and makes it the running instance.
        /// </summary>
        public DcaAppMain()
        {
            Instance = this;
        }

        /// <summary>
        /// Gets the running application.
        /// </summary>
        public static DcaAppMain Instance { get; private set; }

        /// <summary>
        /// Gets or sets the UI element shown, whose data context is the main view model.
        /// </summary>
        public FrameworkElement ActiveUI { get; set; }
    }
}
