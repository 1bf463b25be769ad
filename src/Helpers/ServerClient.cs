/*
 * Sends one request to the configured server and decodes its JSON reply, using GET when there is
 * no body and POST with a JSON-serialized body otherwise. The URL is rebuilt from the current
 * setting on each call, so a changed server URL takes effect at once.
 */
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;

namespace ALDEREL.Launcher.Helpers;

public static class ServerClient
{
    private static readonly HttpClient Http = new();

    public static async Task<T> Send<T>(string path, object body = null)
    {
        var url = LauncherSettingsProvider.Instance.Server.Url.TrimEnd('/') + "/" + path;
        using var response = body == null ? await Http.GetAsync(url)
            : await Http.PostAsync(url, new StringContent(JsonSerializer.Serialize(body), Encoding.UTF8, "application/json"));
        // An error reply's JSON string becomes the exception message, and the status code is
        // attached. A request that gets no response throws from HttpClient without a status code,
        // which ViewModelBase reports as unreachable.
        if (!response.IsSuccessStatusCode)
            throw new HttpRequestException(await response.Content.ReadFromJsonAsync<string>(), null, response.StatusCode);
        return await response.Content.ReadFromJsonAsync<T>();
    }
}
