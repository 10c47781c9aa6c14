namespace Dali.DcaApp.Tests
{
    using System.Xml;
    using Dali.DcaApp.Scenes;
    using Xunit;

    /// <summary>
    /// Tests of the scene jobs that run without WPF.
    /// </summary>
    public class SceneTests
    {
        /// <summary>
        /// A scene is named and numbered from its index, and shows its description while it is not active.
        /// </summary>
        [Fact]
        public void IdentityComesFromTheIndex()
        {
            DeviceWrapper device = new DeviceWrapper(0);
            Scene scene = new Scene(device, 4) { Description = "Hall" };
            Assert.Equal("Scene 5", scene.Name);
            Assert.Equal(5, scene.KnxSceneNumber);
            Assert.False(scene.IsActive);
            Assert.Equal("Scene 5 (5) (Hall)", scene.DisplayName);

            device.ActiveScene = scene;
            Assert.True(scene.IsActive);
            Assert.Equal("Scene 5 (5)", scene.DisplayName);
            device.ActiveScene = new Scene(device, 0);
            Assert.False(scene.IsActive);
        }

        /// <summary>
        /// Only KNX scene numbers 1 to 64 are taken, from the constructor as from the setter.
        /// </summary>
        [Fact]
        public void KnxSceneNumberBounds()
        {
            DeviceWrapper device = new DeviceWrapper(0);
            Assert.Equal(64, new Scene(device, 63).KnxSceneNumber);
            Scene scene = new Scene(device, 64);
            Assert.Equal(0, scene.KnxSceneNumber);

            scene.KnxSceneNumber = 65;
            Assert.Equal(0, scene.KnxSceneNumber);
            scene.KnxSceneNumber = 12;
            scene.KnxSceneNumber = 0;
            Assert.Equal(12, scene.KnxSceneNumber);
        }

        /// <summary>
        /// The ETS bytes carry the colour fade time; setting another one needs WPF (see the README).
        /// </summary>
        [Fact]
        public void ToPropertyBytesCarriesTheFadeTime()
        {
            Scene scene = new Scene(new DeviceWrapper(0), 0);
            Assert.Equal(new byte[] { (byte)Templates.ColourFadeIn.CFadeIn1 }, scene.ToPropertyBytes());
        }

        /// <summary>
        /// ToXml writes the item data, the dirty flag, fade time and KNX number.
        /// </summary>
        [Fact]
        public void ToXmlWritesTheScene()
        {
            DeviceWrapper device = new DeviceWrapper(0);
            Scene scene = new Scene(device, 2) { Description = "Stage" };
            scene.KnxSceneNumber = 40;

            XmlElement element = scene.ToXml(device, new XmlDocument());
            Assert.Equal("Scene", element.Name);
            Assert.Equal("2", element.GetAttribute("index"));
            Assert.Equal("Scene 3", element.GetAttribute("name"));
            Assert.Equal("Stage", element.GetAttribute("description"));
            Assert.Equal("False", element.GetAttribute("isDirty"));
            Assert.Equal("0", element.GetAttribute("fadeTime"));
            Assert.Equal("40", element.GetAttribute("knxScene"));
            Assert.False(element.HasChildNodes);
        }
    }
}
