namespace Dali.DcaApp
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// Base class of all devices and of their channels.
    /// </summary>
    public class DeviceWrapper : ControllerItem
    {
        private Scenes.Scene mActiveScene;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceWrapper" /> class.
        /// </summary>
        /// <param name="index">Index of the device or channel.</param>
        public DeviceWrapper(int index)
            : base(index)
        {
            Channels = new ObservableCollection<DeviceWrapper>();
        }

        /// <summary>
        /// Gets the channels of the device.
        /// </summary>
        public ObservableCollection<DeviceWrapper> Channels { get; private set; }

        /// <summary>
        /// Gets or sets the channel currently selected.
        /// </summary>
        public DeviceWrapper ActiveChannel { get; set; }

        /// <summary>
        /// Gets or sets the template currently selected.
        /// </summary>
        public Templates.DeviceTemplate ActiveTemplate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a scene of the device has changes not yet written to the device.
        /// </summary>
        public bool HasDirtyScene { get; set; }

        /// <summary>
        /// Gets or sets the scene currently selected. The scenes it leaves and enters refresh their active state.
        /// </summary>
        public Scenes.Scene ActiveScene
        {
            get
            {
                return mActiveScene;
            }

            set
            {
                if (value != mActiveScene)
                {
                    Scenes.Scene oldScene = mActiveScene;
                    mActiveScene = value;
                    if (oldScene != null)
                    {
                        oldScene.IsActive = false;
                    }

                    if (value != null)
                    {
                        value.IsActive = true;
                    }

                    NotifyPropertyChanged();
                }
            }
        }
    }
}
