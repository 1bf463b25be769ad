/*
 * Shows one mod as a card with its name, author, version, whether the server loads it, whether the
 * profile lists it, and a link. The hosting page supplies every value, including the command that
 * opens the link, through styled properties it can bind.
 */
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;

namespace ALDEREL.Launcher.CustomControls;

public partial class ModInfoCard : UserControl
{
    public static readonly StyledProperty<string> ModNameProperty = AvaloniaProperty.Register<ModInfoCard, string>(nameof(ModName));
    public static readonly StyledProperty<string> AuthorProperty = AvaloniaProperty.Register<ModInfoCard, string>(nameof(Author));
    public static readonly StyledProperty<string> VersionProperty = AvaloniaProperty.Register<ModInfoCard, string>(nameof(Version));
    public static readonly StyledProperty<bool> IsInServerProperty = AvaloniaProperty.Register<ModInfoCard, bool>(nameof(IsInServer));
    public static readonly StyledProperty<bool> IsInProfileProperty = AvaloniaProperty.Register<ModInfoCard, bool>(nameof(IsInProfile));
    /// <summary>
    /// The card's link button passes ModUrl as the parameter of OpenUrlCommand.
    /// </summary>
    public static readonly StyledProperty<string> ModUrlProperty = AvaloniaProperty.Register<ModInfoCard, string>(nameof(ModUrl));
    public static readonly StyledProperty<ICommand> OpenUrlCommandProperty = AvaloniaProperty.Register<ModInfoCard, ICommand>(nameof(OpenUrlCommand));

    public ModInfoCard()
    {
        // Only the inner content gets the card as DataContext. The card's own DataContext stays
        // inherited, so bindings the parent sets on these properties still resolve against the
        // parent's view model. The cast expects the loaded content to be a Control.
        InitializeComponent();
        ((Control)Content).DataContext = this;
    }

    public string ModName { get => GetValue(ModNameProperty); set => SetValue(ModNameProperty, value); }
    public string Author { get => GetValue(AuthorProperty); set => SetValue(AuthorProperty, value); }
    public string Version { get => GetValue(VersionProperty); set => SetValue(VersionProperty, value); }
    public bool IsInServer { get => GetValue(IsInServerProperty); set => SetValue(IsInServerProperty, value); }
    public bool IsInProfile { get => GetValue(IsInProfileProperty); set => SetValue(IsInProfileProperty, value); }
    public string ModUrl { get => GetValue(ModUrlProperty); set => SetValue(ModUrlProperty, value); }
    public ICommand OpenUrlCommand { get => GetValue(OpenUrlCommandProperty); set => SetValue(OpenUrlCommandProperty, value); }
}
