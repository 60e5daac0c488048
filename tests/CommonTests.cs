/*
 * Tests DownloadFileTaskAsync against a one-shot HTTP server on a loopback TcpListener. A 200
 * reply must land on disk byte for byte, and a 404 must throw HttpRequestException without
 * creating the file.
 */
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using ModInjector2.Utils;
using Xunit;

namespace ModInjector2.Tests;

public class CommonTests
{
    [Fact]
    public async Task UpdateDownloadWritesTheServedBytes()
    {
        // The bytes cycle 0–255, and 100,000 of them exceed CopyToAsync's default 81,920-byte
        // buffer, so the copy loop runs more than once.
        var body = Enumerable.Range(0, 100_000).Select(i => (byte)i).ToArray();
        var path = Path.GetTempFileName();
        try
        {
            await DownloadFromServer("200 OK", body, path);

            Assert.Equal(body, await File.ReadAllBytesAsync(path));
        }
        finally
        {
            File.Delete(path);
        }
    }

    [Fact]
    public async Task UpdateDownloadFailsOnAnErrorStatus()
    {
        // A fresh random name means any file found afterwards came from the failed download.
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".exe");

        await Assert.ThrowsAsync<HttpRequestException>(() => DownloadFromServer("404 Not Found", [], path));
        Assert.False(File.Exists(path));
    }

    /// <summary>
    /// Answers one request on 127.0.0.1 with the status and body, while Common downloads it to path.
    /// </summary>
    private static async Task DownloadFromServer(string status, byte[] body, string path)
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        // Port 0 lets the system choose a free port, which is read back here.
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;

        var server = Task.Run(async () =>
        {
            using var client = await listener.AcceptTcpClientAsync();
            var stream = client.GetStream();
            var request = new byte[4096];
            var read = 0;
            // Reading up to the blank line that ends the headers consumes the whole GET request
            // before replying.
            while (!Encoding.ASCII.GetString(request, 0, read).Contains("\r\n\r\n"))
                read += await stream.ReadAsync(request.AsMemory(read));

            var header = $"HTTP/1.1 {status}\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n";
            await stream.WriteAsync(Encoding.ASCII.GetBytes(header));
            await stream.WriteAsync(body);
        });

        try
        {
            using var httpClient = new HttpClient();
            await Common.DownloadFileTaskAsync(httpClient, new Uri($"http://127.0.0.1:{port}/update.exe"), path);
        }
        finally
        {
            // Awaiting the server surfaces its exceptions and finishes the exchange before the
            // listener stops, even when the download throws.
            await server;
            listener.Stop();
        }
    }
}
