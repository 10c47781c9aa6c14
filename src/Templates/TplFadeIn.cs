namespace Dali.DcaApp.Templates
{
    /// <summary>
    /// Fade times of a template entry: one for the value functions, one for the colour functions.
    /// </summary>
    public struct TplFadeIn
    {
        /// <summary>Fade time of a value function.</summary>
        public ValueFadeIn VFadeTime;

        /// <summary>Fade time of a colour function.</summary>
        public ColourFadeIn CFadeTime;
    }
}
