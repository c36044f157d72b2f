/*
 * A minimal SMTP server listens on a loopback port, serves each connection in the background and
 * queues the text of every DATA section. Receive pulls queued messages until it finds one
 * addressed to the given recipient, then returns its decoded body.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Web.Tests;

// Takes the mail the API sends over SMTP on a loopback port, as the SMTP server of the README would.
public class SmtpSink
{
    /// <summary>
    /// Port 0 lets the system choose a free port, which Port reads back after Start.
    /// </summary>
    private readonly TcpListener _listener = new(IPAddress.Loopback, 0);
    private readonly BlockingCollection<string> _messages = new();

    public SmtpSink()
    {
        _listener.Start();
        // Serve is not awaited, so several connections can be handled at once.
        _ = Task.Run(async () =>
        {
            while (true)
                _ = Serve(await _listener.AcceptTcpClientAsync());
        });
    }

    public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

    // The next message to this address, its body decoded.
    public string Receive(string to)
    {
        // Each wait lasts up to 30 seconds, and messages for other addresses are taken and
        // dropped, so a later Receive cannot see them.
        while (_messages.TryTake(out var message, TimeSpan.FromSeconds(30)))
        {
            if (!message.Contains("To: " + to))
                continue;
            // The body begins after the first blank line, so "To: a\r\n\r\nhi\r\n" gives "hi\r\n".
            var body = message[(message.IndexOf("\r\n\r\n") + 4)..];
            return message.Contains("base64") ? Encoding.UTF8.GetString(Convert.FromBase64String(body)) : body.Replace("=\r\n", "");
        }
        throw new TimeoutException("no mail to " + to);
    }

    private async Task Serve(TcpClient client)
    {
        using var _ = client;
        using var reader = new StreamReader(client.GetStream());
        await using var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
        await writer.WriteLineAsync("220 sink");
        while (await reader.ReadLineAsync() is { } line)
        {
            if (line.StartsWith("DATA"))
            {
                await writer.WriteLineAsync("354 go on");
                var message = new StringBuilder();
                // A lone "." ends the message, and CRLF is added back after each stored line.
                while (await reader.ReadLineAsync() is { } data && data != ".")
                    message.Append(data).Append("\r\n");
                _messages.Add(message.ToString());
            }
            // After DATA this 250 reply acknowledges the whole message.
            await writer.WriteLineAsync(line.StartsWith("QUIT") ? "221 bye" : "250 ok");
        }
    }
}
