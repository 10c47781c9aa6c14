namespace Dali.DcaApp.Templates
{
    /// <summary>
    /// A template of a device channel.
    /// </summary>
    public class DeviceTemplate : ControllerItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceTemplate" /> class.
        /// </summary>
        /// <param name="index">Index of the template.</param>
        public DeviceTemplate(int index)
            : base(index)
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether the template has changes not yet written to the device.
        /// </summary>
        public bool IsDirty { get; set; }
    }
}
