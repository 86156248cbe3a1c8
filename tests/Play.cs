using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

// Runs the built example as a user does: a fresh process, commands on stdin.
static class Play
{
    // What it printed: the first screen after start-up, then for each command its messages and
    // the screen after it.
    public static string[] Screens(params string[] commands)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true
        };
        using Process process = Process.Start(start);
        process.StandardInput.Write(string.Join("\n", commands) + "\n");
        process.StandardInput.Close();
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return Regex.Matches(output, @"(?m)(^(?!  ).*\n)*?^.* at [\d.]+s\n(^  .*\n)*").Select(m => m.Value).ToArray();
    }

    static GroupCollection Header(string screen) => Regex.Match(screen, @"(?m)^(.*) at ([\d.]+)s$").Groups;

    public static string Scene(string screen) => Header(screen)[1].Value;

    public static float Time(string screen) => float.Parse(Header(screen)[2].Value);

    public static string Line(string screen, string name) => Regex.Match(screen, $@"(?m)^  {Regex.Escape(name)} (.*)$").Groups[1].Value;
}
