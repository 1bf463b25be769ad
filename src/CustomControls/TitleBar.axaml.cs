/*
 * A reusable window title bar with a title and three command slots, for the close, minimize and
 * settings buttons, exposed as styled properties that the window binds.
 */
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;

namespace ALDEREL.Launcher.CustomControls;

public partial class TitleBar : UserControl
{
    public static readonly StyledProperty<string> TitleProperty = AvaloniaProperty.Register<TitleBar, string>(nameof(Title));
    public static readonly StyledProperty<ICommand> XButtonCommandProperty = AvaloniaProperty.Register<TitleBar, ICommand>(nameof(XButtonCommand));
    public static readonly StyledProperty<ICommand> MinButtonCommandProperty = AvaloniaProperty.Register<TitleBar, ICommand>(nameof(MinButtonCommand));
    public static readonly StyledProperty<ICommand> SettingsButtonCommandProperty = AvaloniaProperty.Register<TitleBar, ICommand>(nameof(SettingsButtonCommand));

    public TitleBar()
    {
        // Gives the inner content the control itself as DataContext and leaves the TitleBar's own
        // DataContext inherited, so the window's bindings to XButtonCommand and the other commands
        // still resolve against the window's view model.
        InitializeComponent();
        ((Control)Content).DataContext = this;
    }

    public string Title { get => GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
    public ICommand XButtonCommand { get => GetValue(XButtonCommandProperty); set => SetValue(XButtonCommandProperty, value); }
    public ICommand MinButtonCommand { get => GetValue(MinButtonCommandProperty); set => SetValue(MinButtonCommandProperty, value); }
    public ICommand SettingsButtonCommand { get => GetValue(SettingsButtonCommandProperty); set => SetValue(SettingsButtonCommandProperty, value); }
}
