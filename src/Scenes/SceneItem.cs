namespace Dali.DcaApp.Scenes
{
    using System.Linq;
    using System.Xml;

    /// <summary>
    /// A member of a scene: one channel of the scene's device.
    /// </summary>
    public class SceneItem
    {
        /// <summary>
        /// Gets or sets the channel that the item stands for.
        /// </summary>
        public ControllerItem Item { get; set; }

        /// <summary>
        /// Serializes the item to an XML element holding the index of its channel.
        /// </summary>
        /// <param name="theDevice">The device of the scene.</param>
        /// <param name="doc">The XML document the element is stored in.</param>
        /// <returns>Returns the serialized item.</returns>
        public XmlElement ToXml(DeviceWrapper theDevice, XmlDocument doc)
        {
            XmlElement node = doc.CreateElement(this.GetType().Name);
            node.SetAttribute("item", Item.Index.ToString());
            return node;
        }

        /// <summary>
        /// Resolves the item among the device's channels by the stored index; none found leaves it null.
        /// </summary>
        /// <param name="theDevice">The device of the scene.</param>
        /// <param name="element">XML element containing the item data.</param>
        public void InitWithXml(DeviceWrapper theDevice, XmlElement element)
        {
            int index;
            if (int.TryParse(element.GetAttribute("item"), out index))
            {
                Item = theDevice.Channels.FirstOrDefault(channel => channel.Index == index);
            }
        }
    }
}
