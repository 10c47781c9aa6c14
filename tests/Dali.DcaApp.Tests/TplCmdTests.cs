namespace Dali.DcaApp.Tests
{
    using Dali.DcaApp.Templates;
    using Xunit;

    /// <summary>
    /// Tests of the template entry jobs.
    /// </summary>
    public class TplCmdTests
    {
        /// <summary>
        /// Device bytes of each function go in through setValue and come back out through getValueBytes.
        /// </summary>
        [Theory]
        [InlineData(TplFunc.SetValue, new byte[] { 128, 0, 0 }, "50 %")]
        [InlineData(TplFunc.ColourTemp, new byte[] { 0x8c, 0x0a, 0 }, "2700 K")]
        [InlineData(TplFunc.ColourXY, new byte[] { 0x10, 0x50, 0x20, 0x54 }, "x 0.3127, y 0.3286")]
        [InlineData(TplFunc.ColourRGBW, new byte[] { 255, 128, 0, 40 }, "R 255, G 128, B 0, W 40")]
        [InlineData(TplFunc.ColourRGB, new byte[] { 255, 128, 0 }, "R 255, G 128, B 0")]
        [InlineData(TplFunc.ColourHSV, new byte[] { 120, 50, 75 }, "H 120°, S 50 %, B 75 %")]
        [InlineData(TplFunc.ColourHSVW, new byte[] { 120, 50, 75, 30 }, "H 120°, S 50 %, B 75 %, W 30")]
        public void SetValueRoundTripsTheDeviceBytesOfEachFunction(TplFunc func, byte[] bytes, string text)
        {
            TplCmd cmd = new TplCmd(0, func).setValue(bytes);

            Assert.Equal(bytes, cmd.getValueBytes());
            Assert.Equal(text, cmd.ValueString);
        }
    }
}
