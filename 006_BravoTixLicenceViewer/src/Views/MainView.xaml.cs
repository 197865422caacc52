namespace BravoTix.LicenceViewer.Views {
    using System.Windows.Controls;

    /// <summary>
    /// MainView
    /// </summary>
    internal partial class MainView : UserControl {
        public MainView() {
            // Loads MainView.xaml and assigns _keySetComboBox, which is null until then.
            InitializeComponent();
        }
    }
}
