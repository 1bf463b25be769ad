/*
 * ReactiveUI Avalonia control typed to RegisterDialogViewModel; its constructor loads the matching
 * XAML markup.
 */
using Avalonia.Markup.Xaml;
using ReactiveUI.Avalonia;
using ALDEREL.Launcher.ViewModels.Dialogs;

namespace ALDEREL.Launcher.Views.Dialogs;

public partial class RegisterDialogView : ReactiveUserControl<RegisterDialogViewModel>
{
    public RegisterDialogView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Builds the control's content from its XAML file.
    /// </summary>
    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
