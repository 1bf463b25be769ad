/*
 * Starts the desktop UI. It loads the XAML, then creates the main window with a fresh
 * MainWindowViewModel and keeps that window in a static property. View models use that property to
 * close or minimize the window and to reach its clipboard or folder picker. DialogViewTemplate
 * renders any ReactiveObject by asking ReactiveUI's view locator for its registered view.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Controls.Templates;
using Avalonia.Markup.Xaml;
using ReactiveUI;
using ReactiveUI.Binding;
using ALDEREL.Launcher.ViewModels;
using ALDEREL.Launcher.Views;

namespace ALDEREL.Launcher;

public partial class App : Application
{
    public static Window MainWindow { get; set; }

    public override void Initialize() => AvaloniaXamlLoader.Load(this);

    public override void OnFrameworkInitializationCompleted()
    {
        if (ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
            desktop.MainWindow = MainWindow = new MainWindow { DataContext = new MainWindowViewModel() };
        base.OnFrameworkInitializationCompleted();
    }
}

public class DialogViewTemplate : IDataTemplate
{
    public Control Build(object param) => (Control)ViewLocator.GetCurrent().ResolveView(param);

    public bool Match(object data) => data is ReactiveObject;
}
