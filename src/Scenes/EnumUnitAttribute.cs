namespace Dali.DcaApp.Scenes
{
    using System;

    /// <summary>
    /// Extension attribute class for enum unit information.
    /// </summary>
    [AttributeUsage(AttributeTargets.Enum)]
    public sealed class EnumUnitAttribute : Attribute
    {
        /// <summary>
        /// Gets a string representation of measurement units for the current object.
        /// </summary>
        public string Unit { get; private set; }

        /// <summary>
        /// The constructor is internal, so this attribute can only be applied within this assembly.
        /// </summary>
        internal EnumUnitAttribute(string theUnit)
        {
            Unit = theUnit;
        }
    }
}
