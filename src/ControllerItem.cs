namespace Dali.DcaApp
{
    using System.Xml;

    /// <summary>
    /// Base class of the indexed items of a controller, such as devices, channels, scenes and templates.
    /// </summary>
    public abstract class ControllerItem : ViewModelBase
    {
        private string mName;
        private string mDescription;

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerItem" /> class.
        /// </summary>
        /// <param name="index">Index of the item.</param>
        protected ControllerItem(int index)
        {
            Index = index;
        }

        /// <summary>
        /// Gets the index of the item.
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// Gets or sets the name of the item.
        /// </summary>
        public virtual string Name
        {
            get
            {
                return mName;
            }

            set
            {
                mName = value;
                NotifyPropertyChanged();
                NotifyPropertyChanged("DisplayName");
            }
        }

        /// <summary>
        /// Gets or sets the description of the item.
        /// </summary>
        public string Description
        {
            get
            {
                return mDescription;
            }

            set
            {
                mDescription = value;
                NotifyPropertyChanged();
                NotifyPropertyChanged("DisplayName");
            }
        }

        /// <summary>
        /// Gets the name of the item as the GUI shows it.
        /// </summary>
        public virtual string DisplayName
        {
            get
            {
                return Name;
            }
        }

        /// <summary>
        /// Serializes the item to an XML element named after its type, with its index, name and description.
        /// </summary>
        /// <param name="theDevice">The parent device of the item.</param>
        /// <param name="doc">The XML document the element is stored in.</param>
        /// <returns>Returns the serialized item.</returns>
        public virtual XmlElement ToXml(DeviceWrapper theDevice, XmlDocument doc)
        {
            XmlElement node = doc.CreateElement(this.GetType().Name);
            node.SetAttribute("index", Index.ToString());
            node.SetAttribute("name", Name);
            node.SetAttribute("description", Description);
            return node;
        }

        /// <summary>
        /// Reads the name and description of the item back from an XML element.
        /// </summary>
        /// <param name="theDevice">Reference to the parent device that owns the item.</param>
        /// <param name="element">XML element containing the item data.</param>
        public virtual void InitWithXml(DeviceWrapper theDevice, XmlElement element)
        {
            Name = element.GetAttribute("name");
            Description = element.GetAttribute("description");
        }
    }
}
