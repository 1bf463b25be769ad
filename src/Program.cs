/*
 * Entry point that builds the Avalonia app with platform detection and ReactiveUI and registers
 * the assembly's views. The tests reuse BuildAvaloniaApp and add a headless backend.
 */
using Avalonia;
using ReactiveUI.Avalonia;

namespace ALDEREL.Launcher;

public static class Program
{
    [System.STAThread]
    public static void Main(string[] args) => BuildAvaloniaApp().StartWithClassicDesktopLifetime(args);

    public static AppBuilder BuildAvaloniaApp() => AppBuilder.Configure<App>()
        .UsePlatformDetect()
        .UseReactiveUI(_ => { })
        .RegisterReactiveUIViewsFromEntryAssembly();
}
