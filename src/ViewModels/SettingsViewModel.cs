/*
 * Settings page that edits the shared launcher settings and saves them on deactivation. It also
 * offers file chores on the game folder, each run through ViewModelBase.Command. That helper turns
 * the returned path into an information notice and any exception into an error notice.
 * GameSettingsFolder and LogsFolder are recomputed on each read, so they follow a changed
 * GamePath.
 */
using Avalonia.Input.Platform;
using Avalonia.Platform.Storage;
using ReactiveUI;
using ReactiveUI.Primitives;
using ReactiveUI.Primitives.Disposables;
using ALDEREL.Launcher.Helpers;

namespace ALDEREL.Launcher.ViewModels;

public class SettingsViewModel : ViewModelBase, IActivatableViewModel
{
    private static LauncherSettingsProvider Settings => LauncherSettingsProvider.Instance;

    /// <summary>
    /// Lies under the user's application data folder, which .NET on Linux takes from
    /// XDG_CONFIG_HOME.
    /// </summary>
    public static string LiveSettingsFolder =>
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ALDEREL", "Settings");
    public static string GameSettingsFolder => Path.Combine(Settings.GamePath, "user", "settings");
    public static string TempFolder => Path.Combine(Path.GetTempPath(), "ALDEREL");
    public static string LogsFolder => Path.Combine(Settings.GamePath, "Logs");

    // Leaving the page saves the settings.
    public SettingsViewModel(IScreen screen) : base(screen) =>
        this.WhenActivated((MultipleDisposable disposables) => disposables.Add(Scope.Create(Settings.Save)));

    public ViewModelActivator Activator { get; } = new();
    public ReactiveCommand<RxVoid, IRoutableViewModel> GoBackCommand => NavigateBack;

    public ReactiveCommand<RxVoid, RxVoid> SelectGameFolderCommand { get; } = ReactiveCommand.CreateFromTask(async () =>
    {
        var folders = await App.MainWindow.StorageProvider.OpenFolderPickerAsync(new());
        // Cancelling the picker returns no folders and leaves GamePath unchanged.
        if (folders.Count > 0)
            Settings.GamePath = folders[0].TryGetLocalPath();
    });

    public ReactiveCommand<RxVoid, RxVoid> OpenGameFolderCommand { get; } = ReactiveCommand.Create(() => Open(Settings.GamePath));

    // A missing folder is reported by the exception that names it.
    public ReactiveCommand<RxVoid, RxVoid> ResetGameSettingsCommand { get; } = Command(() => L.load_live_settings, () =>
    {
        // Copies every file at any depth, keeping its relative path and overwriting. For example,
        // Settings/sub/a.ini lands in user/settings/sub/a.ini, with sub created first.
        foreach (var file in Directory.GetFiles(LiveSettingsFolder, "*", SearchOption.AllDirectories))
        {
            var target = Path.Combine(GameSettingsFolder, Path.GetRelativePath(LiveSettingsFolder, file));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target, true);
        }
        return GameSettingsFolder;
    });

    public ReactiveCommand<RxVoid, RxVoid> ClearGameSettingsCommand { get; } = Command(() => L.clear_game_settings, () =>
    {
        // Deleting and then recreating leaves an empty folder whether or not one existed before.
        if (Directory.Exists(GameSettingsFolder))
            Directory.Delete(GameSettingsFolder, true);
        return Directory.CreateDirectory(GameSettingsFolder).FullName;
    });

    public ReactiveCommand<RxVoid, RxVoid> CleanTempFilesCommand { get; } = Command(() => L.clean_temp_files, () =>
    {
        // When the folder is absent, Delete throws and the command shows that as an error notice.
        Directory.Delete(TempFolder, true);
        return TempFolder;
    });

    public ReactiveCommand<RxVoid, RxVoid> CopyLogsToClipboard { get; } = Command(() => L.copy_logs_to_clipboard, async () =>
    {
        // Takes only the top-level .log files, read in sorted path order and joined with newlines.
        var logs = Directory.GetFiles(LogsFolder, "*.log").Order().Select(File.ReadAllText);
        await App.MainWindow.Clipboard.SetTextAsync(string.Join('\n', logs));
        return LogsFolder;
    });
}
