namespace Dali.DcaApp.Scenes
{
    using System.Windows;
    using System.Linq;
    using System.Xml;
    using System;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using UILocale = Dali.Localization.XmlLangDictionary;

    /// <summary>
    /// Class for holding scene item masks.
    /// </summary>
    public class Scene : ControllerItem
    {
        #region Delegates
        /// <summary>
        /// Event handler function called when an item is added to the scene member list.
        /// </summary>
        /// <param name="theScene">Owner scene of the given item. It contains the current list of scene items of this scene instance.</param>
        /// <param name="theItem">Item to be deserialized.</param>
        public delegate void ItemAddedHandler(Scene theScene, SceneItem theItem);

        /// <summary>
        /// Event handler function called when an item is removed from the scene member list.
        /// </summary>
        /// <param name="theScene">Owner scene of the given item. It contains the current list of scene items of this scene instance.</param>
        /// <param name="theItem">Item to be deserialized.</param>
        public delegate void ItemRemovedHandler(Scene theScene, SceneItem theItem);
        #endregion

        #region Fields
        private DeviceWrapper mDevice;
        private Templates.ColourFadeIn mColorFadeTime;
        private byte mKnxSceneNumber;
        private bool mIsDirty;
        #endregion

        #region Events
        /// <summary>
        /// Event delegate to be notified when an item is removed from the scene.
        /// </summary>
        public event ItemRemovedHandler OnItemRemoved;

        /// <summary>
        /// Event delegate to be notified when an item is added to the scene.
        /// </summary>
        public event ItemAddedHandler OnItemAdded;
        #endregion

        #region Ctors
        /// <summary>
        /// Initializes a new instance of the <see cref="Scene" /> class.
        /// </summary>
        /// <param name="theDevice">The device the current scene will be assigned to.</param>
        /// <param name="index">Index of the current scene. Scene name and KNX scene number is derived from this.</param>
        public Scene(DeviceWrapper theDevice, int index)
            : base(index)
        {
            Items = new ObservableCollectionEx<SceneItem>();
            mDevice = theDevice;
            // The KNX scene number is 1-based, so index 0 gives scene 1; indexes of 64 or more
            // leave the number at 0.
            this.KnxSceneNumber = index + 1;
            Items.CollectionChanged += Items_CollectionChanged;
            mIsDirty = false;
        }
        #endregion

        #region Event implementation
        // Raise OnItemAdded / OnItemRemoved events accordingly.
        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (SceneItem newItem in e.NewItems)
                    {
                        OnItemAdded?.Invoke(this, newItem);
                    }

                    // The added items equal the total count only when the list was empty before,
                    // so the notification fires on the first add.
                    if (e.NewItems.Count == Items.Count)                    // If the first item is added notify "Has items"
                    {
                        NotifyPropertyChanged("ShowHasItems");
                    }

                    break;

                case NotifyCollectionChangedAction.Remove:
                    foreach (SceneItem oldItem in e.OldItems)
                    {
                        OnItemRemoved?.Invoke(this, oldItem);
                    }

                    if (Items.Count == 0)                                   // If there is no more item notify "Has no items"
                    {
                        NotifyPropertyChanged("ShowHasItems");
                    }

                    break;

                case NotifyCollectionChangedAction.Reset:
                    OnItemRemoved?.Invoke(this, null);
                    NotifyPropertyChanged("ShowHasItems");
                    break;
            }

