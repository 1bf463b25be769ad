/*
 * Root view model. It owns the router, starts on the profile page, and supplies the window's
 * background, the build's version tag and the title bar's close, minimize and settings commands.
 */
using System.Reflection;
using Avalonia.Controls;
using ReactiveUI;
using ReactiveUI.Primitives;

namespace ALDEREL.Launcher.ViewModels;

public class MainWindowViewModel : ReactiveObject, IScreen
{
    public MainWindowViewModel()
    {
        // Router is initialized before this body runs. Each settings visit pushes a new
        // SettingsViewModel, while the profile page pushed below stays at the bottom of the stack.
        GoToSettingsCommand = ReactiveCommand.CreateFromObservable(() => Router.Navigate.Execute(new SettingsViewModel(this)));
        Router.Navigate.Execute(new ProfileViewModel(this)).Subscribe();
    }

    public RoutingState Router { get; } = new();
    public object Background { get; } = new { Path = "avares://ALDEREL.Launcher/Assets/background.png" };
    public VersionInfo VersionInfo { get; } =
        new(typeof(App).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion);

    public ReactiveCommand<RxVoid, RxVoid> CloseCommand { get; } = ReactiveCommand.Create(() => App.MainWindow.Close());
    public ReactiveCommand<RxVoid, RxVoid> MinimizeCommand { get; } =
        ReactiveCommand.Create(() => { App.MainWindow.WindowState = WindowState.Minimized; });
    public ReactiveCommand<RxVoid, IRoutableViewModel> GoToSettingsCommand { get; }
}

public class VersionInfo(string version)
{
    /// <summary>
    /// Drops the build metadata after '+', then splits once at the first '-'. "1.2.0-beta+abc"
    /// gives "beta", while "1.2.0+abc-def" and a null version give "".
    /// </summary>
    public string Tag { get; } = version?.Split('+')[0].Split('-', 2) is [_, var tag] ? tag : "";
    public bool HasTag => Tag != "";
}
