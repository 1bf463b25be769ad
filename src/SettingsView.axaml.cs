/*
 * Builds the settings screen as a reactive control for SettingsViewModel, loading its XAML layout
 * when constructed.
 */
using ReactiveUI.Primitives.Disposables;
using Avalonia.Markup.Xaml;
using ReactiveUI.Avalonia;
using ReactiveUI;
using ALDEREL.Launcher.ViewModels;

namespace ALDEREL.Launcher.Views;

public partial class SettingsView : ReactiveUserControl<SettingsViewModel>
{
    public SettingsView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Registers an empty activation block before loading the XAML markup.
    /// </summary>
    private void InitializeComponent()
    {
        this.WhenActivated((MultipleDisposable disposables) => { });
        AvaloniaXamlLoader.Load(this);
    }
}
