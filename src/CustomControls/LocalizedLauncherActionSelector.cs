/*
 * A ComboBox listing every LauncherAction, with its selection bound both ways to the shared
 * settings' StartGameAction and its item labels taken from LocalizationProvider.
 */
using System.Text.Json;
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using ALDEREL.Launcher.Helpers;

namespace ALDEREL.Launcher.CustomControls;

public class LocalizedLauncherActionSelector : ComboBox
{
    /// <summary>
    /// Lets this subclass use the stock ComboBox theme.
    /// </summary>
    protected override Type StyleKeyOverride => typeof(ComboBox);

    public LocalizedLauncherActionSelector()
    {
        ItemsSource = Enum.GetValues<LauncherAction>();
        // Each label binds by name to the provider property that matches the enum name in
        // snake_case, so DoNothing becomes do_nothing; because it is a binding, a locale switch
        // refreshes the text.
        ItemTemplate = new FuncDataTemplate<LauncherAction>((action, _) => new TextBlock
        {
            [!TextBlock.TextProperty] = new Binding(JsonNamingPolicy.SnakeCaseLower.ConvertName(action.ToString()))
            {
                Source = LocalizationProvider.Instance
            }
        });
        this[!!SelectedItemProperty] = new Binding("StartGameAction") { Source = LauncherSettingsProvider.Instance };
    }
}
