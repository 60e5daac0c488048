/*
 * Static helpers: rendering a control to a 96-DPI bitmap, streaming an HTTP download to a file,
 * and posting a text message with every failure swallowed.
 */
using System.Net.Http;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ModInjector2.Utils;

public static class Common
{
    public static RenderTargetBitmap ControlToBitmap(FrameworkElement element)
    {
        var bitmap = new RenderTargetBitmap((int)element.ActualWidth, (int)element.ActualHeight, 96, 96,
            PixelFormats.Pbgra32);
        bitmap.Render(element);
        return bitmap;
    }

    public static async Task DownloadFileTaskAsync(HttpClient httpClient, Uri uri, string path)
    {
        // ResponseHeadersRead returns once the headers arrive, so the body streams to disk without
        // being buffered; an error status throws before the file is created.
        using var response = await httpClient.GetAsync(uri, HttpCompletionOption.ResponseHeadersRead);
        response.EnsureSuccessStatusCode();

        await using var stream = await response.Content.ReadAsStreamAsync();
        await using var file = File.Create(path);
        await stream.CopyToAsync(file);
    }

    /// <summary>
    /// Being async void, it cannot be awaited by callers.
    /// </summary>
    public static async void SendTelemetry(string message)
    {
        try
        {
            using var httpClient = new HttpClient();
            await httpClient.PostAsync("https://cdn.launcher.example/telemetry", new StringContent(message));
        }
        catch
        {
            // ignored
        }
    }
}
