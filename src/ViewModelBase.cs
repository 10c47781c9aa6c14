namespace Dali.DcaApp
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Base class of the view models, raising property change notifications.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notify listeners of a property change.
        /// </summary>
        /// <param name="thePropertyName">Name of the property. The property name is fetched automatically if possible.</param>
        protected virtual void NotifyPropertyChanged([CallerMemberName] string thePropertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(thePropertyName));
        }
    }
}
