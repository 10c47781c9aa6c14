namespace Dali.DcaApp.ETSParameters
{
    /// <summary>
    /// ETS parameter of one scene, without its items.
    /// </summary>
    public struct SceneAssign
    {
        /// <summary>Colour fade time.</summary>
        public byte FadeTime;

        /// <summary>
        /// Gives the parameter bytes: the fade time.
        /// </summary>
        /// <returns>The parameter bytes.</returns>
        public byte[] ToByteArray()
        {
            return new byte[] { FadeTime };
        }
    }
}
