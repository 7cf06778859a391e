// Stand-in for the data server (ATVDataServer): keeps the apps of a case in memory, saves and loads them as plain
// text, and reads its lists and unit strings from the text files under DAT/MDB in the product folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ATVInterfacesVB;

namespace ATVDataServer
{
    public class ATVApp : IATVApp
    {
        object mAspenApp;
        string mAspenFile;
        internal bool Changed = true;   // new, or changed since the last save or load

        public ATVApp(string name)
        {
            Name = name;
        }

        public string Name { get; }
        internal Dictionary<string, string> Values { get; } = new Dictionary<string, string>();

        public void Destroy()
        {
            Values.Clear();
        }

        internal void SetValue(string line)
        {
            int equals = line.IndexOf('=');
            if (equals > 0)
                Values[line.Substring(0, equals)] = line.Substring(equals + 1);
        }

        // Keeps the simulator's application object and file for ImportPSF.
        public void SetAspenAppContext(ref object objAspenApp, ref string fNameAspenApp)
        {
            mAspenApp = objAspenApp;
            mAspenFile = fNameAspenApp;
        }

        // Reads the simulator file's name=value lines into the values, then lets go of the simulator.
        public void ImportPSF(int mode)
        {
            foreach (var line in File.ReadLines(mAspenFile))
                SetValue(line);
            Changed = true;
            mAspenApp = null;
        }
    }

    public class ATVService : IATVService
    {
        const string CaseHeader = "ATVDataServer case";
        static readonly string[] AppNames = { "UTILITIES", "Hetran", "Teams", "Metals", "Aerotran", "Tasc", "Acol" };

        public bool IsDestroyed => false;
        public short DefaultUnits { get; set; } = 1;
        public int Language { get; set; } = 1;
        public int StartUpMode { get; set; }
        public string Version { get; set; }
        public int ExecutionControl { get; set; }
        public object JaldevikApp { get; set; }
        public string Filename { get; set; } = "";
        public ATVApps Apps { get; } = new ATVApps();
        public bool IsDirty => Apps.Values.Cast<ATVApp>().Any(app => app.Changed && app.Name != "UTILITIES");

        // The product folder, with a trailing separator: the folder that holds this assembly.
        public string GetPath()
        {
            return Path.GetDirectoryName(typeof(ATVService).Assembly.Location) + Path.DirectorySeparatorChar;
        }

        public IATVApp LoadNewApp(string appName, int language, int units)
        {
            if (!AppNames.Contains(appName))
                return null;
            var app = new ATVApp(appName);
            Apps[appName] = app;
            return app;
        }

        public bool SaveApp(ref string fileName, ref short saveMode)
        {
            if (string.IsNullOrEmpty(fileName))
                return false;
            var lines = new List<string> { CaseHeader };
            foreach (ATVApp app in Apps.Values)
            {
                lines.Add("[" + app.Name + "]");
                lines.AddRange(app.Values.Select(value => value.Key + "=" + value.Value));
                app.Changed = false;
            }
            File.WriteAllLines(fileName, lines);
            return true;
        }

        public bool LoadApp(string fileName, int language)
        {
            if (!File.Exists(fileName))
                return false;
            var lines = File.ReadAllLines(fileName);
            if (lines.Length == 0 || lines[0] != CaseHeader)
                return false;
            if (language != -1)
                Language = language;
            ATVApp app = null;
            foreach (var line in lines.Skip(1))
            {
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    app = new ATVApp(line.Substring(1, line.Length - 2)) { Changed = false };
                    Apps[app.Name] = app;
                }
                else
                    app?.SetValue(line);
            }
            return true;
        }

        public bool GetListCollection(string listName, ref List<string> items, ref List<string> indices)
        {
            var rows = ReadRows("STATICLIST.MDB").Where(row => row[0] == listName).ToList();
            if (rows.Count == 0)
                return false;
            items = items ?? new List<string>();
            indices = indices ?? new List<string>();
            foreach (var row in rows)
            {
                indices.Add(row[1]);
                items.Add(row[2]);
            }
            return true;
        }

        public string GetUomString(string pqType, object key)
        {
            string keyText = Convert.ToString(key, CultureInfo.InvariantCulture);
            var row = ReadRows("UOM.MDB").FirstOrDefault(r => r[0] == pqType && r[1] == keyText);
            return row == null ? "" : row[2];
        }

        // A data file's rows, each split at '|', after its first line (a comment).
        IEnumerable<string[]> ReadRows(string fileName)
        {
            return File.ReadLines(Path.Combine(GetPath(), "DAT", "MDB", fileName)).Skip(1).Select(line => line.Split('|'));
        }
    }
}
