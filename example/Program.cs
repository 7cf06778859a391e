// A client of SOLNOMEX.JALDEVIKApp: starts a Hetran app, saves the case as the file named on the command line,
// closes it, and opens it again.
using System;
using Microsoft.VisualBasic;
using SolnoMex;

static class Program
{
    static void Main(string[] args)
    {
        var app = (JALDEVIKApp._JALDEVIKApp)Interaction.CreateObject("SOLNOMEX.JALDEVIKApp");
        Console.WriteLine("Version: " + app.GetVersion());
        app.FileNew("Hetran");
        app.FileSaveAs(args[0]);
        app.FileClose();
        app.FileOpen(args[0]);
        foreach (var name in new[] { "UTILITIES", "Hetran" })
            Console.WriteLine("App " + name + ": " + (app.GetApp(name) != null ? "loaded" : "missing"));
        Console.WriteLine("Saved: " + app.IsSaved());
        app.FileExit();
    }
}
