using System.Diagnostics;
using Xunit;

// Starts the console player, as a user would, with these commands on its standard input.
static class Player
{
    public static string Run(params string[] commands)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Player.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        using Process player = Process.Start(start);
        player.StandardInput.Write(string.Join("\n", commands) + "\n");
        player.StandardInput.Close();
        string output = player.StandardOutput.ReadToEnd();
        player.WaitForExit();
        return output;
    }

    // Each text must be printed, in this order.
    public static void Printed(string output, params string[] texts)
    {
        int at = 0;
        foreach (string text in texts)
        {
            int found = output.IndexOf(text, at, StringComparison.Ordinal);
            Assert.True(found >= 0, "not printed after position " + at + ": " + text + "\n" + output);
            at = found + text.Length;
        }
    }
}
