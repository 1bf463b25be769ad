/*
 * View models for the register and change-edition dialogs; both carry the EditionCollection the
 * user picks from.
 */
using ReactiveUI;
using ALDEREL.Launcher.Helpers;
using ALDEREL.Launcher.Models.ALDEREL;

namespace ALDEREL.Launcher.ViewModels.Dialogs;

public class RegisterDialogViewModel(string profileName, EditionCollection editions) : ReactiveObject
{
    private static LocalizationProvider L => LocalizationProvider.Instance;

    /// <summary>
    /// Formatted once with the profile name, so unlike the button texts below it keeps the locale
    /// that was in effect when the dialog opened.
    /// </summary>
    public string Question { get; } = string.Format(L.register_question, profileName);
    public EditionCollection Editions { get; } = editions;
    public string ComboBoxPlaceholderText => L.select_edition;
    public string RegisterButtonText => L.register;
    public string CancelButtonText => L.cancel;
}

public class ChangeEditionDialogViewModel(EditionCollection editions) : ReactiveObject
{
    public EditionCollection Editions { get; } = editions;
}
