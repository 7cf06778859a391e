using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ATVInterfacesVB;
using ATVDataServer;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.Devices;

namespace SolnoMex.My {
    [GeneratedCode("MyTemplate", "11.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    class MyApplication : ApplicationBase {
    }
    [GeneratedCode("MyTemplate", "11.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    class MyComputer : Microsoft.VisualBasic.Devices.Computer {
        [DebuggerHidden, EditorBrowsable(EditorBrowsableState.Never)]
        public MyComputer() : base(){
        }
    }
    [GeneratedCode("MyTemplate", "11.0.0.0")]
    [StandardModule, HideModuleName]
    static class MyProject {
        static readonly MyApplication m_MyApplication = new MyApplication();
        [DebuggerHidden]
        internal static MyApplication Application {
            get { return m_MyApplication; }
        }
    }
}
namespace SolnoMex
{
    class EDRVersionInfo
    {
        public const string CompanyName = "Example Software, Inc.";
        public const string LegalTrademark = "ExampleSoft is a registered trademark of Example Software, Inc.";
        public const string LegalCopyright = "Copyright © Example Software, Inc. 2008-2020";
        public const string ProductName = "Exchanger Design & Rating";
        public const string VisibleVersionName = "V12";
        public const short CopyrightFrom = 2008;
        public const short CopyrightTo = 2020;
        public const string FileVersion = "38.0.0.380";
        public const string registryKeyPath = @"Software\\ExampleSoft\\B-JAC\\13.2\\";
    }
    [Guid("98809106-1058-4160-b4e4-25b8cb4134c2"), ClassInterface(ClassInterfaceType.None), Microsoft.VisualBasic.ComClass("98809106-1058-4160-b4e4-25b8cb4134c2", "a5018bc6-df36-426f-b0c0-5d15f0553f49", "f8fce386-888d-4bc4-ab25-157eb130f291"), ProgId("SOLNOMEX.JALDEVIKApp")]
    public class JALDEVIKApp : JALDEVIKApp._JALDEVIKApp
    {
        public const string ClassId = "98809106-1058-4160-b4e4-25b8cb4134c2";
        public const string InterfaceId = "a5018bc6-df36-426f-b0c0-5d15f0553f49";
        public const string EventsId = "f8fce386-888d-4bc4-ab25-157eb130f291";
        IATVService mService;

        string mFileName;
        string mVersion;
        string mMajorVer;
        string mFileDateTime;                        // used for FileOpen/FileRefresh
        public int UomSet
        {
            get
            {
                if (mService.IsDestroyed)
                    return 0;
                
                return mService.DefaultUnits;
            }
            set
            {
                if ((value > 0 & value < 7) & !mService.IsDestroyed)
                    mService.DefaultUnits = checked((short)value);
            }
        }
        
        public int Language
        {
            get
            {
                if (mService.IsDestroyed)
                    return 0;
                
                return mService.Language;
            }
            set
            {
                if (!mService.IsDestroyed)
                    mService.Language = value;
            }
        }
        
        [DllImport("regaid.dll", EntryPoint = "SetVerVB", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern void SetVerVB([MarshalAs(UnmanagedType.VBByRefStr)] ref string sVer);

        [SpecialName]
        public object get_ATVApps(string appName)
        {
            if (mService.IsDestroyed)
                return null;
            
            return mService.Apps[appName];
        }
        
        public bool IsSaved()
        {
            if (mService.IsDestroyed)
                return false;
            
            return !mService.IsDirty;
        }
        
        public object LoadApp(string AppName)
        {
            object retval = null;
            
            if (!mService.IsDestroyed)
            {
                retval = GetApp(AppName);
                if (retval == null)
                {
                    if (FileNew(AppName))
                        retval = GetApp(AppName);
                }
            }
            
            return retval;
        }
        
        public string GetFileName()
        {
            if (mService.IsDestroyed)
                return null;
            
            return mService.Filename;
        }
        
        public string GetUomString(string PQType, object key)
        {
            if (mService.IsDestroyed)
                return null;
            
            return mService.GetUomString(PQType, key);
        }
        
        public object GetApp(string AppName)
        {
            if (mService.IsDestroyed)
                return null;
            
            if (mService.Apps.ContainsKey(AppName))
                return mService.Apps[AppName];
            
            return null;
        }
        
        public bool FileNew(string AppName)
        {
            bool retval = false;
            
            if (mService.IsDestroyed)
                return retval;
            
            if (!Operators.CompareString(AppName, "", false).Equals(0) && mService.LoadNewApp(AppName, mService.Language, mService.DefaultUnits) != null)
                retval = true;
            
            return retval;
        }
        
        public bool FileOpen(string FileName = "")
        {
            FileClose();
            
            bool retval = false; 
            if (mService.IsDestroyed)
                return retval;
            
            if (!Operators.CompareString(FileName, "", false).Equals(0))
            {
                retval = mService.LoadApp(FileName, mService.Language);
                if (!retval)
                    return retval;
                mService.Filename = FileName;
                // Access the file's date & time
               mFileDateTime = Strings.UCase(Conversions.ToString(FileSystem.FileDateTime(FileName)));
            }
            
            return retval;
        }
        
        public bool FileRefresh()
        {
            bool retval = false;
            
            if (mService.IsDestroyed)
                return retval;
            
            if (!Operators.CompareString(mService.Filename, "", false).Equals(0))
            {
                // Compare the file time to see if we need to load it (load if different)
               var currentFileTime = Strings.UCase(Conversions.ToString(FileSystem.FileDateTime(mService.Filename)));
                if (Operators.CompareString(mFileDateTime, currentFileTime, false) != 0)
                {
                    retval = mService.LoadApp(mService.Filename, -1);
                    mFileDateTime = currentFileTime;
                }
            }
            
            return retval;
        }
        
        public bool FileSave()
        {
            if (mService.IsDestroyed)
                return false;
            
            string FileName = mService.Filename;
            short saveMode = 1;
            var retval = mService.SaveApp(ref FileName, ref saveMode);
            if (!retval)
                return retval;
            // Access (save) the file's time
            mFileDateTime = Strings.UCase(Conversions.ToString(FileSystem.FileDateTime(mService.Filename)));
            
            return retval;
        }
        
        public bool FileSaveAs(string FileName = "")
        {
            bool retval = false;
            if (!mService.IsDestroyed && !Operators.CompareString(FileName, "", false).Equals(0))
            {
                short saveMode = 1;
                retval = mService.SaveApp(ref FileName, ref saveMode);
                mService.Filename = FileName;
                // Access (save) the file's time
                mFileDateTime = Strings.UCase(Conversions.ToString(FileSystem.FileDateTime(FileName)));
            }
            
            return retval;
        }
        
        public void FileClose()
        {
            if (mService.IsDestroyed)
                return;
            
            foreach (var child in mService.Apps.Values)
            {
                if (!Operators.CompareString(child.Name, "UTILITIES", false).Equals(0))
                {
                    child.Destroy();
                }
            }
            // Added to address FB-28
            while (mService.Apps.Count > 0)
            {
                mService.Apps.Clear();
            }
            
            // Added to address FB-24
            mService.Filename = "";
            mFileDateTime = "";
        }
        
        public void FileExit()
        {
            if (mService.IsDestroyed)
                return;
            
            mService.JaldevikApp = null;        // Remove reference
            if (mService.Apps.Count > 0)
                FileClose();
            
            mService = null;
        }
        
        // These are wrappers for ATV_Service.ATVApps collection
        public object Hetran()
        {
            if (mService.IsDestroyed)
                return null;
            
            return GetApp("Hetran");
        }
        
        public object Teams()
        {
            if (mService.IsDestroyed)
                return null;
            
            return GetApp("Teams");
        }
        
        public object Metals()
        {
            if (mService.IsDestroyed)
                return null;
            
            return GetApp("Metals");
        }
        
        public object Aerotran()
        {
            if (mService.IsDestroyed)
                return null;
            
            return GetApp("Aerotran");
        }
        
        public object Tasc()
        {
            if (mService.IsDestroyed)
                return null;
            
            return GetApp("Tasc");
        }
        
        public object Acol()
        {
            if (mService.IsDestroyed)
                return null;
            
            return GetApp("Acol");
        }
        
        public int GetList(string ListName, string Separator, ref string Items, ref string Indeces)
        {
            var iItems = new List<string>();
            var iIndeces = new List<string>();
            if (mService.IsDestroyed)
            {
                return 0;
            }

            if (!mService.GetListCollection(ListName, ref iItems, ref iIndeces))
            {
                return 0;
            }

            short cnt = (short)(iItems.Count);
            var str = default(string);
            for (short i = 0; i < cnt; i++)
            {
                str += iItems[i];
                if (i != cnt - 1)
                {
                    str += Separator;
                }
            }
            
            Items = str;
            str = "";
            for (short i = 0; i < cnt; i++)
            {
                str += iIndeces[i];
                if (i != cnt - 1)
                {
                    str += Separator;
                }
            }
            
            Indeces = str;
            
            return cnt;
        }
        
        public int GetListCollection(string ListName, ref object Items, ref object Indeces)
        {
            if (mService.IsDestroyed)
                return 0;
            
            var itemList = (List<string>)Items;
            var indexList = (List<string>)Indeces;
            bool found = mService.GetListCollection(ListName, ref itemList, ref indexList);
            Indeces = indexList;
            Items = itemList;
            if (!found)
                return 0;
            
            return Conversions.ToInteger(NewLateBinding.LateGet(Items, null, "Count", new object[] {}, null, null, null));
        }
        
        public string GetVersion()
        {
            if (mService.IsDestroyed)
                return null;
            else
                return mVersion;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public string GetFilePath(int nFileID)
        {
            if (mService.IsDestroyed)
                return null;
            
            string sDir;
            string retVal = "";
            sDir = mService.GetPath();
            switch (nFileID)
            {
                case 0:  // DDE Connection Directory
                    retVal = Strings.Left(sDir, Strings.Len(sDir) - 1);
                    break;
                case 1:  // Calcs Directory
                    retVal = sDir + "XEQ";
                    break;
                case 2:  // In case HELP is installed directly under this application directory
                    retVal = sDir + "HELP";
                    break;
                case 5:  // Current FileName manipulated by JALDEVIKApp object
                    retVal = mService.Filename;
                    break;
                case 10: // Location to StaticList
                    retVal = sDir + @"DAT\MDB\STATICLIST.MDB";
                    break;
                case 11:  // Location to UOM Manager
                    retVal = sDir + @"DAT\MDB\UOM.MDB";
                    break;
                case 3:
                case 4:  // No longer supported
                    break;
            }
            if (Operators.CompareString(retVal, "", false) != 0 & nFileID > 9)
            {
                if (Operators.CompareString(FileSystem.Dir(retVal, FileAttribute.Normal), "", false) == 0)
                    retVal = "";
            }
            
            return retVal;
        }

        public JALDEVIKApp() : base()
        {
            mService = new ATVService();      // Creates ATV_Service
            mService.LoadNewApp("UTILITIES", 1, 1);          // en_US, Utilities contained in same DLL
            mService.StartUpMode = 2;           // As part of a process.
            BuildVersion();
            mService.Version = mVersion;
            // *** 3-Version Methodology fix
            mService.ExecutionControl = 0;
        }
        
        // Minimum required functions
        public void PrintApp(ref string AppName, [Optional] [DefaultParameterValue(false)] ref bool PrintAllPages)
        {
            Interaction.MsgBox("PrintApp not implemented!", MsgBoxStyle.OkOnly, null);
        }
    
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        private void BuildVersion()
        {
            // Gets the version for the major, minor, revision and subrevision
            int versionFile = 0;
            bool versionFileOpen = false;
            var versionFilename = mService.GetPath() + @"XEQ\Version.txt";

            string major = "";
            string minor = "";
            string revision = "";
            string subRevision = "";

            if (File.Exists(versionFilename))
            {
                versionFile = FileSystem.FreeFile();
                FileSystem.FileOpen(versionFile, versionFilename, OpenMode.Input);
                versionFileOpen = true;

                major = FileSystem.LineInput(versionFile);
                minor = FileSystem.LineInput(versionFile);
                revision = FileSystem.LineInput(versionFile);
                subRevision = FileSystem.LineInput(versionFile);
            }
            else
            {
                // Use the file version when no version file is installed
                major = My.MyProject.Application.Info.Version.Major.ToString();
                minor = My.MyProject.Application.Info.Version.Minor.ToString();

                if (My.MyProject.Application.Info.Version.Revision != 0)
                {
                    revision = My.MyProject.Application.Info.Version.Revision.ToString();
                }
                else
                {
                    revision = "";
                }
            }

            mVersion =  major + "." + minor;
            mMajorVer = mVersion;
            SetVerVB(ref mVersion);
            if (Versioned.IsNumeric(revision))
            {
                mVersion = major + "." + minor + "." + revision;

                if (Operators.CompareString(subRevision, "", false) != 0)
                {
                    mVersion = mVersion + "." + subRevision;
                }
            }

            if (versionFileOpen)
            {
                FileSystem.FileClose(versionFile);
            }
        }

        public void SetAspenAppContext(ref object objJaldevikApp, ref object objAspenApp, ref string fNameAspenApp)
        {
            if (!Operators.CompareString(fNameAspenApp, "", false).Equals(0) && (objJaldevikApp != null))
            {
                if ((objAspenApp != null) && (mService != null) && !mService.IsDestroyed && mService.Apps.Count >= 1)
                {
    {
                        // SetAspenAppContext sets the server with the B-JAC FilePath & does all necessary import/export functions
                       object[] argArgs = new[] {objAspenApp, fNameAspenApp};
                        bool[] argCopyBack = new[] { true, true };
                        NewLateBinding.LateCall(objJaldevikApp, null, "SetAspenAppContext", argArgs, null, null, argCopyBack, true);
                        if (argCopyBack[0])
                        {
                            objAspenApp = argArgs[0];
                        }

                        if (argCopyBack[1])
                        {
                            fNameAspenApp = (string)Conversions.ChangeType(argArgs[1], typeof(string));
                        }

                        // Import any PSFile now that we have the filepath and destroy all refs on the JALDEVIK Server
                        NewLateBinding.LateCall(objJaldevikApp, null, "ImportPSF", new object[] { 3 }, null, null, null, true);
                    }
                }
            }
        }

        // Properties
        [Guid("a5018bc6-df36-426f-b0c0-5d15f0553f49"), ComVisible(true)]
        public interface _JALDEVIKApp
        {
            // Properties
            [DispId(1)]
            int UomSet
            {
                [DispId(1)]
                get;
                [DispId(1)]
                set;
            }

            [DispId(2)]
            int Language
            {
                [DispId(2)]
                get;
                [DispId(2)]
                set;
            }

            // Methods
            [DispId(4)]
            bool IsSaved();

            [DispId(5)]
            object LoadApp(string AppName);

            [DispId(6)]
            string GetFileName();

            [DispId(7)]
            string GetUomString(string PQType, object key);

            [DispId(8)]
            object GetApp(string AppName);

            [DispId(9)]
            bool FileNew(string AppName);

            [DispId(10)]
            bool FileOpen(string FileName = "");

            [DispId(11)]
            bool FileRefresh();

            [DispId(12)]
            bool FileSave();

            [DispId(13)]
            bool FileSaveAs(string FileName = "");

            [DispId(14)]
            void FileClose();

            [DispId(15)]
            void FileExit();

            [DispId(16)]
            object Hetran();

            [DispId(17)]
            object Teams();

            [DispId(18)]
            object Metals();

            [DispId(19)]
            object Aerotran();

            [DispId(20)]
            object Tasc();

            [DispId(21)]
            object Acol();

            [DispId(22)]
            int GetList(string ListName, string Separator, ref string Items, ref string Indeces);

            [DispId(23)]
            int GetListCollection(string ListName, ref object Items, ref object Indeces);

            [DispId(24)]
            string GetVersion();

            [DispId(25)]
            string GetFilePath(int nFileID);

            [DispId(26)]
            void PrintApp(ref string AppName, [Optional] [DefaultParameterValue(false)] ref bool PrintAllPages);

            // SetAspenAppContext sets the JALDEVIK Server with the correct Filepath to carry out the import and export functions
            [DispId(27)]
            void SetAspenAppContext(ref object objJaldevikApp, ref object objAspenApp, ref string fNameAspenApp);
        }
    }
}
