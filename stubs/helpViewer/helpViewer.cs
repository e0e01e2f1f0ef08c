// Stand-in for the device's help viewer: Mono's Help.ShowHelp starts $MONO_HELP_VIEWER with the
// page the game names (relative to the game's working folder). This window shows that page: its
// title as the caption and its text without the markup.
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

static class helpViewer
{
    [STAThread]
    static void Main(string[] args)
    {
        string page = args.Length > 0 ? args[0] : "";
        var window = new Form { Text = "Help", ClientSize = new Size(240, 294) };
        var text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };
        if (File.Exists(page))
        {
            string html = File.ReadAllText(page);
            Match title = Regex.Match(html, "<title>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (title.Success) window.Text = WebUtility.HtmlDecode(title.Groups[1].Value.Trim());
            html = Regex.Replace(html, "<head>.*?</head>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            html = Regex.Replace(html, @"</(p|h\d|li|div)>|<br\s*/?>", "\r\n\r\n", RegexOptions.IgnoreCase);
            html = Regex.Replace(html, "<[^>]*>", "");
            text.Text = WebUtility.HtmlDecode(Regex.Replace(html, @"[ \t]*\n[ \t]*", "\n").Replace("\r\n\r\n\n", "\r\n\r\n").Trim());
        }
        else
            text.Text = "The help page " + page + " was not found.";
        window.Controls.Add(text);
        Application.Run(window);
    }
}
