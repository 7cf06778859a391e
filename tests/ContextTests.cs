/*
 * Checks SetAspenAppContext on a product app. With a simulator file of name=value lines, the
 * values are taken in and the case becomes unsaved, and they survive a save and a reopen. With an
 * empty file name the case stays saved.
 */
using System.IO;
using SolnoMex;
using Xunit;

public class ContextTests
{
    [Fact]
    public void ProductAppImportsTheSimulatorFile()
    {
        var app = new JALDEVIKApp();
        object hetran = app.LoadApp("Hetran");
        object simulator = new object();
        string simulatorFile = Path.GetTempFileName(), file = Path.GetTempFileName();
        File.WriteAllLines(simulatorFile, new[] { "Duty=1250", "Fluid=Water" });
        app.FileSaveAs(file);
        // The context is set after a save, so IsSaved shows whether the import changed the case.
        app.SetAspenAppContext(ref hetran, ref simulator, ref simulatorFile);
        Assert.False(app.IsSaved());
        app.FileSaveAs(file);
        app.FileOpen(file);
        string again = Path.GetTempFileName();
        // Saving the reopened case to a second file shows that the imported values were read back
        // from the first.
        app.FileSaveAs(again);
        Assert.Contains("Duty=1250", File.ReadAllLines(again));
        Assert.Contains("Fluid=Water", File.ReadAllLines(again));
    }

    [Fact]
    public void AnEmptyFileNameLeavesTheProductAppAlone()
    {
        var app = new JALDEVIKApp();
        object hetran = app.LoadApp("Hetran");
        object simulator = new object();
        string simulatorFile = "";
        app.FileSaveAs(Path.GetTempFileName());
        app.SetAspenAppContext(ref hetran, ref simulator, ref simulatorFile);
        Assert.True(app.IsSaved());
    }
}
