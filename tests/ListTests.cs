/*
 * Reads lists, units and paths through JALDEVIKApp. The data files under DAT/MDB beside the
 * assembly must hold the TubePattern, FrontHead and Pressure rows these tests expect.
 */
using System.Collections.Generic;
using System.IO;
using SolnoMex;
using Xunit;

public class ListTests
{
    static readonly string ProductFolder = Path.GetDirectoryName(typeof(JALDEVIKApp).Assembly.Location);

    [Fact]
    public void GetListJoinsItemsAndIndicesWithoutATrailingSeparator()
    {
        var app = new JALDEVIKApp();
        string items = null, indices = null;
        // GetList returns the item count and joins the items with the separator and no trailing
        // comma; an unknown list gives 0.
        Assert.Equal(3, app.GetList("TubePattern", ",", ref items, ref indices));
        Assert.Equal("Triangular,Rotated square,Square", items);
        Assert.Equal("30,45,90", indices);
        Assert.Equal(0, app.GetList("Unknown", ",", ref items, ref indices));
    }

    [Fact]
    public void GetListCollectionGivesTheListsInFileOrder()
    {
        var app = new JALDEVIKApp();
        object items = null, indices = null;
        Assert.Equal(3, app.GetListCollection("FrontHead", ref items, ref indices));
        Assert.Equal(new List<string> { "A - channel and removable cover", "B - bonnet", "C - channel integral with tubesheet" }, items);
        Assert.Equal(new List<string> { "1", "2", "3" }, indices);
        Assert.Equal(0, app.GetListCollection("Unknown", ref items, ref indices));
    }

    [Fact]
    public void GetUomStringFindsTheUnitByKeyAsText()
    {
        var app = new JALDEVIKApp();
        // The key is matched as text, so 2 and "2" find the same row.
        Assert.Equal("psi", app.GetUomString("Pressure", 2));
        Assert.Equal("psi", app.GetUomString("Pressure", "2"));
        Assert.Equal("", app.GetUomString("Unknown", 2));
    }

    [Fact]
    public void GetFilePathNamesTheProductFoldersAndFiles()
    {
        var app = new JALDEVIKApp();
        string file = Path.GetTempFileName();
        app.FileNew("Hetran");
        app.FileSaveAs(file);
        // Code 0 gives the product folder, 1 XEQ, 5 the saved case file, 10 and 11 the data files,
        // and 3 an empty string.
        Assert.Equal(ProductFolder, app.GetFilePath(0));
        Assert.Equal(ProductFolder + "/XEQ", app.GetFilePath(1));
        Assert.Equal(file, app.GetFilePath(5));
        Assert.Equal(ProductFolder + @"/DAT\MDB\STATICLIST.MDB", app.GetFilePath(10));
        Assert.Equal(ProductFolder + @"/DAT\MDB\UOM.MDB", app.GetFilePath(11));
        Assert.Equal("", app.GetFilePath(3));
    }
}
