/*
 * Data shapes for server replies: mods, a profile's mod list and editions. ModsCollection merges
 * the server's loaded mods with a profile's mods by name into active and inactive lists.
 * EditionCollection holds the editions offered in a dialog together with the user's choice.
 */
using ReactiveUI;

namespace ALDEREL.Launcher.Models.ALDEREL;

public record ALDERELMod(string Name, string Author, string Version, string Url, bool InServer = false, bool InProfile = false);

public record ALDERELProfile(List<ALDERELMod> Mods);

public class ModsCollection(IEnumerable<ALDERELMod> loaded, IEnumerable<ALDERELMod> used)
{
    /// <summary>
    /// Every loaded mod counts as active and in the server, and InProfile marks those the profile
    /// also uses. Example: loaded BetterMaps and QuietNights with profile BetterMaps and OldWeapons
    /// give BetterMaps in both and QuietNights in the server only.
    /// </summary>
    public List<ALDERELMod> ActiveMods { get; } =
        loaded.Select(mod => mod with { InServer = true, InProfile = used.Any(u => u.Name == mod.Name) }).ToList();

    /// <summary>
    /// These are the profile mods the server does not load, matched by exact name; in the example
    /// above, that is OldWeapons.
    /// </summary>
    public List<ALDERELMod> InactiveMods { get; } = used.Where(mod => loaded.All(l => l.Name != mod.Name))
        .Select(mod => mod with { InServer = false, InProfile = true }).ToList();
}

public record ALDERELEdition(string Name, string Description);

public class EditionCollection(List<ALDERELEdition> availableEditions) : ReactiveObject
{
    private ALDERELEdition selectedEdition;

    public List<ALDERELEdition> AvailableEditions { get; } = availableEditions;

    public ALDERELEdition SelectedEdition
    {
        get => selectedEdition;
        set
        {
            this.RaiseAndSetIfChanged(ref selectedEdition, value);
            // HasSelection is computed, so its change is raised here by hand for bindings to see.
            this.RaisePropertyChanged(nameof(HasSelection));
        }
    }

    public bool HasSelection => SelectedEdition != null;
}
