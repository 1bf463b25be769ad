/*
 * Serves UI strings for the selected locale from JSON dictionaries in the Locales folder next to
 * the program. Each string property passes its own name as the lookup key, so a missing key shows
 * the key itself. Choosing a locale stores it in the shared launcher settings and reloads the
 * dictionary. It then signals that every property changed, so bindings refresh.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace ALDEREL.Launcher.Helpers;

public class LocalizationProvider : INotifyPropertyChanged
{
    /// <summary>
    /// Declared before Instance because static initializers run in textual order and the
    /// constructor of Instance already reads this folder.
    /// </summary>
    private static readonly string Folder = Path.Combine(AppContext.BaseDirectory, "Locales");
    public static LocalizationProvider Instance { get; } = new();

    private Dictionary<string, string> strings;

    private LocalizationProvider() => Load();

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Locale names are the JSON file names without extension, sorted, so de.json and en.json give
    /// de and en.
    /// </summary>
    public string[] AvailableLocales { get; } =
        Directory.GetFiles(Folder, "*.json").Select(Path.GetFileNameWithoutExtension).Order().ToArray();

    public string SelectedLocale
    {
        get => LauncherSettingsProvider.Instance.DefaultLanguage;
        // This only updates the settings object; the value reaches disk when the settings are
        // saved.
        set
        {
            LauncherSettingsProvider.Instance.DefaultLanguage = value;
            Load();
        }
    }

    private void Load()
    {
        strings = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Path.Combine(Folder, SelectedLocale + ".json")));
        // A null property name tells bindings that all properties changed.
        PropertyChanged?.Invoke(this, new(null));
    }

    /// <summary>
    /// CallerMemberName fills key with the calling property's name, so do_nothing looks up
    /// "do_nothing".
    /// </summary>
    private string Get([CallerMemberName] string key = null) => strings.GetValueOrDefault(key, key);

    public string wipe_warning => Get();
    public string select_edition => Get();
    public string update => Get();
    public string cancel => Get();
    public string description => Get();
    public string active_server_mods => Get();
    public string active_server_mods_info_text => Get();
    public string inactive_server_mods => Get();
    public string inactive_server_mods_info_text => Get();
    public string load_live_settings => Get();
    public string clear_game_settings => Get();
    public string clean_temp_files => Get();
    public string copy_logs_to_clipboard => Get();
    public string default_language => Get();
    public string on_game_start => Get();
    public string dev_mode => Get();
    public string game_path => Get();
    public string select_folder => Get();
    public string open_folder => Get();
    public string url => Get();
    public string minimize => Get();
    public string close => Get();
    public string do_nothing => Get();
    public string profile_name => Get();
    public string register => Get();
    public string register_question => Get();
    public string change_edition => Get();
    public string mods => Get();
    public string in_server => Get();
    public string in_profile => Get();
    public string server_unreachable => Get();
}
