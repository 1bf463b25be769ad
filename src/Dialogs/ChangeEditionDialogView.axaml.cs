/*
 * Avalonia view for the change-edition dialog, typed to its view model through
 * ReactiveUserControl.
 */
using Avalonia.Markup.Xaml;
using ReactiveUI.Avalonia;
using ALDEREL.Launcher.ViewModels.Dialogs;

namespace ALDEREL.Launcher.Views.Dialogs;

public partial class ChangeEditionDialogView : ReactiveUserControl<ChangeEditionDialogViewModel> {
    public ChangeEditionDialogView() {
        InitializeComponent();
    }

    /// <summary>
    /// Loads this control's XAML markup into the instance at construction.
    /// </summary>
    private void InitializeComponent() {
        AvaloniaXamlLoader.Load(this);
    }
}
