/*
 * Profile page actions. Register and change edition fetch the editions, show a dialog, and post
 * the profile name with the chosen edition; the server's reply string becomes the notification.
 * Mods fetches the profile and the server's mod list, merges them and navigates to the mods page.
 */
using DialogHostAvalonia;
using ReactiveUI;
using ReactiveUI.Primitives;
using ALDEREL.Launcher.Helpers;
using ALDEREL.Launcher.Models.ALDEREL;
using ALDEREL.Launcher.ViewModels.Dialogs;

namespace ALDEREL.Launcher.ViewModels;

public class ProfileViewModel : ViewModelBase
{
    public ProfileViewModel(IScreen screen) : base(screen)
    {
        // Editions are fetched before the dialog is built, so an unreachable server fails the
        // command without opening a dialog.
        RegisterCommand = Command(() => L.register,
            async () => await Send("register", new RegisterDialogViewModel(ProfileName, await Editions())));
        ChangeEditionCommand = Command(() => L.change_edition,
            async () => await Send("wipe", new ChangeEditionDialogViewModel(await Editions())));
        ModsCommand = Command(() => L.mods, async () =>
        {
            // A null name becomes "profiles/" with an empty segment, and escaping keeps spaces or
            // slashes in the name inside one path segment.
            var profile = await ServerClient.Send<ALDERELProfile>("profiles/" + Uri.EscapeDataString(ProfileName ?? ""));
            var mods = new ModsCollection(await ServerClient.Send<List<ALDERELMod>>("mods"), profile.Mods);
            HostScreen.Router.Navigate.Execute(new ModInfoViewModel(HostScreen, mods)).Subscribe();
            // Returning null means no success notification.
            return null;
        });
    }

    public string ProfileName { get; set; }
    public ReactiveCommand<RxVoid, RxVoid> RegisterCommand { get; }
    public ReactiveCommand<RxVoid, RxVoid> ChangeEditionCommand { get; }
    public ReactiveCommand<RxVoid, RxVoid> ModsCommand { get; }

    private static async Task<EditionCollection> Editions() => new(await ServerClient.Send<List<ALDERELEdition>>("editions"));

    /// <summary>
    /// A dialog closed with anything other than an edition, such as Cancel, sends nothing and
    /// returns null, so no notification appears.
    /// </summary>
    private async Task<string> Send(string path, object dialog) =>
        await DialogHost.Show(dialog, "mainHost") is ALDERELEdition edition
            ? await ServerClient.Send<string>(path, new { name = ProfileName, edition = edition.Name })
            : null;
}
