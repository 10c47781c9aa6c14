namespace Dali.DcaApp.Scenes
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// Observable collection of the scene items.
    /// </summary>
    /// <typeparam name="T">Type of the items.</typeparam>
    public class ObservableCollectionEx<T> : ObservableCollection<T>
    {
    }
}
