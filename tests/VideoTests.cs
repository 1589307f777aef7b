/*
 * Starts the video streaming server from Program.settings, pushes a line of text to it and decodes
 * the first JPEG of its multipart HTTP stream to check the size, background and text colour. It
 * then restarts the server to check that VideoStreaming follows each toggle.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Text;
using BelraFen;
using Xunit;

[Collection("ProgramSettings")]
public class VideoTests
{
    /// <summary>Reads the stream up to the end of the first JPEG part and decodes it.</summary>
    static Bitmap ReadFrame(int port)
    {
        using (var client = new TcpClient("127.0.0.1", port))
        {
            // A read that waits 10 seconds throws, so a silent server fails the test instead of
            // hanging it.
            client.ReceiveTimeout = 10000;
            var stream = client.GetStream();
            byte[] request = Encoding.ASCII.GetBytes("GET / HTTP/1.1\r\nHost: 127.0.0.1\r\n\r\n");
            stream.Write(request, 0, request.Length);
            var received = new MemoryStream();
            var buffer = new byte[65536];
            while (true)
            {
                int n = stream.Read(buffer, 0, buffer.Length);
                Assert.True(n > 0, "stream closed before a frame");
                received.Write(buffer, 0, n);
                // ASCII decoding turns each byte into one character, so string offsets equal byte
                // offsets in received, even across the binary JPEG data.
                string head = Encoding.ASCII.GetString(received.ToArray());
                Assert.StartsWith("HTTP/1.1 200 OK", head);
                Assert.Contains("multipart/x-mixed-replace", head);
                int lengthAt = head.IndexOf("Content-Length: ", StringComparison.Ordinal);
                // The blank line searched for is the one after Content-Length, which ends that
                // part's headers; until both appear, more bytes are read.
                int bodyAt = lengthAt < 0 ? -1 : head.IndexOf("\r\n\r\n", lengthAt, StringComparison.Ordinal);
                if (bodyAt < 0)
                    continue;
                // 16 is the length of Content-Length: with its space, and the digits run up to the
                // next CR; for example, a header at 100 reading 5120 gives Substring(116, 4).
                int length = int.Parse(head.Substring(lengthAt + 16, head.IndexOf('\r', lengthAt) - lengthAt - 16));
                // The body starts after the four bytes of CRLF CRLF and is decoded only once all
                // of its bytes have arrived.
                if (received.Length >= bodyAt + 4 + length)
                    return new Bitmap(new MemoryStream(received.ToArray(), bodyAt + 4, length));
            }
        }
    }

    static bool Near(Color pixel, Color expected)
    {
        // Allowing each channel to differ by up to 39 covers the lossy colours of JPEG.
        return Math.Abs(pixel.R - expected.R) < 40 && Math.Abs(pixel.G - expected.G) < 40 && Math.Abs(pixel.B - expected.B) < 40;
    }

    [Fact]
    public void ToggleVideoServer_StreamsTheTextInItsColourOnTheBackground()
    {
        // A port nobody held when probed, so the server can bind it.
        Program.settings.VideoStreamingPort = LocalStandIns.FreePort();
        Program.settings.VideoFormatWidth = 320;
        Program.settings.VideoFormatHeight = 120;
        Program.settings.VideoFormatTextColor = Color.Yellow;
        Program.settings.VideoFormatBackgroundColor = Color.Blue;
        Program.settings.VideoFormatBorderSize = 0;

        Program.ToggleVideoServer(true);
        try
        {
            rtaNetworking.Streaming.Screen.NewText("HHHH\r\n");
            using (Bitmap frame = ReadFrame(Program.settings.VideoStreamingPort))
            {
                Assert.Equal(new Size(320, 120), frame.Size);
                // A pixel near the bottom-right corner is expected to show the background.
                Assert.True(Near(frame.GetPixel(frame.Width - 2, frame.Height - 2), Color.Blue));
                int textPixels = 0;
                for (int x = 0; x < frame.Width; x++)
                    for (int y = 0; y < frame.Height; y++)
                        if (Near(frame.GetPixel(x, y), Color.Yellow))
                            textPixels++;
                // More than 50 near-yellow pixels shows the text was drawn; the count becomes the
                // failure message.
                Assert.True(textPixels > 50, textPixels.ToString());
            }
        }
        finally
        {
            Program.ToggleVideoServer(false);
        }
        // Toggling off clears the streaming flag.
        Assert.False(Program.settings.VideoStreaming);

        // Started again after a stop, the running server streams again and the flag says so.
        Program.ToggleVideoServer(true);
        try
        {
            Assert.True(Program.settings.VideoStreaming);
        }
        finally
        {
            Program.ToggleVideoServer(false);
        }
    }
}
