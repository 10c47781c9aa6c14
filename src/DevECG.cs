namespace Dali.DcaApp
{
    using System;

    /// <summary>
    /// A DALI control gear device.
    /// </summary>
    public class DevECG : DeviceWrapper
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DevECG" /> class.
        /// </summary>
        /// <param name="index">Index of the device.</param>
        public DevECG(int index)
            : base(index)
        {
        }

        /// <summary>
        /// Colour features of a control gear.
        /// </summary>
        [Flags]
        public enum SubTypeFlags
        {
            /// <summary>No colour feature.</summary>
            None = 0,

            /// <summary>Colour as x and y coordinates.</summary>
            XY = 1,

            /// <summary>Colour temperature.</summary>
            TC = 2,

            /// <summary>Red, green, blue and white channels.</summary>
            RGBW = 4
        }
    }
}