            // Every change marks the scene dirty, including the Clear during XML loading;
            // InitWithXml sets the flag again at its end.
            this.IsDirty = true;
        }
        #endregion

        #region Properties - Overriden
        /// <summary>
        /// Gets or sets the name of the current scene.
        /// </summary>
        public override string Name
        {
            get
            {
                return string.Format(UILocale.Get("SCENE_NAME_FORMAT", "Scene {0}"), Index + 1);
            }

            set
            {
                base.Name = value;
            }
        }
        #endregion

        // Properties - Custom
        /// <summary>
        /// Gets a list of scene items of the current scene.
        /// </summary>
        public ObservableCollection<SceneItem> Items { get; private set; }

        /// <summary>
        /// Gets or sets the colour fade time mode for the current scene. Only used for colour functions.
        /// </summary>
        public Templates.ColourFadeIn ColorFadeTime
        {
            get
            {
                return mColorFadeTime;
            }

            set
            {
                mColorFadeTime = value;
                NotifyPropertyChanged();
                this.IsDirty = true;
            }
        }

        #region Properties - ViewModel
        /// <summary>
        /// Gets the display name of the current scene, i.e. "Scene Name (Knx Number)".
        /// </summary>
        public override string DisplayName
        {
            get
            {
                // The description is hidden while the scene is active.
                bool isDesc = !string.IsNullOrEmpty(base.Description) && !this.IsActive;
                return this.Name + " (" + this.KnxSceneNumber + ")" + (isDesc ? " (" + base.Description + ")" : "");
            }
        }

        /// <summary>
        /// Gets or set a value indicating whether the current scene is the active scene of the device.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return (mDevice != null) && (this == mDevice.ActiveScene);
            }

            set
            {
                // The setter ignores its value; it only refreshes the bindings that depend on the
                // active scene.
                NotifyPropertyChanged();
                NotifyPropertyChanged("DisplayName");
                NotifyPropertyChanged("IsDirty");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether changes have been done made to the current scene that are still not written to the device.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return mIsDirty;
            }

            set
            {
                if (mIsDirty != value)
                {
                    mIsDirty = value;
                    if (mIsDirty)
                    {
                        // The device flag is only ever set here, never cleared.
                        mDevice.HasDirtyScene = true;
                    }

                    NotifyPropertyChanged();
                    NotifyPropertyChanged("CanExecute");
                    System.Windows.Input.CommandManager.InvalidateRequerySuggested();
                }
            }
        }

        /// <summary>
        /// Gets or sets the KNX scene number for the scene. KNX scene numbers are 1-based.
        /// </summary>
        public int KnxSceneNumber
        {
            get
            {
                return mKnxSceneNumber;
            }

            set
            {
                // Numbers outside 1..64 are ignored silently, so the old number stays.
                if ((value > 0) && (value <= 64) && (value != mKnxSceneNumber))
                {
                    mKnxSceneNumber = (byte)value;
                    NotifyPropertyChanged();
                    NotifyPropertyChanged("DisplayName");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether there are scene items contained in the scene.
        /// </summary>
        public Visibility ShowHasItems
        {
            get
            {
                return (Items.Count > 0) ? Visibility.Visible : Visibility.Hidden;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the scene has a valid item count and the scene is currently an active scene.
        /// </summary>
        public bool CanExecute
        {
            get
            {
                return ((mDevice.ActiveScene == this) && (Items.Count > 0) && !IsDirty);
            }
        }
        #endregion

        // Methods
        /// <summary>
        /// Checks if the scene contains the specified item.
        /// </summary>
        /// <param name="theItem">Item to be checked.</param>
        /// <returns>True if the item exists, false otherwise.</returns>
        public bool ContainsItem(ControllerItem theItem)
        {
            if (theItem != null)
            {
                foreach (SceneItem item in this.Items)
                {
                    if (theItem.Equals(item.Item))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        // methods - xml serialization
        /// <summary>
        /// Converts the current scene to a struct that can be put to an ETS parameter object without the items.
        /// </summary>
        /// <returns>Returns the current scene as ETS parameter object.</returns>
        public virtual ETSParameters.SceneAssign ToProperty()
        {
            return new ETSParameters.SceneAssign
            {
                FadeTime = (byte)this.ColorFadeTime
            };
        }

        /// <summary>
        /// Serializes the current scene to the global default ETS parameter structure without the items.
        /// </summary>
        /// <returns>Returns the current scene as an byte array.</returns>
        public virtual byte[] ToPropertyBytes()
        {
            return this.ToProperty().ToByteArray();
        }

        /// <summary>
        /// Serializes the current scene to an XML element.
        /// </summary>
        /// <param name="theDevice">The parent device of the scene element. All devices are derived from the DeviceWrapper class.</param>
        /// <param name="doc">The XML document the scene element is stored in.</param>
        /// <returns>Returns the serialized device as an XML element.</returns>
        public override XmlElement ToXml(DeviceWrapper theDevice, XmlDocument doc)
        {
            XmlElement node = base.ToXml(theDevice, doc);

            XmlAttribute attribute = doc.CreateAttribute("isDirty");
            attribute.Value = this.IsDirty.ToString();
            node.Attributes.Append(attribute);

            attribute = doc.CreateAttribute("fadeTime");
            attribute.Value = ((int)ColorFadeTime).ToString();
            node.Attributes.Append(attribute);

            attribute = doc.CreateAttribute("knxScene");
            attribute.Value = KnxSceneNumber.ToString();
            node.Attributes.Append(attribute);

            // Store scene items
            foreach (SceneItem item in this.Items)
            {
                node.AppendChild(item.ToXml(theDevice, doc));
            }

            return node;
        }

        /// <summary>
        /// Deserializes the specified XML element to the current object instance.
        /// </summary>
        /// <param name="theDevice">Reference to the parent device that will own the deserialized data.</param>
        /// <param name="element">XML element containing the scene data.</param>
        public override void InitWithXml(DeviceWrapper theDevice, XmlElement element)
        {
            InitWithXml(theDevice, element, false);
        }

        /// <summary>
        /// Deserializes the specified XML element to the current object instance.
        /// </summary>
        /// <param name="theDevice">Reference to the parent device that will own the deserialized data.</param>
        /// <param name="element">XML element containing the scene data.</param>
        /// <param name="isSingleImport">Import exported scene of single device.</param>
        public void InitWithXml(DeviceWrapper theDevice, XmlElement element, bool isSingleImport)
        {
            bool loadScene = true;
            int index;

            // When a single device is imported the scene index is not contained in the device element
            // in most cases the scene should not be assigned to the channels, since they are already on
            // other scenes in most cases
            if (isSingleImport)
            {
                XmlAttribute attribute = element.Attributes["index"];
                if ((attribute != null) && !string.IsNullOrEmpty(attribute.Value) && int.TryParse(attribute.Value, out index))
                {
                    // On a single import the scene's own data and KNX number load only when the
                    // stored index matches; the fade time and items load in any case.
                    loadScene = index == this.Index;
                }
            }

            if (loadScene)
            {
                base.InitWithXml(theDevice, element);
                XmlAttribute attribute = element.Attributes["knxScene"];
                if ((attribute != null) && !string.IsNullOrEmpty(attribute.Value) && int.TryParse(attribute.Value, out index))
                {
                    this.KnxSceneNumber = index;
                }
            }

            XmlAttribute fadeAttribute = element.Attributes["fadeTime"];
            if ((fadeAttribute != null) && !string.IsNullOrEmpty(fadeAttribute.Value) && Enum.TryParse(fadeAttribute.Value, out Templates.ColourFadeIn fade))
            {
                this.ColorFadeTime = fade;
            }

            // Items are rebuilt on the UI thread because the collection is bound to the GUI; items
            // whose target cannot be resolved are dropped.
            UIAction.DoInvoke(() =>
            {
                Items.Clear();
                foreach (XmlElement itemElement in element.ChildNodes)
                {
                    // Ignore elements of unknown type
                    if (itemElement.Name != typeof(SceneItem).Name)
                    {
                        continue;
                    }

                    SceneItem theItem = new SceneItem();
                    theItem.InitWithXml(theDevice, itemElement);
                    if (theItem.Item != null)
                    {
                        Items.Add(theItem);
                    }
                }
            });

            XmlAttribute isDirtyAttribute = element.Attributes["isDirty"];
            // The stored dirty flag is used only when items were loaded; otherwise the scene is
            // marked clean, overriding the dirty flag set by the collection changes.
            if ((this.Items.Count > 0) && (isDirtyAttribute != null) && !string.IsNullOrEmpty(isDirtyAttribute.Value) && bool.TryParse(isDirtyAttribute.Value, out bool isDirty))
            {
                IsDirty = isDirty;
            }
            else
            {
                IsDirty = false;
            }
        }

        #region misc
        /// <summary>
        /// Returns a string representation of the current scene.
        /// </summary>
        /// <returns>Scene display name.</returns>
        public override string ToString()
        {
            return Name;
        }
        #endregion
    }
}
