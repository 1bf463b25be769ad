/*
 * View for ProfileViewModel; ReactiveUI finds it through the view registration done at startup.
 */
using ReactiveUI.Avalonia;
using ALDEREL.Launcher.ViewModels;

namespace ALDEREL.Launcher.Views;

public partial class ProfileView : ReactiveUserControl<ProfileViewModel>
{
    public ProfileView() => InitializeComponent();
}
