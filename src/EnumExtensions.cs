namespace Dali.DcaApp
{
    using System;
    using System.ComponentModel;
    using System.Reflection;

    /// <summary>
    /// Extension methods for enum values.
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        /// Gets the text of the value's Description attribute, else its name.
        /// </summary>
        /// <param name="theValue">The enum value.</param>
        /// <returns>The description of the value.</returns>
        public static string GetEnumDescription(this Enum theValue)
        {
            FieldInfo field = theValue.GetType().GetField(theValue.ToString());
            DescriptionAttribute attribute = field?.GetCustomAttribute<DescriptionAttribute>();
            return attribute?.Description ?? theValue.ToString();
        }
    }
}
