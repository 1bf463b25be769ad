/*
 * Avalonia view typed to ModInfoViewModel; its constructor loads the matching XAML layout onto
 * this control.
 */
using Avalonia.Markup.Xaml;
using ReactiveUI.Avalonia;
using ALDEREL.Launcher.ViewModels;

namespace ALDEREL.Launcher.Views;

public partial class ModInfoView : ReactiveUserControl<ModInfoViewModel>
{
    public ModInfoView()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
