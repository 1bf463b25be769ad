/*
 * Headless UI tests that run the real main window against the server at the default URL. Each test
 * gets a fresh window and MainWindowViewModel and finds controls by walking the visual tree. Tests
 * press buttons by running their commands and poll the dispatcher until asynchronous work ends.
 * Settings and localization are shared singletons, and the tests restore the locale and server URL
 * they change.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Notifications;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Input.Platform;
using Avalonia.Threading;
using Avalonia.VisualTree;
using ReactiveUI;
using ReactiveUI.Avalonia;
using ReactiveUI.Primitives;
using Xunit;
using ALDEREL.Launcher.CustomControls;
using ALDEREL.Launcher.Helpers;
using ALDEREL.Launcher.ViewModels;
using ALDEREL.Launcher.Views;
using static ALDEREL.Launcher.ViewModels.SettingsViewModel;

[assembly: AvaloniaTestApplication(typeof(ALDEREL.Launcher.Tests.JobTests))]

namespace ALDEREL.Launcher.Tests;

// Drives the program's views headless; the game-server stand-in must be running.
public class JobTests
{
    static LauncherSettingsProvider Settings => LauncherSettingsProvider.Instance;
    /// <summary>
    /// xUnit builds a new instance per test, so each test starts on the profile page.
    /// </summary>
    readonly MainWindowViewModel main = new();
    readonly Window window;

    /// <summary>
    /// Builds the headless app named by the assembly attribute. Moving to a fresh temp folder makes
    /// launcher.json reads and writes land there. Views are also registered from the launcher's
    /// assembly explicitly.
    /// </summary>
    public static AppBuilder BuildAvaloniaApp()
    {
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        return Program.BuildAvaloniaApp().UseHeadless(new()).RegisterReactiveUIViews(typeof(App).Assembly);
    }

    public JobTests()
    {
        // Closes the previous test's window and points App.MainWindow, which the commands use, at
        // the new one.
        App.MainWindow?.Close();
        window = App.MainWindow = new MainWindow { DataContext = main };
        window.Show();
    }

    /// <summary>
    /// The profile page pushed in the MainWindowViewModel constructor, at the bottom of the stack.
    /// </summary>
    ProfileViewModel Profile => (ProfileViewModel)main.Router.NavigationStack[0];

    IEnumerable<T> All<T>() => window.GetVisualDescendants().OfType<T>();

    // null stands for the settings page's back arrow.
    void Press(object content)
    {
        // Takes the last match in visual-tree order, runs its command directly instead of
        // clicking, then drains queued UI work so its effects are visible on return.
        var button = All<Button>().Last(b => content == null ? b.Content is TextBlock : Equals(b.Content, content));
        Assert.True(button.IsEffectivelyEnabled);
        button.Command.Execute(button.CommandParameter);
        Dispatcher.UIThread.RunJobs();
    }

    static async Task Until(Func<bool> done)
    {
        // Runs up to 250 rounds of 20 ms, about five seconds, ticking the render timer and running
        // UI jobs each round; the final assert fails the test on timeout.
        for (var i = 0; i < 250 && !done(); i++)
        {
            AvaloniaHeadlessPlatform.ForceRenderTimerTick();
            Dispatcher.UIThread.RunJobs();
            await Task.Delay(20);
        }
        Assert.True(done());
    }

    // Runs the command and its dialog, if any; returns the notification it shows.
    async Task<Notification> Report(ReactiveCommand<RxVoid, RxVoid> command, int index = 0, string button = null, Action check = null)
    {
        // Notices already on screen are excluded, so only the one this command raises is returned,
        // or null when none appears.
        var before = All<NotificationCard>().ToArray();
        var run = command.Execute().ToTask();
        if (button != null)
        {
            // The dialog is taken as open once a ComboBox with no selection appears, and exactly
            // one such box is expected.
            await Until(() => All<ComboBox>().Any(box => box.SelectedIndex < 0));
            check?.Invoke();
            All<ComboBox>().Single(box => box.SelectedIndex < 0).SelectedIndex = index;
            Press(button);
        }
        await Until(() => run.IsCompleted);
        Dispatcher.UIThread.RunJobs();
        return (Notification)All<NotificationCard>().Except(before).SingleOrDefault()?.Content;
    }

    [AvaloniaFact]
    public async Task TitleBarAndSettingsWorkAndLeavingSavesTheSettings()
    {
        // Checks version tags: a suffix before the build metadata counts, but a '-' inside the
        // metadata does not.
        Assert.Equal("beta", new VersionInfo("1.2.0-beta+abc").Tag);
        Assert.False(new VersionInfo("1.2.0+abc-def").HasTag);
        Press("⚙");
        All<LocalizedLauncherActionSelector>().Single().SelectedItem = LauncherAction.Close;
        // The first ComboBox is taken as the language selector, and switching to de must relabel
        // the action list at once.
        All<ComboBox>().First().SelectedItem = "de";
        Assert.Contains("Schließen", All<TextBlock>().Select(text => text.Text));
        var gamePath = All<TextBox>().First(box => box.Text == Settings.GamePath);
        // The game path box stays disabled until dev mode, the first CheckBox, is switched on.
        Assert.False(gamePath.IsEffectivelyEnabled);
        All<CheckBox>().First().IsChecked = true;
        Assert.True(gamePath.IsEffectivelyEnabled);
        gamePath.Text = "/games/alderel";
        // Deleting the file first makes its reappearance proof that leaving the page saved the
        // settings.
        File.Delete("launcher.json");
        Press(null);
        await Until(() => File.Exists("launcher.json"));
        var saved = LauncherSettingsProvider.Load();
        // Resets the shared locale so later tests see English texts. The setter does not write the
        // file, so the values read above are unaffected.
        LocalizationProvider.Instance.SelectedLocale = "en";
        Assert.Equal(("de", LauncherAction.Close, true, "/games/alderel"),
            (saved.DefaultLanguage, saved.StartGameAction, saved.IsDevMode, saved.GamePath));
        Press("—");
        Assert.Equal(WindowState.Minimized, window.WindowState);
        Press("✕");
        Assert.False(window.IsVisible);
    }

    [AvaloniaFact]
    public async Task GameFileCommandsWorkAndReport()
    {
        var settings = new SettingsViewModel(main);
        // The temp folder serves as both the game path and XDG_CONFIG_HOME, so on Linux
        // LiveSettingsFolder also lies inside it.
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Settings.GamePath = Directory.CreateTempSubdirectory().FullName);
        // No live settings exist yet, so the first reset fails with a message naming the folder.
        Assert.Contains(LiveSettingsFolder, (await Report(settings.ResetGameSettingsCommand)).Message);
        File.WriteAllText(Directory.CreateDirectory(LiveSettingsFolder) + "/a.ini", "live");
        await Report(settings.ResetGameSettingsCommand);
        Assert.Equal("live", File.ReadAllText(GameSettingsFolder + "/a.ini"));
        await Report(settings.ClearGameSettingsCommand);
        Assert.Empty(Directory.GetFiles(GameSettingsFolder));
        Directory.CreateDirectory(TempFolder);
        await Report(settings.CleanTempFilesCommand);
        Assert.False(Directory.Exists(TempFolder));
        File.WriteAllText(Directory.CreateDirectory(LogsFolder) + "/a.log", "log");
        await Report(settings.CopyLogsToClipboard);
        Assert.Equal("log", await window.Clipboard.TryGetTextAsync());
    }

    [AvaloniaFact]
    public async Task RegisterAndChangeEditionSendTheChosenEditionOrAreRefused()
    {
        // A new GUID name gives an unregistered profile on every run.
        var name = Profile.ProfileName = Guid.NewGuid().ToString();
        var registered = await Report(Profile.RegisterCommand, 1, "Register", () =>
        {
            Assert.Contains($"Register {name} with which edition?", All<TextBlock>().Select(text => text.Text));
            Assert.False(All<Button>().Last(b => b.Content is "Register").IsEffectivelyEnabled);
        });
        Assert.Equal($"Profile {name}: Veteran", registered.Message);
        // Registering the same name again must be refused.
        Assert.Equal(NotificationType.Error, (await Report(Profile.RegisterCommand, 1, "Register")).Type);
        // Cancel sends nothing, so no notice appears.
        Assert.Null(await Report(Profile.ChangeEditionCommand, 2, "Cancel"));
        Assert.Equal($"Profile {name}: Hardcore", (await Report(Profile.ChangeEditionCommand, 2, "Update")).Message);
        Profile.ProfileName = "unknown " + name;
        // Changing the edition of a profile the server does not know must fail.
        Assert.Equal(NotificationType.Error, (await Report(Profile.ChangeEditionCommand, 2, "Update")).Type);
        // No dialog is awaited because fetching the editions fails first. The URL is restored
        // before the assert, so a failure cannot leave it changed for other tests.
        Settings.Server.Url = "http://127.0.0.1:9";
        var unreachable = await Report(Profile.RegisterCommand);
        Settings.Server.Url = new ServerSettings().Url;
        Assert.Equal(("Register", "The server is unreachable"), (unreachable.Title, unreachable.Message));
    }

    [AvaloniaFact]
    public async Task ModsPageSplitsTheProfilesModsAndGoesBack()
    {
        // veteran1's profile and the server's mods must give two active cards followed by one
        // inactive card.
        Profile.ProfileName = "veteran1";
        await Report(Profile.ModsCommand);
        var cards = All<ModInfoCard>().ToArray();
        Assert.Equal(["BetterMaps", "QuietNights", "OldWeapons"], cards.Select(card => card.ModName));
        Assert.Equal([true, true, false], cards.Select(card => card.IsInServer));
        Assert.Equal([true, false, true], cards.Select(card => card.IsInProfile));
        Assert.Equal([2, 1], All<Label>().Select(label => label.Content).OfType<int>());
        var link = cards[2].GetVisualDescendants().OfType<Button>().Last();
        // The link is only inspected, not pressed, so no browser opens.
        Assert.Equal([cards[2].ModUrl, ((ModInfoViewModel)main.Router.NavigationStack.Last()).OpenUrlCommand], [link.CommandParameter, link.Command]);
        // The mods page's back button.
        Press("➜");
        Assert.Same(Profile, main.Router.NavigationStack.Last());
    }
}
