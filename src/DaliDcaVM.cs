namespace Dali.DcaApp
{
    /// <summary>
    /// View model of the main window.
    /// </summary>
    public class DaliDcaVM : ViewModelBase
    {
        private DeviceWrapper mActiveDevice;

        /// <summary>
        /// Gets or sets the device currently selected.
        /// </summary>
        public DeviceWrapper ActiveDevice
        {
            get
            {
                return mActiveDevice;
            }

            set
            {
                mActiveDevice = value;
                NotifyPropertyChanged();
            }
        }
    }
}
