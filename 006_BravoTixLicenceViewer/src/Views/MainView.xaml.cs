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

        // The keys are read the first time the view is loaded only.
        private void OnLoaded(object sender, System.Windows.RoutedEventArgs e) {
            Loaded -= OnLoaded;
            ((ViewModels.MainViewModel)DataContext).Startup();
        }

        private void OnUpdateClick(object sender, System.Windows.RoutedEventArgs e) {
            ((ViewModels.MainViewModel)DataContext).Update();
        }
    }
}
