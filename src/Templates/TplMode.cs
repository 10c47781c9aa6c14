namespace Dali.DcaApp.Templates
{
    /// <summary>
    /// Mode a template is switched to.
    /// </summary>
    public enum TplMode : byte
    {
        /// <summary>Template off.</summary>
        Off = 0,

        /// <summary>Template on.</summary>
        On = 1
    }
}
