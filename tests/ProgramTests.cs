/*
 * Integration tests that launch the compiled program under Mono in a fresh temporary directory,
 * then check its console output and the files it writes. Each test builds its own directory with
 * NewWorkingDirectory, then calls Run, which sends one Enter, reads all output and requires exit
 * code zero.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class ProgramTests
{
    // A new working directory whose "c:" folder stands in for drive C, as Mono maps it.
    static string NewWorkingDirectory()
    {
        string dir = Directory.CreateTempSubdirectory().FullName;
        Directory.CreateDirectory(Path.Combine(dir, "c:", "Users", "Public"));
        Directory.CreateDirectory(Path.Combine(dir, "c:", "Windows"));
        return dir;
    }

    // Runs the built exe under Mono in dir, presses Enter, and returns what it printed.
    static string Run(string dir)
    {
        var start = new ProcessStartInfo("mono", Path.Combine(AppContext.BaseDirectory,
            "../../../../src/bin/Debug/net48/DirectoriesAndFilesDemo.exe"))
        { WorkingDirectory = dir, RedirectStandardInput = true, RedirectStandardOutput = true };
        // MONO_IOMAP=all makes Mono translate Windows-style paths, so drive C paths reach the c:
        // folder made above.
        start.Environment["MONO_IOMAP"] = "all";
        using Process process = Process.Start(start)!;
        // Standard input is redirected, so this newline is the only Enter the program gets, and
        // ReadToEnd blocks until the process closes its output.
        process.StandardInput.WriteLine();
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        Assert.Equal(0, process.ExitCode);
        return output;
    }

    [Fact]
    public void ListsTopLevelFoldersOfDriveC()
    {
        string output = Run(NewWorkingDirectory());
        Assert.Contains("Users\n", output);
        Assert.Contains("Windows\n", output);
        // Public sits one level below Users, so its absence shows the listing is not recursive.
        Assert.DoesNotContain("Public", output);
    }

    [Fact]
    public void BacksUpFilesAndOverwritesEarlierCopies()
    {
        string dir = NewWorkingDirectory();
        File.WriteAllText(Path.Combine(dir, "a.txt"), "first");
        File.WriteAllText(Path.Combine(dir, "b.txt"), "other");
        Assert.EndsWith("Backup complete\n", Run(dir));
        Assert.Equal("other", File.ReadAllText(Path.Combine(dir, "backup", "b.txt")));
        Assert.Equal("first", File.ReadAllText(Path.Combine(dir, "backup", "a.txt")));

        // Changing a.txt and running again checks that an existing backup copy is replaced.
        File.WriteAllText(Path.Combine(dir, "a.txt"), "second");
        Assert.EndsWith("Backup complete\n", Run(dir));
        Assert.Equal("second", File.ReadAllText(Path.Combine(dir, "backup", "a.txt")));
    }
}
