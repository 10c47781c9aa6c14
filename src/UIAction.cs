namespace Dali.DcaApp
{
    using System;
    using System.Windows;
    using System.Windows.Threading;

    /// <summary>
    /// Runs actions on the WPF UI thread.
    /// </summary>
    public static class UIAction
    {
        /// <summary>
        /// Runs the action on the UI thread: at once when there is no application dispatcher or the caller is on it,
        /// else through the dispatcher.
        /// </summary>
        /// <param name="theAction">The action to be run.</param>
        public static void DoInvoke(Action theAction)
        {
            Dispatcher dispatcher = Application.Current?.Dispatcher;
            if ((dispatcher == null) || dispatcher.CheckAccess())
            {
                theAction();
            }
            else
            {
                dispatcher.Invoke(theAction);
            }
        }
    }
}
