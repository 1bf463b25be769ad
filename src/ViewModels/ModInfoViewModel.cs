/*
 * Backs the mods page with the merged mod lists and a command that opens a mod's URL through Open,
 * which reports failures as notifications.
 */
using ReactiveUI;
using ReactiveUI.Primitives;
using ALDEREL.Launcher.Models.ALDEREL;

namespace ALDEREL.Launcher.ViewModels;

public class ModInfoViewModel(IScreen screen, ModsCollection modsCollection) : ViewModelBase(screen)
{
    public ModsCollection ModsCollection { get; } = modsCollection;
    public ReactiveCommand<string, RxVoid> OpenUrlCommand { get; } = ReactiveCommand.Create<string>(Open);
}
