using System.Windows;
using BravoTix.LicenceViewer.Model;
using BravoTix.LicenceViewer.Views;

namespace BravoTix.LicenceViewer
{
    /// <summary>
    /// Shows MainWindow; given one argument that is a valid .xml file path, writes the dongle data
    /// there instead and exits.
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            if (e.Args.Length == 1 && PathHelper.IsValidFilePath(e.Args[0], ".xml"))
            {
                new HaspFileWriter().Write(e.Args[0], true);
                Shutdown();
                return;
            }

            new MainWindow().Show();
        }
    }
}
