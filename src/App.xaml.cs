/*
 * Catches exceptions that escape on the UI dispatcher and shows their message, target site, stack
 * trace and source, plus the same for one inner exception if present. It then ends the process
 * with exit code 1.
 */
using System.Windows;
using System.Windows.Threading;

namespace ModInjector2;

public partial class App
{
    public App()
    {
        Dispatcher.UnhandledException += OnDispatcherUnhandledException;
    }

    private static void OnDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
    {
        if (e.Exception.InnerException != null)
            MessageBox.Show(
                $"An unhandled exception occurred: {e.Exception.Message}\n{e.Exception.TargetSite}\n{e.Exception.StackTrace}\n{e.Exception.Source}\n{e.Exception.InnerException.Message}\n{e.Exception.InnerException.TargetSite}\n{e.Exception.InnerException.StackTrace}\n{e.Exception.InnerException.Source}",
                "Error", MessageBoxButton.OK, MessageBoxImage.Error);
        else
            MessageBox.Show(
                $"An unhandled exception occurred: {e.Exception.Message}\n{e.Exception.TargetSite}\n{e.Exception.StackTrace}\n{e.Exception.Source}",
                "Error", MessageBoxButton.OK, MessageBoxImage.Error);
        // Marking it handled stops the default crash handling; the explicit exit still ends the
        // process once the box is dismissed.
        e.Handled = true;
        Environment.Exit(1);
    }
}
