// Stand-in for the outside "rtaNetworking.Streaming" library, its Screen class (Settings, NewText
// as Program.cs and DocumentForm.Handlers.cs call them): it draws the last lines of the latest text into
// the frames that ImageStreamingServer sends.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace rtaNetworking.Streaming
{
    public static class Screen
    {
        private static readonly object sync = new object();
        private static string text = "";
        private static int numLines = 4;
        private static string fontName = "Arial";
        private static int fontSize = 24;
        private static bool bold = true;
        private static int width = 1080;
        private static int height = 220;
        private static int margin = 20;
        private static Color textColor = Color.Yellow;
        private static Color backColor = Color.Black;
        private static int align;
        private static int outlineSize = 2;
        private static Color outlineColor = Color.Black;

        /// <summary>align: 0 left, 1 centre, 2 right; outlineSize in pixels, 0 for none.</summary>
        public static void Settings(int numLines, string fontName, int fontSize, bool bold, int width, int height, int margin,
            Color textColor, Color backColor, int align, int outlineSize, Color outlineColor)
        {
            lock (sync)
            {
                Screen.numLines = numLines;
                Screen.fontName = fontName;
                Screen.fontSize = fontSize;
                Screen.bold = bold;
                Screen.width = width;
                Screen.height = height;
                Screen.margin = margin;
                Screen.textColor = textColor;
                Screen.backColor = backColor;
                Screen.align = align;
                Screen.outlineSize = outlineSize;
                Screen.outlineColor = outlineColor;
            }
        }

        public static void NewText(string newText)
        {
            lock (sync)
                text = newText ?? "";
        }

        /// <summary>The current frame as JPEG: the last numLines lines, wrapped to the width.</summary>
        internal static byte[] JpegFrame()
        {
            lock (sync)
            {
                using (var bitmap = new Bitmap(width, height))
                using (var g = Graphics.FromImage(bitmap))
                using (var font = new Font(fontName, fontSize, bold ? FontStyle.Bold : FontStyle.Regular))
                {
                    g.Clear(backColor);
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    float emSize = font.SizeInPoints * g.DpiY / 72f;
                    float lineHeight = font.GetHeight(g);
                    var format = StringFormat.GenericTypographic;
                    List<string> lines = WrapLines(g, font, width - 2 * margin);
                    int first = Math.Max(0, lines.Count - numLines);
                    for (int n = first; n < lines.Count; n++)
                    {
                        float lineWidth = g.MeasureString(lines[n], font, PointF.Empty, format).Width;
                        float x = align == 1 ? (width - lineWidth) / 2 : align == 2 ? width - margin - lineWidth : margin;
                        float y = margin + (n - first) * lineHeight;
                        using (var path = new GraphicsPath())
                        {
                            path.AddString(lines[n], font.FontFamily, (int)font.Style, emSize, new PointF(x, y), format);
                            if (outlineSize > 0)
                                using (var pen = new Pen(outlineColor, outlineSize) { LineJoin = LineJoin.Round })
                                    g.DrawPath(pen, path);
                            using (var brush = new SolidBrush(textColor))
                                g.FillPath(brush, path);
                        }
                    }
                    using (var stream = new MemoryStream())
                    {
                        bitmap.Save(stream, ImageFormat.Jpeg);
                        return stream.ToArray();
                    }
                }
            }
        }

        /// <summary>Splits the text at line breaks, then at spaces where a line is wider than maxWidth.</summary>
        private static List<string> WrapLines(Graphics g, Font font, int maxWidth)
        {
            var lines = new List<string>();
            foreach (string paragraph in text.TrimEnd('\r', '\n').Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.None))
            {
                string line = "";
                foreach (string word in paragraph.Split(' '))
                {
                    string longer = line.Length == 0 ? word : line + " " + word;
                    if (line.Length > 0 && g.MeasureString(longer, font).Width > maxWidth)
                    {
                        lines.Add(line);
                        line = word;
                    }
                    else
                    {
                        line = longer;
                    }
                }
                lines.Add(line);
            }
            return lines;
        }
    }
}
