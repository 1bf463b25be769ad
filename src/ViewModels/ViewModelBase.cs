/*
 * Base for routed pages. It names the route after the type, exposes the host's back navigation and
 * the localization provider, and builds commands that report their outcome as window
 * notifications.
 */
using System.Diagnostics;
using Avalonia.Controls.Notifications;
using ReactiveUI;
using ReactiveUI.Primitives;
using Splat;
using ALDEREL.Launcher.Helpers;

namespace ALDEREL.Launcher.ViewModels;

public abstract class ViewModelBase(IScreen hostScreen) : ReactiveObject, IRoutableViewModel
{
    public string UrlPathSegment => GetType().Name;
    public IScreen HostScreen { get; } = hostScreen;
    public ReactiveCommand<RxVoid, IRoutableViewModel> NavigateBack => HostScreen.Router.NavigateBack;

    protected static LocalizationProvider L => LocalizationProvider.Instance;
    public LocalizationProvider Locales => L;

    /// <summary>
    /// Nothing is shown when no WindowNotificationManager is registered.
    /// </summary>
    protected static void Notify(string title, string message, NotificationType type = NotificationType.Information) =>
        Locator.Current.GetService<WindowNotificationManager>()?.Show(new Notification(title, message, type));

    /// <summary>
    /// title is a function so the notice uses the locale current when it appears. A string result
    /// shows an information notice, and null shows none. Every exception is caught here: one
    /// without an HTTP status, meaning no reply arrived, shows the localized unreachable text, and
    /// any other shows its own message.
    /// </summary>
    protected static ReactiveCommand<RxVoid, RxVoid> Command(Func<string> title, Func<Task<string>> action) =>
        ReactiveCommand.CreateFromTask(async () =>
        {
            try
            {
                if (await action() is string message)
                    Notify(title(), message);
            }
            catch (Exception e)
            {
                Notify(title(), e is HttpRequestException { StatusCode: null } ? L.server_unreachable : e.Message, NotificationType.Error);
            }
        });

    /// <summary>
    /// action runs inside the awaited call, so its synchronous exceptions reach the same catch.
    /// </summary>
    protected static ReactiveCommand<RxVoid, RxVoid> Command(Func<string> title, Func<string> action) =>
        Command(title, () => Task.FromResult(action()));

    /// <summary>
    /// Opens a URL or folder with the system's default handler, and a failure gives an error notice
    /// titled with the target.
    /// </summary>
    protected static void Open(string target)
    {
        try { Process.Start(new ProcessStartInfo(target) { UseShellExecute = true }); }
        catch (Exception e) { Notify(target, e.Message, NotificationType.Error); }
    }
}
