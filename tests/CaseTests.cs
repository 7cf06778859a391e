/*
 * Exercises JALDEVIKApp case handling: version lookup, unit set and language, starting product
 * apps by name, and saving, opening, refreshing, closing and exiting a case. Each test builds its
 * own JALDEVIKApp and works on temporary files. The only shared state is the XEQ folder beside the
 * assembly, which the version theory creates and then removes.
 */
using System;
using System.IO;
using SolnoMex;
using Xunit;

public class CaseTests
{
    static readonly string ProductFolder = Path.GetDirectoryName(typeof(JALDEVIKApp).Assembly.Location);

    /// <summary>
    /// Each case gives the version file's lines and the version expected: the non-empty lines are
    /// joined with dots, so "12", "1", "2", "" gives "12.1.2".
    /// </summary>
    [Theory]
    [InlineData("12\n1\n2\n3\n", "12.1.2.3")]
    [InlineData("12\n1\n2\n\n", "12.1.2")]
    [InlineData("12\n1\n\n\n", "12.1")]
    public void VersionComesFromTheVersionFile(string lines, string version)
    {
        var xeq = Directory.CreateDirectory(Path.Combine(ProductFolder, "XEQ"));
        File.WriteAllText(Path.Combine(xeq.FullName, "Version.txt"), lines);
        try
        {
            Assert.Equal(version, new JALDEVIKApp().GetVersion());
        }
        finally
        {
            // Deleting the folder with its contents keeps the version file from reaching
            // VersionComesFromTheProgramWithoutAVersionFile, which expects none.
            xeq.Delete(true);
        }
    }

    [Fact]
    public void VersionComesFromTheProgramWithoutAVersionFile()
    {
        // The test host has no entry assembly, so the program's version is SolnoMex's own: EDRVersionInfo.FileVersion.
        Assert.Equal("38.0.380", new JALDEVIKApp().GetVersion());
    }

    [Fact]
    public void UnitSetTakesOneToSixAndLanguageIsKept()
    {
        var app = new JALDEVIKApp();
        // 6 is taken, while 7 and 0 fall outside one to six and leave it at 6.
        app.UomSet = 6;
        app.UomSet = 7;
        app.UomSet = 0;
        app.Language = 3;
        Assert.Equal(6, app.UomSet);
        Assert.Equal(3, app.Language);
    }

    [Fact]
    public void ProductAppsAreStartedByKnownNamesOnly()
    {
        var app = new JALDEVIKApp();
        // An empty or unknown name starts nothing, and Teams reads as null until LoadApp starts
        // it; a second LoadApp gives back the same object.
        Assert.False(app.FileNew(""));
        Assert.False(app.FileNew("Unknown"));
        Assert.Null(app.Teams());
        Assert.Null(app.get_ATVApps("Teams"));
        object teams = app.LoadApp("Teams");
        Assert.NotNull(teams);
        Assert.Same(teams, app.LoadApp("Teams"));
        Assert.Same(teams, app.Teams());
        Assert.Same(teams, app.get_ATVApps("Teams"));
        Assert.True(app.FileNew("Hetran"));
        Assert.Same(app.GetApp("Hetran"), app.Hetran());
    }

    [Fact]
    public void SaveWritesTheCaseAndMarksItSaved()
    {
        var app = new JALDEVIKApp();
        string file = Path.GetTempFileName();
        app.FileNew("Hetran");
        // A new case counts as unsaved, and saving fails both with an empty name and, before any
        // FileSaveAs, with no name at all.
        Assert.False(app.IsSaved());
        Assert.False(app.FileSaveAs(""));
        Assert.False(app.FileSave());
        Assert.True(app.FileSaveAs(file));
        Assert.True(app.IsSaved());
        Assert.Equal(file, app.GetFileName());
        // FileSave reuses the name that FileSaveAs set, so the Metals section lands in the same
        // file.
        app.FileNew("Metals");
        Assert.True(app.FileSave());
        Assert.True(app.IsSaved());
        Assert.Contains("[Metals]", File.ReadAllLines(file));
    }

    [Fact]
    public void OpenLoadsTheCaseAndRefreshOnlyWhenItsTimeChanged()
    {
        var app = new JALDEVIKApp();
        string file = Path.GetTempFileName();
        // GetTempFileName makes an empty file, which is no case, so the open fails and no file
        // name is kept.
        Assert.False(app.FileOpen(file));
        Assert.Equal("", app.GetFileName());
        Assert.False(app.FileOpen(file + ".missing"));
        app.FileNew("Hetran");
        app.FileSaveAs(file);
        Assert.False(app.FileOpen(""));
        Assert.Null(app.Hetran());
        Assert.True(app.FileOpen(file));
        Assert.NotNull(app.Hetran());
        Assert.True(app.IsSaved());
        // Refresh is false while the write time is unchanged, true once after it moves an hour
        // ahead, then false again.
        Assert.False(app.FileRefresh());
        File.SetLastWriteTime(file, DateTime.Now.AddHours(1));
        Assert.True(app.FileRefresh());
        Assert.False(app.FileRefresh());
    }

    [Fact]
    public void CloseDropsTheAppsAndExitLetsTheServerGo()
    {
        var app = new JALDEVIKApp();
        app.FileNew("Hetran");
        app.FileSaveAs(Path.GetTempFileName());
        app.FileClose();
        Assert.Null(app.Hetran());
        Assert.Equal("", app.GetFileName());
        // After FileExit the server is gone, so GetVersion throws NullReferenceException.
        app.FileExit();
        Assert.Throws<NullReferenceException>(() => app.GetVersion());
    }
}
