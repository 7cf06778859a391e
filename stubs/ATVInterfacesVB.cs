// Stand-in for the data server's interfaces (ATVInterfacesVB): only the members that SolnoMex.JALDEVIKApp calls.
using System.Collections.Generic;

namespace ATVInterfacesVB
{
    public interface IATVApp
    {
        string Name { get; }
        void Destroy();
    }

    // The server's apps by name; an app that is not loaded reads as null.
    public class ATVApps : Dictionary<string, IATVApp>
    {
        public new IATVApp this[string appName]
        {
            get { TryGetValue(appName, out IATVApp app); return app; }
            set { base[appName] = value; }
        }
    }

    public interface IATVService
    {
        bool IsDestroyed { get; }
        short DefaultUnits { get; set; }
        int Language { get; set; }
        int StartUpMode { get; set; }
        string Version { get; set; }
        int ExecutionControl { get; set; }
        object JaldevikApp { get; set; }
        string Filename { get; set; }
        bool IsDirty { get; }
        ATVApps Apps { get; }
        string GetPath();
        IATVApp LoadNewApp(string appName, int language, int units);
        bool SaveApp(ref string fileName, ref short saveMode);
        bool LoadApp(string fileName, int language);
        bool GetListCollection(string listName, ref List<string> items, ref List<string> indices);
        string GetUomString(string pqType, object key);
    }
}
