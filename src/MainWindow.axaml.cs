/*
 * Loads the launcher's main window layout, then registers a notification manager attached to this
 * window in Splat's service locator.
 */
using Avalonia.Controls.Notifications;
using Avalonia.Markup.Xaml;
using ReactiveUI.Avalonia;
using ALDEREL.Launcher.ViewModels;
using Splat;

namespace ALDEREL.Launcher.Views
{
    public partial class MainWindow : ReactiveWindow<MainWindowViewModel>
    {
        public MainWindow()
        {
            InitializeComponent();
            // Runs after the layout loads; code resolving WindowNotificationManager from Splat
            // then shows notifications on this window.
            Locator.CurrentMutable.RegisterConstant(new WindowNotificationManager(this));
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
