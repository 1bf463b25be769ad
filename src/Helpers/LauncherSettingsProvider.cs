/*
 * Holds the launcher's saved settings in one shared instance. The instance is read from
 * launcher.json in the current working directory on first use and written back by Save. A missing
 * file gives the defaults.
 */
using System.Text.Json;
using ReactiveUI;
using ReactiveUI.SourceGenerators;

namespace ALDEREL.Launcher.Helpers;

/// <summary>
/// The order also sets the default, because an unset StartGameAction is the zero value, Minimize.
/// </summary>
public enum LauncherAction { Minimize, Close, DoNothing }

public class ServerSettings
{
    public string Url { get; set; } = "http://127.0.0.1:6969";
}

public partial class LauncherSettingsProvider : ReactiveObject
{
    public static LauncherSettingsProvider Instance { get; } = Load();

    /// <summary>
    /// The Reactive attribute generates the notifying IsDevMode and GamePath properties, which are
    /// serialized with the plain properties below.
    /// </summary>
    [Reactive] private bool isDevMode;
    [Reactive] private string gamePath = Directory.GetCurrentDirectory();

    public ServerSettings Server { get; set; } = new();
    public LauncherAction StartGameAction { get; set; }
    public string DefaultLanguage { get; set; } = "en";

    public static LauncherSettingsProvider Load() =>
        File.Exists("launcher.json") ? JsonSerializer.Deserialize<LauncherSettingsProvider>(File.ReadAllText("launcher.json")) : new();

    public void Save() => File.WriteAllText("launcher.json", JsonSerializer.Serialize(this));
}
