using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Diagnostics;

using LabdaqDef;
using GraphDef;
using LabdaqEnv;

namespace Labdaq7
{
    /// <summary>
    /// All members are static, so every caller shares one copy of each field. What a method reads
    /// depends on which setup methods ran before it, not on any instance state.
    /// </summary>
    class clsComBase
    {
        /////////////////////////////////////////////////////
        /// <summary>
        /// コンフィグへのパスを明示したシステムファイル
        /// </summary>
        public const string SYSTEM_CONF_FNAME = "LabdaqSystem.txt";

        /// <summary>
        /// SetupGpanelConfigCustomModel06 uses this for three things at once: the WinNum of its
        /// mail-logger panel, the number of GraphConfig entries that panel's loop fills, and the
        /// number of channels on the matching digital readout. Changing the value changes all three
        /// together. With 16, channels 0 through 15 are shown.
        /// </summary>
        public const int TOTAL_SUB_PANEL_MAX = 16;  // トータルデータ最大数
        /// <summary>
        /// When ModelNumber is Model007, SetupAllFolder joins this name both to
        /// ApplicationExeFolder (copy source) and to DataSaveFolder (copy target).
        /// </summary>
        public const string LabdaqDatSampleFilename = "LabdaqLoggerEnvDatSample.dat";
        /// <summary>
        /// Second Model007 sample, copied the same way as the .dat sample. Each copy is skipped
        /// independently when its own target already exists.
        /// </summary>
        public const string LabdaqTxtSampleFilename = "LabdaqLoggerEnvTxtSample.csv";

        /// <summary>
        /// Every switch below compares this with (int)LabdaqEnv.Departmental values. A value that
        /// matches no case goes to the default branch. In most dispatchers that is the Model001
        /// path. In InitialComBaseConfig it is the group listed with Model002. SetupAllFolder has
        /// no default, so nothing extra happens there.
        /// </summary>
        public static int ModelNumber;
        /// <summary>
        /// Read only by the Model003 layout and panel methods, which act on the values 0 and 1. Any
        /// other value leaves the affected layout or panel settings as they were.
        /// ChangeDatasetMainWindowViewModel03 still takes its layout backup in that case.
        /// </summary>
        public static int ModelNumberSub;
        /// <summary>
        /// Checked only in SetupdaqControlCustomModel07. Equal to EvaluationModeNumber.Day, it
        /// selects 86400 one-second samples; every other value selects 3600.
        /// </summary>
        public static int EvaluationMode;
        /// <summary>
        /// Written only in the one-hour branch of SetupdaqControlCustomModel07, as IntervalSec ×
        /// SamplingNumber = 1 × 3600 = 3600. The day branch does not assign it, so after a day-mode
        /// setup it keeps its earlier value (0 if never set, the default for a static int).
        /// </summary>
        public static int EvaluationModeSampleMaxSec;

        /// <summary>
        /// SetupAllFolder sets this to MyDocuments joined with APP_NAME. The Data, Log and System
        /// folders below are built under the same string.
        /// </summary>
        public static string AppFolder;     // Document/APP_NAME
        /// <summary>
        /// Target folder for the Model007 sample copies. SetupAllFolder creates it before copying,
        /// so File.Copy always has an existing target directory.
        /// </summary>
        public static string DataSaveFolder;     // Document/APP_NAME/Data
        /// <summary>
        /// Starts as the Log folder created by SetupAllFolder. LoadComBaseConfig then overwrites it
        /// with the value from the first line of the system file, and SaveComBaseConfig writes
        /// whatever it holds back out. No method here creates a folder named in that file.
        /// </summary>
        public static string LogFolder;     // Document/APP_NAME/Log
        /// <summary>
        /// Holds LabdaqSystem.txt, the debug log and the MSR_STARTUP_FNAME file. Every method that
        /// reads or writes those files builds its path from this field, which stays null until
        /// SetupAllFolder runs.
        /// </summary>
        public static string SystemFolder;     // Document/APP_NAME/System
        /// <summary>
        /// Application.StartupPath, the folder of the running executable. It is the source
        /// directory for the Model007 sample files.
        /// </summary>
        public static string ApplicationExeFolder;      // bin/Debug
        /// <summary>
        /// A struct stored in a static field, so a statement such as ComBaseConfig.TitleHeaderOn =
        /// false changes the shared value directly. Copying ComBaseConfig into a local and editing
        /// the copy would leave the shared value unchanged.
        /// </summary>
        public static stComBaseConfig ComBaseConfig;

        public static string APP_TITLE;
        /// <summary>
        /// SetupAllFolder uses this as the folder name under MyDocuments and repeats it in all four
        /// paths, so it must be assigned before that method runs.
        /// </summary>
        public static string APP_NAME;
        public static string APP_VER;
        /// <summary>
        /// File name that LoadFileAllConfigInitModel07 and every SaveFileAllConfigInit variant join
        /// onto SystemFolder. The resulting path is the startup configuration file read at start
        /// and written at exit.
        /// </summary>
        public static string MSR_STARTUP_FNAME;
        public static string MSR_STARTUP_FNAME2;
        public static string GPANEL_STARTUP_FNAME;
        public static string GPANEL_STARTUP_FNAME2;

        /// <summary>
        /// Per-model UI and logging defaults. Every branch of InitialComBaseConfig assigns all six
        /// fields, so after that call none of them keeps its zero value.
        /// </summary>
        public struct stComBaseConfig
        {
            /// <summary>
            /// Set to false in every branch of InitialComBaseConfig.
            /// </summary>
            public bool TitleHeaderOn;
            /// <summary>
            /// Set to true in every branch of InitialComBaseConfig.
            /// </summary>
            public bool LogMessageBoxOn;
            /// <summary>
            /// InitialComBaseConfig sets this to false. LoadComBaseConfig may then replace it from
            /// the second line of the system file. SaveComBaseConfig stores it with bool.ToString,
            /// which writes "True" or "False".
            /// </summary>
            public bool LogMessageSaveOn;
            /// <summary>
            /// Set to 3 in every branch of InitialComBaseConfig.
            /// </summary>
            public int LogMessageLinenum;
            /// <summary>
            /// CornflowerBlue for Model001, SlateBlue for every other ModelNumber.
            /// </summary>
            public Color MainTabBackColor;
            /// <summary>
            /// DarkCyan for Model001, DodgerBlue otherwise. The digital-readout panels in the
            /// Model02 through Model07 panel methods use it as their BackColor. The Model01 digital
            /// panel sets DarkCyan directly instead of reading this field.
            /// </summary>
            public Color DigitalCtrlBackColor;
        }

        public static Color TitlePanelBackColor = Color.PaleTurquoise;
        public static Color MsrContorlPanelBackColor = Color.SkyBlue;
        public static bool LowSpeedSupport = false;
        public static bool ListMsrChannelWindowOn = false;

        /// <summary>
        /// Chooses all six ComBaseConfig values from ModelNumber. It must run before
        /// LoadComBaseConfig: it resets LogMessageSaveOn to false and would undo a value already
        /// loaded from the file. It must also run before the panel methods that read
        /// DigitalCtrlBackColor.
        /// </summary>
        public static void InitialComBaseConfig()
        {
            // Model001 and Model007 have their own cases. Model002, Model004, Model005, Model006,
            // Model003 and any unlisted value share the default group. Model007's values are the
            // same as the default group's.
            switch (ModelNumber)
            {
                //////////////////////////////////////////////////////////
                /////Model001
                case (int)LabdaqEnv.Departmental.Model001:
                    // The only branch with different values: a CornflowerBlue tab background and a
                    // DarkCyan digital-panel background. The four flag values match the other
                    // branches.
                    ComBaseConfig.TitleHeaderOn = false;
                    ComBaseConfig.LogMessageBoxOn = true;
                    ComBaseConfig.LogMessageSaveOn = false;
                    ComBaseConfig.LogMessageLinenum = 3;
                    ComBaseConfig.MainTabBackColor = Color.CornflowerBlue;
                    ComBaseConfig.DigitalCtrlBackColor = Color.DarkCyan;
                    break;
                //////////////////////////////////////////////////////////

                /////Model002
                case (int)LabdaqEnv.Departmental.Model002:
                case (int)LabdaqEnv.Departmental.Model004:
                case (int)LabdaqEnv.Departmental.Model005:
                case (int)LabdaqEnv.Departmental.Model006:
                // The default label sits among the case labels. C# uses default only when no case
                // matches, wherever it is written, so Model007 still reaches its own case below.
                default:
                    ComBaseConfig.TitleHeaderOn = false;
                    ComBaseConfig.LogMessageBoxOn = true;
                    ComBaseConfig.LogMessageSaveOn = false;
                    ComBaseConfig.LogMessageLinenum = 3;
                    ComBaseConfig.MainTabBackColor = Color.SlateBlue;
                    ComBaseConfig.DigitalCtrlBackColor = Color.DodgerBlue;
                    break;
                //////////////////////////////////////////////////////////

                /////Model007
                case (int)LabdaqEnv.Departmental.Model007:
                    // Same flags and colors as the default group. Because it is a separate case,
                    // editing it changes Model007 alone.
                    ComBaseConfig.TitleHeaderOn = false;
                    ComBaseConfig.LogMessageBoxOn = true;
                    ComBaseConfig.LogMessageSaveOn = false;
                    ComBaseConfig.LogMessageLinenum = 3;
                    ComBaseConfig.MainTabBackColor = Color.SlateBlue;
                    ComBaseConfig.DigitalCtrlBackColor = Color.DodgerBlue;
                    break;
                //////////////////////////////////////////////////////////
            }


        }
        /// <summary>
        /// Creates MyDocuments\APP_NAME and its Data, Log and System subfolders, storing each path
        /// in its field. It then records the executable folder and, for Model007 only, seeds the
        /// Data folder with two sample files. There is no try block, so an I/O exception reaches
        /// the caller. Fields assigned before the failing step keep their new values.
        /// </summary>
        public static void SetupAllFolder()
        {
            string folderName;

            //ユーザーのホームフォルダ＋アプリケーションフォル
            folderName = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            // Paths are joined with a literal backslash rather than Path.Combine, so the strings
            // use Windows path syntax throughout.
            folderName += "\\" + APP_NAME;
            // Directory.CreateDirectory does nothing for a folder that already exists, so this
            // test only skips a call. Running the method on every start leaves existing folders
            // and their contents alone.
            if (!Directory.Exists(folderName))
            {
                Directory.CreateDirectory(folderName);
            }
            // Recorded whether the folder was just created or was already there.
            AppFolder = folderName;

            //ユーザーのホームフォルダ＋Data
            folderName = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            // The subfolder path is rebuilt from GetFolderPath rather than from AppFolder. Both
            // produce the same string.
            folderName += "\\" + APP_NAME + "\\Data";
            if (!Directory.Exists(folderName))
            {
                // The parent was created in the step above, so only the last level is new here.
                // CreateDirectory would also create a missing parent.
                Directory.CreateDirectory(folderName);
            }
            DataSaveFolder = folderName;

            //ユーザーのホームフォルダ＋Log
            folderName = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            // This is only the default log location. LoadComBaseConfig may replace LogFolder
            // afterwards with a path from the system file.
            folderName += "\\" + APP_NAME + "\\Log";
            if (!Directory.Exists(folderName))
            {
                Directory.CreateDirectory(folderName);
            }
            LogFolder = folderName;

            //ユーザーのホームフォルダ＋System
            folderName = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            // SystemFolder must exist before SaveComBaseConfig and SaveDebugFile open files in it,
            // because StreamWriter throws DirectoryNotFoundException for a missing directory.
            folderName += "\\" + APP_NAME + "\\System";
            if (!Directory.Exists(folderName))
            {
                Directory.CreateDirectory(folderName);
            }
            SystemFolder = folderName;

            //アプリケーション実行パス
            ApplicationExeFolder = Application.StartupPath;



            // Only Model007 has extra work here. Model001 through Model006 break at once. With no
            // default label, a ModelNumber outside these cases also skips the copies.
            switch (ModelNumber)
            {
                case (int)LabdaqEnv.Departmental.Model001:
                case (int)LabdaqEnv.Departmental.Model002:
                case (int)LabdaqEnv.Departmental.Model003:
                case (int)LabdaqEnv.Departmental.Model004:
                case (int)LabdaqEnv.Departmental.Model005:
                case (int)LabdaqEnv.Departmental.Model006:
                    break;
                //////////////////////////////////////////////////////////
                /////Model007
                case (int)LabdaqEnv.Departmental.Model007:
                    string fname;

                    // ルックアップデータファイルをDataフォルダにコピーする----
                    fname = DataSaveFolder + "\\" + LabdaqDatSampleFilename;
                    // The source is the sample beside the executable; the target built just above
                    // uses the same file name under DataSaveFolder.
                    string srcPath = ApplicationExeFolder + "\\" + LabdaqDatSampleFilename;
                    // Copies only when the target is absent, so a sample the user has edited or
                    // replaced in the Data folder survives later starts. File.Copy without the
                    // overwrite flag throws on an existing target, and this test also prevents
                    // that.
                    if (!File.Exists(fname))
                    {
                        // File.Copy throws if the source is missing beside the executable. The
                        // exception leaves the method, so the CSV sample below is not copied in
                        // that run.
                        File.Copy(srcPath, fname);
                    }

                    // ルックアップデータファイルをDataフォルダにコピーする----
                    fname = DataSaveFolder + "\\" + LabdaqTxtSampleFilename;
                    // Same pattern for the CSV sample. fname and srcPath are reused for the second
                    // file, so only the second pair is left in them afterwards.
                    srcPath = ApplicationExeFolder + "\\" + LabdaqTxtSampleFilename;
                    if (!File.Exists(fname))
                    {
                        File.Copy(srcPath, fname);
                    }
                    //////////////////////////////////////////////////////////
                    break;
            }
        }
        /// <summary>
        /// Reads SystemFolder\LabdaqSystem.txt by line position: line one supplies LogFolder, line
        /// two LogMessageSaveOn, and later lines are read but not used. Returns true when the file
        /// is absent (defaults stay) or after a full read, and false when anything inside the try
        /// throws. SaveComBaseConfig writes lines of label, colon, value; for example
        /// "LogSaveOn:True" goes through MyCsBase.GetColonField and then MyCsBase.StrToBool.
        /// </summary>
        public static bool LoadComBaseConfig()
        {
            string fname;
            fname = SystemFolder + "\\" + SYSTEM_CONF_FNAME;
            // On a first run the file does not exist yet. Returning true lets startup continue
            // with the values from InitialComBaseConfig and SetupAllFolder.
            if (!File.Exists(fname))
            {
                return (true);
            }


            // Covers encoding lookup, opening, reading and both helper calls. Any failure is
            // reported only through the false return.
            try
            {
                string text;
                string field;
                int index;
                // Same code page as SaveComBaseConfig, so a folder path with Japanese characters
                // reads back exactly as it was written.
                Encoding enc = Encoding.GetEncoding("Shift_JIS");
                using (StreamReader sr = new StreamReader(fname, enc))
                {
                    // Line counter. Only positions 0 and 1 are acted on, and this method never
                    // compares the label text before the colon.
                    index = 0;
                    // ReadLine returns null at end of file. An empty file ends the loop at once
                    // and returns true with both settings unchanged. A one-line file updates
                    // LogFolder only.
                    while ((text = sr.ReadLine()) != null)
                    {
                        // ':'以降のフィールドを取り出す
                        if (index == 0)
                        {
                            field = MyCsBase.GetColonField(text);
                            // LogFolder is replaced before the rest of the file is read. If a
                            // later line throws, this new value stays in place even though the
                            // method returns false.
                            LogFolder = field;
                        }
                        else if (index == 1)
                        {
                            field = MyCsBase.GetColonField(text);
                            // The helper's result is stored directly. What it yields for text
                            // other than the saved form is decided in MyCsBase, not here.
                            ComBaseConfig.LogMessageSaveOn = MyCsBase.StrToBool(field);
                        }
                        // Counts every line, blank ones included, so meaning comes from position
                        // alone. An extra line at the top would hand the LogFolder line to the
                        // bool parser and the top line to LogFolder.
                        index++;
                    }

                }
            }
            catch (Exception)
            {
                // Returns false. Values assigned before the failure are not rolled back.
                return (false);

            }
            // Reached after the whole file has been read and the reader disposed by the using
            // block.
            return (true);
        }
        /// <summary>
        /// Writes LogFolder and LogMessageSaveOn to SystemFolder\LabdaqSystem.txt in the two-line
        /// order LoadComBaseConfig reads. For example, "LogFolder:" plus the folder path, then
        /// "LogSaveOn:False". Without a try block an I/O error propagates as an exception instead
        /// of a false return; a normal return gives true.
        /// </summary>
        public static bool SaveComBaseConfig()
        {
            string fname;
            string text;
            // Same file LoadComBaseConfig reads, so SetupAllFolder must have set SystemFolder
            // first.
            fname = SystemFolder + "\\" + SYSTEM_CONF_FNAME;

            // Same code page as LoadComBaseConfig, so non-ASCII characters in the folder path
            // survive the round trip.
            Encoding enc = Encoding.GetEncoding("Shift_JIS");

            // The false argument truncates any existing file, so after a successful call it holds
            // exactly these two lines and nothing left over from a longer earlier version.
            using (StreamWriter sw = new StreamWriter(fname, false, enc))
            {
                // 出力するフィールド
                text = "LogFolder:";
                // The folder path is written verbatim after the label, and the loader takes it
                // back from the first line by position.
                text += LogFolder;
                sw.WriteLine(text);
                text = "LogSaveOn:";
                // bool.ToString produces "True" or "False", which is the text StrToBool receives
                // on the next load.
                text += ComBaseConfig.LogMessageSaveOn.ToString();
                // Order matters: the loader maps line one to LogFolder and line two to
                // LogMessageSaveOn, so swapping these two writes would swap the meanings on the
                // next start.
                sw.WriteLine(text);
            }
            // Returns true whenever the method completes; failures surface only as exceptions.
            return (true);
        }
        /// <summary>
        /// Appends one timestamped line to SystemFolder\LaBDAQDebug.txt, creating the file on first
        /// use. The file is opened, written and closed on every call, so each message is in the
        /// file once the method returns, at the cost of one open per message. Errors such as a
        /// missing System folder propagate to the caller.
        /// </summary>
        public static void SaveDebugFile(string message)
        {
            string text;
            string fname;

            // The name is fixed and the file lives in SystemFolder, not LogFolder, so a log path
            // loaded from the system file does not move this debug log.
            fname = SystemFolder + "\\" + "LaBDAQDebug.txt";
            Encoding enc = Encoding.GetEncoding("Shift_JIS");
            // Append mode (true) keeps earlier lines, and StreamWriter creates the file when it
            // does not exist yet.
            using (StreamWriter sw = new StreamWriter(fname, true, enc))
            {
                string date;

                // Local time to the millisecond. In a .NET custom format string, '/' and ':' are
                // replaced by the current culture's date and time separators, so the exact text
                // can vary by machine settings.
                date = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff");
                // Each entry is the timestamp, one space, then the message. A message containing
                // line breaks spans several lines, and only the first carries a timestamp.
                text = date + " " + message;
                sw.WriteLine(text);

            }
        }

        /// <summary>
        /// Runs InitialComBaseConfig and nothing else, so the same ordering rule applies: call it
        /// before LoadComBaseConfig or the loaded LogMessageSaveOn is reset.
        /// </summary>
        public static void Initial()
        {
            InitialComBaseConfig();
        }


        /// 識別番号毎の初期化
        public static void SetupdaqControlCustom()
        {
            // Applies per-model acquisition settings in other classes by calling the matching
            // SetupdaqControlCustomModelNN method. Model001 and unlisted values use the Model01
            // variant. The Model02, Model03, Model04 and Model05 variants have empty bodies, so
            // for those models this call changes nothing.
            switch (ModelNumber)
            {
                //////////////////////////////////////////////////////////
                /////Model001
                case (int)LabdaqEnv.Departmental.Model001:
                // default is stacked with Model001, so any ModelNumber without its own case turns
                // on both save flags set by the Model01 variant.
                default:
                    SetupdaqControlCustomModel01();
                    break;
                //////////////////////////////////////////////////////////

                /////Model002
                case (int)LabdaqEnv.Departmental.Model002:
                    SetupdaqControlCustomModel02();
                    break;
                //////////////////////////////////////////////////////////

                /////Model003
                case (int)LabdaqEnv.Departmental.Model003:
                    SetupdaqControlCustomModel03();
                    break;
                //////////////////////////////////////////////////////////

                /////Model004
                case (int)LabdaqEnv.Departmental.Model004:
                    SetupdaqControlCustomModel04();
                    break;
                //////////////////////////////////////////////////////////

                /////Model005
                case (int)LabdaqEnv.Departmental.Model005:
                    SetupdaqControlCustomModel05();
                    break;
                //////////////////////////////////////////////////////////

                /////Model006
                case (int)LabdaqEnv.Departmental.Model006:
                    SetupdaqControlCustomModel06();
                    break;
                //////////////////////////////////////////////////////////

                /////Model007
                case (int)LabdaqEnv.Departmental.Model007:
                    SetupdaqControlCustomModel07();
                    break;
                //////////////////////////////////////////////////////////
            }
        }
        /// <summary>
        /// Turns on automatic saving and X-data output for text saves. Both flags belong to other
        /// classes; this method only sets them to true and never clears them.
        /// </summary>
        public static void SetupdaqControlCustomModel01()
        {
            clsSaveDataFile.AutoSaveConfig.SaveOn = true;
            MsrFile.SaveTextConfig.XDataSaveOn = true;
        }

        public static void SetupdaqControlCustomModel02()
        {

        }
        public static void SetupdaqControlCustomModel04()
        {

        }
        /// <summary>
        /// Enables X-data text output only. AutoSaveConfig.SaveOn is left as it was, unlike in the
        /// Model01 and Model07 variants.
        /// </summary>
        public static void SetupdaqControlCustomModel06()
        {
            MsrFile.SaveTextConfig.XDataSaveOn = true;
        }
        public static void SetupdaqControlCustomModel03()
        {

        }

        public static void SetupdaqControlCustomModel05()
        {

        }

        /// <summary>
        /// Sizes a fixed-length Omuron measurement at one sample per second according to
        /// EvaluationMode, sets its start counter, and enables both save flags as Model01 does. The
        /// values go into LabdaqEnv.OmuronEnv.MsrConfig, which is shared with code outside this
        /// class.
        /// </summary>
        public static void SetupdaqControlCustomModel07()
        {

            // Day mode: 1 s interval × 86400 samples covers 24 hours.
            if (EvaluationMode == (int)LabdaqEnv.EvaluationModeNumber.Day)
            {
                // 1日　サンプリング
                LabdaqEnv.OmuronEnv.MsrConfig.IntervalSec = 1;
                // 3600 seconds per hour × 24 hours = 86400 samples.
                LabdaqEnv.OmuronEnv.MsrConfig.SamplingNumber = 3600 * 24;
            }
            else
            {
                // 1時間サンプリング
                LabdaqEnv.OmuronEnv.MsrConfig.IntervalSec = 1;
                // Every mode other than Day: 3600 samples at 1 s each covers one hour.
                LabdaqEnv.OmuronEnv.MsrConfig.SamplingNumber = 3600;
                // Computed from the two fields just written, so it equals 3600. Only this branch
                // stores the maximum, so in Day mode EvaluationModeSampleMaxSec keeps whatever it
                // held before.
                EvaluationModeSampleMaxSec = LabdaqEnv.OmuronEnv.MsrConfig.IntervalSec * LabdaqEnv.OmuronEnv.MsrConfig.SamplingNumber;
            }
            // Set to 1 in both modes, after the mode-dependent values.
            LabdaqEnv.OmuronEnv.MsrConfig.StartTimeCounter = 1;

            // The same two save flags the Model01 variant sets.
            clsSaveDataFile.AutoSaveConfig.SaveOn = true;
            MsrFile.SaveTextConfig.XDataSaveOn = true;
        }


        /// モデル毎のデバイスドライバー初期化
        public static void SetTlDeviceCustom()
        {
            // Per-model device setup dispatch. Model003, Model005 and Model007 break without a
            // call. Model001 and unlisted values go to the Model01 variant. Every variant method
            // below has an empty body, so the call changes no state.
            switch (ModelNumber)
            {
                //////////////////////////////////////////////////////////
                /////Model001
                case (int)LabdaqEnv.Departmental.Model001:
                default:
                    SetTlDeviceCustomModel01();
                    break;
                //////////////////////////////////////////////////////////

                /////Model002
                case (int)LabdaqEnv.Departmental.Model002:
                    SetTlDeviceCustomModel02();
                    break;
                //////////////////////////////////////////////////////////

                /////Model003
                case (int)LabdaqEnv.Departmental.Model003:
                    break;
                //////////////////////////////////////////////////////////

                /////Model004
                case (int)LabdaqEnv.Departmental.Model004:
                    SetTlDeviceCustomModel04();
                    break;
                //////////////////////////////////////////////////////////

                /////Model005
                case (int)LabdaqEnv.Departmental.Model005:
                    break;
                //////////////////////////////////////////////////////////

                /////Model006
                case (int)LabdaqEnv.Departmental.Model006:
                    SetTlDeviceCustomModel06();
                    break;
                //////////////////////////////////////////////////////////

                /////Model007
                case (int)LabdaqEnv.Departmental.Model007:
                    break;
                //////////////////////////////////////////////////////////
            }
        }
        public static void SetTlDeviceCustomModel01()
        {
        }

        public static void SetTlDeviceCustomModel02()
        {

        }
        public static void SetTlDeviceCustomModel04()
        {

        }
        public static void SetTlDeviceCustomModel06()
        {

        }



        /// モデル毎のデータセット初期化
        public static void ChangeDatasetMainWindowView(int dsHandle)
        {
            // Switches the ChannelGroup dataset to a fixed per-model tiling after saving its
            // current tiling into the Buff fields. BackupDatasetMainWindowView is the matching
            // restore. Model001 and unlisted values use the Model01 tiling. All variants ignore
            // other dataset handles.
            switch (ModelNumber)
            {
                //////////////////////////////////////////////////////////
                /////Model001
                case (int)LabdaqEnv.Departmental.Model001:
                default:
                    ChangeDatasetMainWindowViewModel01(dsHandle);
                    break;
                //////////////////////////////////////////////////////////

                /////Model002
                case (int)LabdaqEnv.Departmental.Model002:
                    ChangeDatasetMainWindowViewModel02(dsHandle);
                    break;
                //////////////////////////////////////////////////////////

                /////Model003
                case (int)LabdaqEnv.Departmental.Model003:
                    ChangeDatasetMainWindowViewModel03(dsHandle);
                    break;
                //////////////////////////////////////////////////////////

                /////Model004
                case (int)LabdaqEnv.Departmental.Model004:
                    ChangeDatasetMainWindowViewModel04(dsHandle);
                    break;
                //////////////////////////////////////////////////////////

                /////Model005
                case (int)LabdaqEnv.Departmental.Model005:
                    ChangeDatasetMainWindowViewModel05(dsHandle);
                    break;
                //////////////////////////////////////////////////////////

                /////Model006
                case (int)LabdaqEnv.Departmental.Model006:
                    ChangeDatasetMainWindowViewModel06(dsHandle);
                    break;
                //////////////////////////////////////////////////////////

                /////Model007
                case (int)LabdaqEnv.Departmental.Model007:
                    ChangeDatasetMainWindowViewModel07(dsHandle);
                    break;
                //////////////////////////////////////////////////////////
            }
        }
        /// <summary>
        /// Saves the current tiling, then sets two half-width tiles side by side and an empty
        /// second panel set. Calling this twice without a restore in between copies the
        /// already-changed tiling into the Buff fields, and the original tiling can no longer be
        /// restored.
        /// </summary>
        public static void ChangeDatasetMainWindowViewModel01(int dsHandle)
        {
            int i;
            // Any other dataset handle is left untouched. The restore method checks the same
            // handle, so the pair only ever affects the ChannelGroup dataset.
            if (dsHandle == (int)clsDataset.HandleNumber.ChannelGroup)
            {
                // The counts are saved first because the copy loops below use the saved counts as
                // their bounds.
                clsDataset.Datasets[dsHandle].BuffGPanelNum
                    = clsDataset.Datasets[dsHandle].GPanelNum;

                clsDataset.Datasets[dsHandle].BuffGPanelNum2
                    = clsDataset.Datasets[dsHandle].GPanelNum2;

                // Copies only the first GPanelNum entries. Buff slots beyond that keep older
                // values, which the restore never reads because it bounds its loop by the same
                // saved count.
                for (i = 0; i < clsDataset.Datasets[dsHandle].BuffGPanelNum; i++)
                {
                    clsDataset.Datasets[dsHandle].BuffGPanelTop[i] = clsDataset.Datasets[dsHandle].GPanelTop[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelLeft[i] = clsDataset.Datasets[dsHandle].GPanelLeft[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelWidth[i] = clsDataset.Datasets[dsHandle].GPanelWidth[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelHeight[i] = clsDataset.Datasets[dsHandle].GPanelHeight[i];
                }
                // Same copy for the second panel set, bounded by its own count. A count of 0
                // copies nothing.
                for (i = 0; i < clsDataset.Datasets[dsHandle].BuffGPanelNum2; i++)
                {
                    clsDataset.Datasets[dsHandle].BuffGPanelTop2[i] = clsDataset.Datasets[dsHandle].GPanelTop2[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelLeft2[i] = clsDataset.Datasets[dsHandle].GPanelLeft2[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelWidth2[i] = clsDataset.Datasets[dsHandle].GPanelWidth2[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelHeight2[i] = clsDataset.Datasets[dsHandle].GPanelHeight2[i];
                }


                // 表示タイル数変更
                clsDataset.Datasets[dsHandle].GPanelNum = 2;
                // A count of 0 for the second set, so none of the GPanel*2 entries are in use
                // after the switch.
                clsDataset.Datasets[dsHandle].GPanelNum2 = 0;

                // Tile 0: top 0, left 0, width 50, height 100, the left half of a 100-wide area.
                clsDataset.Datasets[dsHandle].GPanelTop[0] = 0;
                clsDataset.Datasets[dsHandle].GPanelLeft[0] = 0;
                clsDataset.Datasets[dsHandle].GPanelWidth[0] = 50;
                clsDataset.Datasets[dsHandle].GPanelHeight[0] = 100;

                // Tile 1 starts where tile 0 ends (left 50) with the same width and height. 0 + 50
                // and 50 + 50 together span the full width of 100.
                clsDataset.Datasets[dsHandle].GPanelTop[1] = 0;
                clsDataset.Datasets[dsHandle].GPanelLeft[1] = 50;
                clsDataset.Datasets[dsHandle].GPanelWidth[1] = 50;
                clsDataset.Datasets[dsHandle].GPanelHeight[1] = 100;


                // Entry 0 of the second set is cleared even though its count is now 0, so no stale
                // rectangle stays there.
                clsDataset.Datasets[dsHandle].GPanelTop2[0] = 0;
                clsDataset.Datasets[dsHandle].GPanelLeft2[0] = 0;
                clsDataset.Datasets[dsHandle].GPanelWidth2[0] = 0;
                clsDataset.Datasets[dsHandle].GPanelHeight2[0] = 0;
            }
        }

        /// <summary>
        /// Same save step as the Model01 variant, then one tile covering the whole area and an
        /// empty second set.
        /// </summary>
        public static void ChangeDatasetMainWindowViewModel02(int dsHandle)
        {
            int i;
            if (dsHandle == (int)clsDataset.HandleNumber.ChannelGroup)
            {
                clsDataset.Datasets[dsHandle].BuffGPanelNum
                    = clsDataset.Datasets[dsHandle].GPanelNum;

                clsDataset.Datasets[dsHandle].BuffGPanelNum2
                    = clsDataset.Datasets[dsHandle].GPanelNum2;

                for (i = 0; i < clsDataset.Datasets[dsHandle].BuffGPanelNum; i++)
                {
                    clsDataset.Datasets[dsHandle].BuffGPanelTop[i] = clsDataset.Datasets[dsHandle].GPanelTop[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelLeft[i] = clsDataset.Datasets[dsHandle].GPanelLeft[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelWidth[i] = clsDataset.Datasets[dsHandle].GPanelWidth[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelHeight[i] = clsDataset.Datasets[dsHandle].GPanelHeight[i];
                }
                for (i = 0; i < clsDataset.Datasets[dsHandle].BuffGPanelNum2; i++)
                {
                    clsDataset.Datasets[dsHandle].BuffGPanelTop2[i] = clsDataset.Datasets[dsHandle].GPanelTop2[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelLeft2[i] = clsDataset.Datasets[dsHandle].GPanelLeft2[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelWidth2[i] = clsDataset.Datasets[dsHandle].GPanelWidth2[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelHeight2[i] = clsDataset.Datasets[dsHandle].GPanelHeight2[i];
                }


                // 表示タイル数変更
                clsDataset.Datasets[dsHandle].GPanelNum = 1;
                clsDataset.Datasets[dsHandle].GPanelNum2 = 0;

                // One tile at 0,0 with width and height 100, the full extent that Model01's two
                // half-width tiles share.
                clsDataset.Datasets[dsHandle].GPanelTop[0] = 0;
                clsDataset.Datasets[dsHandle].GPanelLeft[0] = 0;
                clsDataset.Datasets[dsHandle].GPanelWidth[0] = 100;
                clsDataset.Datasets[dsHandle].GPanelHeight[0] = 100;



                // Entry 0 of the second set is cleared, as in the Model01 variant.
                clsDataset.Datasets[dsHandle].GPanelTop2[0] = 0;
                clsDataset.Datasets[dsHandle].GPanelLeft2[0] = 0;
                clsDataset.Datasets[dsHandle].GPanelWidth2[0] = 0;
                clsDataset.Datasets[dsHandle].GPanelHeight2[0] = 0;
            }
        }

        /// <summary>
        /// Same effect as the Model02 variant: save the tiling, then show one full-size tile with
        /// no second set.
        /// </summary>
        public static void ChangeDatasetMainWindowViewModel04(int dsHandle)
        {
            int i;
            if (dsHandle == (int)clsDataset.HandleNumber.ChannelGroup)
            {

                // Saved count first, so the loops below copy exactly the entries in use.
                clsDataset.Datasets[dsHandle].BuffGPanelNum
                    = clsDataset.Datasets[dsHandle].GPanelNum;

                clsDataset.Datasets[dsHandle].BuffGPanelNum2
                    = clsDataset.Datasets[dsHandle].GPanelNum2;

                for (i = 0; i < clsDataset.Datasets[dsHandle].BuffGPanelNum; i++)
                {
                    clsDataset.Datasets[dsHandle].BuffGPanelTop[i] = clsDataset.Datasets[dsHandle].GPanelTop[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelLeft[i] = clsDataset.Datasets[dsHandle].GPanelLeft[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelWidth[i] = clsDataset.Datasets[dsHandle].GPanelWidth[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelHeight[i] = clsDataset.Datasets[dsHandle].GPanelHeight[i];
                }
                for (i = 0; i < clsDataset.Datasets[dsHandle].BuffGPanelNum2; i++)
                {
                    clsDataset.Datasets[dsHandle].BuffGPanelTop2[i] = clsDataset.Datasets[dsHandle].GPanelTop2[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelLeft2[i] = clsDataset.Datasets[dsHandle].GPanelLeft2[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelWidth2[i] = clsDataset.Datasets[dsHandle].GPanelWidth2[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelHeight2[i] = clsDataset.Datasets[dsHandle].GPanelHeight2[i];
                }


                // 表示タイル数変更
                clsDataset.Datasets[dsHandle].GPanelNum = 1;
                clsDataset.Datasets[dsHandle].GPanelNum2 = 0;

                clsDataset.Datasets[dsHandle].GPanelTop[0] = 0;
                clsDataset.Datasets[dsHandle].GPanelLeft[0] = 0;
                clsDataset.Datasets[dsHandle].GPanelWidth[0] = 100;
                clsDataset.Datasets[dsHandle].GPanelHeight[0] = 100;



                clsDataset.Datasets[dsHandle].GPanelTop2[0] = 0;
                clsDataset.Datasets[dsHandle].GPanelLeft2[0] = 0;
                clsDataset.Datasets[dsHandle].GPanelWidth2[0] = 0;
                clsDataset.Datasets[dsHandle].GPanelHeight2[0] = 0;
            }

        }

        /// <summary>
        /// Same effect as the Model02 variant: save the tiling, then one full-size tile and an
        /// empty second set.
        /// </summary>
        public static void ChangeDatasetMainWindowViewModel06(int dsHandle)
        {
            int i;
            if (dsHandle == (int)clsDataset.HandleNumber.ChannelGroup)
            {

                // Saved counts bound the copy loops that follow.
                clsDataset.Datasets[dsHandle].BuffGPanelNum
                    = clsDataset.Datasets[dsHandle].GPanelNum;

                clsDataset.Datasets[dsHandle].BuffGPanelNum2
                    = clsDataset.Datasets[dsHandle].GPanelNum2;

                for (i = 0; i < clsDataset.Datasets[dsHandle].BuffGPanelNum; i++)
                {
                    clsDataset.Datasets[dsHandle].BuffGPanelTop[i] = clsDataset.Datasets[dsHandle].GPanelTop[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelLeft[i] = clsDataset.Datasets[dsHandle].GPanelLeft[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelWidth[i] = clsDataset.Datasets[dsHandle].GPanelWidth[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelHeight[i] = clsDataset.Datasets[dsHandle].GPanelHeight[i];
                }
                for (i = 0; i < clsDataset.Datasets[dsHandle].BuffGPanelNum2; i++)
                {
                    clsDataset.Datasets[dsHandle].BuffGPanelTop2[i] = clsDataset.Datasets[dsHandle].GPanelTop2[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelLeft2[i] = clsDataset.Datasets[dsHandle].GPanelLeft2[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelWidth2[i] = clsDataset.Datasets[dsHandle].GPanelWidth2[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelHeight2[i] = clsDataset.Datasets[dsHandle].GPanelHeight2[i];
                }


                // 表示タイル数変更
                clsDataset.Datasets[dsHandle].GPanelNum = 1;
                clsDataset.Datasets[dsHandle].GPanelNum2 = 0;

                // Full-size single tile, as in the Model02 and Model04 variants.
                clsDataset.Datasets[dsHandle].GPanelTop[0] = 0;
                clsDataset.Datasets[dsHandle].GPanelLeft[0] = 0;
                clsDataset.Datasets[dsHandle].GPanelWidth[0] = 100;
                clsDataset.Datasets[dsHandle].GPanelHeight[0] = 100;



                clsDataset.Datasets[dsHandle].GPanelTop2[0] = 0;
                clsDataset.Datasets[dsHandle].GPanelLeft2[0] = 0;
                clsDataset.Datasets[dsHandle].GPanelWidth2[0] = 0;
                clsDataset.Datasets[dsHandle].GPanelHeight2[0] = 0;
            }

        }

        /// <summary>
        /// Saves the tiling like the other variants, then picks the new one from ModelNumberSub. 0
        /// gives two half-width tiles, and 1 gives one full tile. Any other value keeps the current
        /// tiling, although the Buff fields have already been overwritten with it.
        /// </summary>
        public static void ChangeDatasetMainWindowViewModel03(int dsHandle)
        {
            int i;
            if (dsHandle == (int)clsDataset.HandleNumber.ChannelGroup)
            {
                // The save happens before the ModelNumberSub test, so it runs for every sub value.
                clsDataset.Datasets[dsHandle].BuffGPanelNum
                    = clsDataset.Datasets[dsHandle].GPanelNum;

                clsDataset.Datasets[dsHandle].BuffGPanelNum2
                    = clsDataset.Datasets[dsHandle].GPanelNum2;

                for (i = 0; i < clsDataset.Datasets[dsHandle].BuffGPanelNum; i++)
                {
                    clsDataset.Datasets[dsHandle].BuffGPanelTop[i] = clsDataset.Datasets[dsHandle].GPanelTop[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelLeft[i] = clsDataset.Datasets[dsHandle].GPanelLeft[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelWidth[i] = clsDataset.Datasets[dsHandle].GPanelWidth[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelHeight[i] = clsDataset.Datasets[dsHandle].GPanelHeight[i];
                }
                for (i = 0; i < clsDataset.Datasets[dsHandle].BuffGPanelNum2; i++)
                {
                    clsDataset.Datasets[dsHandle].BuffGPanelTop2[i] = clsDataset.Datasets[dsHandle].GPanelTop2[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelLeft2[i] = clsDataset.Datasets[dsHandle].GPanelLeft2[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelWidth2[i] = clsDataset.Datasets[dsHandle].GPanelWidth2[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelHeight2[i] = clsDataset.Datasets[dsHandle].GPanelHeight2[i];
                }


                // 表示タイル数変更
                if (ModelNumberSub == 0)
                {
                    // ModelNumberSub 0: the same two-tile layout as the Model01 variant, including
                    // clearing entry 0 of the second set.
                    clsDataset.Datasets[dsHandle].GPanelNum = 2;
                    clsDataset.Datasets[dsHandle].GPanelNum2 = 0;

                    clsDataset.Datasets[dsHandle].GPanelTop[0] = 0;
                    clsDataset.Datasets[dsHandle].GPanelLeft[0] = 0;
                    clsDataset.Datasets[dsHandle].GPanelWidth[0] = 50;
                    clsDataset.Datasets[dsHandle].GPanelHeight[0] = 100;

                    clsDataset.Datasets[dsHandle].GPanelTop[1] = 0;
                    clsDataset.Datasets[dsHandle].GPanelLeft[1] = 50;
                    clsDataset.Datasets[dsHandle].GPanelWidth[1] = 50;
                    clsDataset.Datasets[dsHandle].GPanelHeight[1] = 100;


                    clsDataset.Datasets[dsHandle].GPanelTop2[0] = 0;
                    clsDataset.Datasets[dsHandle].GPanelLeft2[0] = 0;
                    clsDataset.Datasets[dsHandle].GPanelWidth2[0] = 0;
                    clsDataset.Datasets[dsHandle].GPanelHeight2[0] = 0;
                }
                else if (ModelNumberSub == 1)
                {
                    // ModelNumberSub 1: one full tile. Unlike the other branches, entry 0 of the
                    // second set is not cleared here; only its count is set to 0.
                    clsDataset.Datasets[dsHandle].GPanelNum = 1;
                    clsDataset.Datasets[dsHandle].GPanelNum2 = 0;

                    clsDataset.Datasets[dsHandle].GPanelTop[0] = 0;
                    clsDataset.Datasets[dsHandle].GPanelLeft[0] = 0;
                    clsDataset.Datasets[dsHandle].GPanelWidth[0] = 100;
                    clsDataset.Datasets[dsHandle].GPanelHeight[0] = 100;
                }

            }
        }

        /// <summary>
        /// Same effect as the Model02 variant: save, then one full-size tile and an empty second
        /// set.
        /// </summary>
        public static void ChangeDatasetMainWindowViewModel05(int dsHandle)
        {
            int i;
            if (dsHandle == (int)clsDataset.HandleNumber.ChannelGroup)
            {
                // Counts are saved before the rectangle copies that depend on them.
                clsDataset.Datasets[dsHandle].BuffGPanelNum
                    = clsDataset.Datasets[dsHandle].GPanelNum;

                clsDataset.Datasets[dsHandle].BuffGPanelNum2
                    = clsDataset.Datasets[dsHandle].GPanelNum2;

                for (i = 0; i < clsDataset.Datasets[dsHandle].BuffGPanelNum; i++)
                {
                    clsDataset.Datasets[dsHandle].BuffGPanelTop[i] = clsDataset.Datasets[dsHandle].GPanelTop[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelLeft[i] = clsDataset.Datasets[dsHandle].GPanelLeft[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelWidth[i] = clsDataset.Datasets[dsHandle].GPanelWidth[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelHeight[i] = clsDataset.Datasets[dsHandle].GPanelHeight[i];
                }
                for (i = 0; i < clsDataset.Datasets[dsHandle].BuffGPanelNum2; i++)
                {
                    clsDataset.Datasets[dsHandle].BuffGPanelTop2[i] = clsDataset.Datasets[dsHandle].GPanelTop2[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelLeft2[i] = clsDataset.Datasets[dsHandle].GPanelLeft2[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelWidth2[i] = clsDataset.Datasets[dsHandle].GPanelWidth2[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelHeight2[i] = clsDataset.Datasets[dsHandle].GPanelHeight2[i];
                }


                // 表示タイル数変更
                clsDataset.Datasets[dsHandle].GPanelNum = 1;
                clsDataset.Datasets[dsHandle].GPanelNum2 = 0;

                // Full-size single tile at 0,0.
                clsDataset.Datasets[dsHandle].GPanelTop[0] = 0;
                clsDataset.Datasets[dsHandle].GPanelLeft[0] = 0;
                clsDataset.Datasets[dsHandle].GPanelWidth[0] = 100;
                clsDataset.Datasets[dsHandle].GPanelHeight[0] = 100;



                clsDataset.Datasets[dsHandle].GPanelTop2[0] = 0;
                clsDataset.Datasets[dsHandle].GPanelLeft2[0] = 0;
                clsDataset.Datasets[dsHandle].GPanelWidth2[0] = 0;
                clsDataset.Datasets[dsHandle].GPanelHeight2[0] = 0;
            }

        }


        /// <summary>
        /// Same effect as the Model02 variant: save, then one full-size tile and an empty second
        /// set.
        /// </summary>
        public static void ChangeDatasetMainWindowViewModel07(int dsHandle)
        {
            int i;
            if (dsHandle == (int)clsDataset.HandleNumber.ChannelGroup)
            {
                // Counts are saved first, as in every variant.
                clsDataset.Datasets[dsHandle].BuffGPanelNum
                    = clsDataset.Datasets[dsHandle].GPanelNum;

                clsDataset.Datasets[dsHandle].BuffGPanelNum2
                    = clsDataset.Datasets[dsHandle].GPanelNum2;

                for (i = 0; i < clsDataset.Datasets[dsHandle].BuffGPanelNum; i++)
                {
                    clsDataset.Datasets[dsHandle].BuffGPanelTop[i] = clsDataset.Datasets[dsHandle].GPanelTop[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelLeft[i] = clsDataset.Datasets[dsHandle].GPanelLeft[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelWidth[i] = clsDataset.Datasets[dsHandle].GPanelWidth[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelHeight[i] = clsDataset.Datasets[dsHandle].GPanelHeight[i];
                }
                for (i = 0; i < clsDataset.Datasets[dsHandle].BuffGPanelNum2; i++)
                {
                    clsDataset.Datasets[dsHandle].BuffGPanelTop2[i] = clsDataset.Datasets[dsHandle].GPanelTop2[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelLeft2[i] = clsDataset.Datasets[dsHandle].GPanelLeft2[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelWidth2[i] = clsDataset.Datasets[dsHandle].GPanelWidth2[i];
                    clsDataset.Datasets[dsHandle].BuffGPanelHeight2[i] = clsDataset.Datasets[dsHandle].GPanelHeight2[i];
                }


                // 表示タイル数変更
                clsDataset.Datasets[dsHandle].GPanelNum = 1;
                clsDataset.Datasets[dsHandle].GPanelNum2 = 0;

                // Full-size single tile at 0,0.
                clsDataset.Datasets[dsHandle].GPanelTop[0] = 0;
                clsDataset.Datasets[dsHandle].GPanelLeft[0] = 0;
                clsDataset.Datasets[dsHandle].GPanelWidth[0] = 100;
                clsDataset.Datasets[dsHandle].GPanelHeight[0] = 100;



                clsDataset.Datasets[dsHandle].GPanelTop2[0] = 0;
                clsDataset.Datasets[dsHandle].GPanelLeft2[0] = 0;
                clsDataset.Datasets[dsHandle].GPanelWidth2[0] = 0;
                clsDataset.Datasets[dsHandle].GPanelHeight2[0] = 0;
            }

        }
        /// <summary>
        /// Undoes ChangeDatasetMainWindowView for the ChannelGroup dataset by copying the Buff
        /// counts and rectangles back into the live GPanel fields. It copies whatever the Buff
        /// fields hold, so it should follow a change call. Otherwise it installs their earlier
        /// contents.
        /// </summary>
        public static void BackupDatasetMainWindowView(int dsHandle)
        {
            // Every variant performs the same copy. Model001 and unlisted values use the Model01
            // variant.
            switch (ModelNumber)
            {
                //////////////////////////////////////////////////////////
                /////Model001
                case (int)LabdaqEnv.Departmental.Model001:
                default:
                    BackupDatasetMainWindowViewModel01(dsHandle);
                    break;
                //////////////////////////////////////////////////////////

                /////Model002
                case (int)LabdaqEnv.Departmental.Model002:
                    BackupDatasetMainWindowViewModel02(dsHandle);
                    break;
                //////////////////////////////////////////////////////////

                /////Model003
                case (int)LabdaqEnv.Departmental.Model003:
                    BackupDatasetMainWindowViewModel03(dsHandle);
                    break;
                //////////////////////////////////////////////////////////

                /////Model004
                case (int)LabdaqEnv.Departmental.Model004:
                    BackupDatasetMainWindowViewModel04(dsHandle);
                    break;
                //////////////////////////////////////////////////////////

                /////Model005
                case (int)LabdaqEnv.Departmental.Model005:
                    BackupDatasetMainWindowViewModel05(dsHandle);
                    break;
                //////////////////////////////////////////////////////////

                /////Model006
                case (int)LabdaqEnv.Departmental.Model006:
                    BackupDatasetMainWindowViewModel06(dsHandle);
                    break;
                //////////////////////////////////////////////////////////

                /////Model007
                case (int)LabdaqEnv.Departmental.Model007:
                    BackupDatasetMainWindowViewModel07(dsHandle);
                    break;
                //////////////////////////////////////////////////////////
            }
        }
        /// <summary>
        /// Restores counts first, then rectangles bounded by the restored counts. For example, if
        /// the saved GPanelNum was 3 and a one-tile change set it to 1, entries 0 to 2 are copied
        /// back. Entries 1 and 2 are included even though the change left them as they were.
        /// </summary>
        public static void BackupDatasetMainWindowViewModel01(int dsHandle)
        {
            int i;
            if (dsHandle == (int)clsDataset.HandleNumber.ChannelGroup)
            {
                //---------------------------------------------
                // 初期値を戻す
                
                clsDataset.Datasets[dsHandle].GPanelNum
                    = clsDataset.Datasets[dsHandle].BuffGPanelNum;

                clsDataset.Datasets[dsHandle].GPanelNum2
                    = clsDataset.Datasets[dsHandle].BuffGPanelNum2;


                // The bound is the count just restored, the same value that limited the save loop,
                // so only Buff slots written by the save are read.
                for (i = 0; i < clsDataset.Datasets[dsHandle].GPanelNum; i++)
                {
                    clsDataset.Datasets[dsHandle].GPanelTop[i] = clsDataset.Datasets[dsHandle].BuffGPanelTop[i];
                    clsDataset.Datasets[dsHandle].GPanelLeft[i] = clsDataset.Datasets[dsHandle].BuffGPanelLeft[i];
                    clsDataset.Datasets[dsHandle].GPanelWidth[i] = clsDataset.Datasets[dsHandle].BuffGPanelWidth[i];
                    clsDataset.Datasets[dsHandle].GPanelHeight[i] = clsDataset.Datasets[dsHandle].BuffGPanelHeight[i];
                }
                // Second set restored with its own saved count. The change cleared entry 0 of this
                // set, and that entry comes back here whenever the saved count was at least 1.
                for (i = 0; i < clsDataset.Datasets[dsHandle].GPanelNum2; i++)
                {
                    clsDataset.Datasets[dsHandle].GPanelTop2[i] = clsDataset.Datasets[dsHandle].BuffGPanelTop2[i];
                    clsDataset.Datasets[dsHandle].GPanelLeft2[i] = clsDataset.Datasets[dsHandle].BuffGPanelLeft2[i];
                    clsDataset.Datasets[dsHandle].GPanelWidth2[i] = clsDataset.Datasets[dsHandle].BuffGPanelWidth2[i];
                    clsDataset.Datasets[dsHandle].GPanelHeight2[i] = clsDataset.Datasets[dsHandle].BuffGPanelHeight2[i];
                }
            }
        }

        /// <summary>
        /// Same restore as the Model01 variant: counts, then rectangles bounded by those counts.
        /// </summary>
        public static void BackupDatasetMainWindowViewModel02(int dsHandle)
        {
            int i;
            if (dsHandle == (int)clsDataset.HandleNumber.ChannelGroup)
            {
                //---------------------------------------------
                // 初期値を戻す
                
                clsDataset.Datasets[dsHandle].GPanelNum
                    = clsDataset.Datasets[dsHandle].BuffGPanelNum;

                clsDataset.Datasets[dsHandle].GPanelNum2
                    = clsDataset.Datasets[dsHandle].BuffGPanelNum2;


                 for (i = 0; i < clsDataset.Datasets[dsHandle].GPanelNum; i++)
                {
                    clsDataset.Datasets[dsHandle].GPanelTop[i] = clsDataset.Datasets[dsHandle].BuffGPanelTop[i];
                     clsDataset.Datasets[dsHandle].GPanelLeft[i]
                          = clsDataset.Datasets[dsHandle].BuffGPanelLeft[i];
                     clsDataset.Datasets[dsHandle].GPanelWidth[i] 
                         = clsDataset.Datasets[dsHandle].BuffGPanelWidth[i];
                     clsDataset.Datasets[dsHandle].GPanelHeight[i] 
                         = clsDataset.Datasets[dsHandle].BuffGPanelHeight[i];
                }
                for (i = 0; i < clsDataset.Datasets[dsHandle].GPanelNum2; i++)
                {
                    clsDataset.Datasets[dsHandle].GPanelTop2[i] = clsDataset.Datasets[dsHandle].BuffGPanelTop2[i];
                    clsDataset.Datasets[dsHandle].GPanelLeft2[i] = clsDataset.Datasets[dsHandle].BuffGPanelLeft2[i];
                    clsDataset.Datasets[dsHandle].GPanelWidth2[i] = clsDataset.Datasets[dsHandle].BuffGPanelWidth2[i];
                    clsDataset.Datasets[dsHandle].GPanelHeight2[i] = clsDataset.Datasets[dsHandle].BuffGPanelHeight2[i];
                }
            }
        }

        /// <summary>
        /// Same restore as the Model01 variant.
        /// </summary>
        public static void BackupDatasetMainWindowViewModel04(int dsHandle)
        {
            int i;
            if (dsHandle == (int)clsDataset.HandleNumber.ChannelGroup)
            {
                //---------------------------------------------
                // 初期値を戻す
                
                clsDataset.Datasets[dsHandle].GPanelNum
                    = clsDataset.Datasets[dsHandle].BuffGPanelNum;

                clsDataset.Datasets[dsHandle].GPanelNum2
                    = clsDataset.Datasets[dsHandle].BuffGPanelNum2;

                for (i = 0; i < clsDataset.Datasets[dsHandle].GPanelNum; i++)
                {
                    clsDataset.Datasets[dsHandle].GPanelTop[i] = clsDataset.Datasets[dsHandle].BuffGPanelTop[i];
                    clsDataset.Datasets[dsHandle].GPanelLeft[i] = clsDataset.Datasets[dsHandle].BuffGPanelLeft[i];
                    clsDataset.Datasets[dsHandle].GPanelWidth[i] = clsDataset.Datasets[dsHandle].BuffGPanelWidth[i];
                    clsDataset.Datasets[dsHandle].GPanelHeight[i] = clsDataset.Datasets[dsHandle].BuffGPanelHeight[i];
                }
                for (i = 0; i < clsDataset.Datasets[dsHandle].GPanelNum2; i++)
                {
                    clsDataset.Datasets[dsHandle].GPanelTop2[i] = clsDataset.Datasets[dsHandle].BuffGPanelTop2[i];
                    clsDataset.Datasets[dsHandle].GPanelLeft2[i] = clsDataset.Datasets[dsHandle].BuffGPanelLeft2[i];
                    clsDataset.Datasets[dsHandle].GPanelWidth2[i] = clsDataset.Datasets[dsHandle].BuffGPanelWidth2[i];
                    clsDataset.Datasets[dsHandle].GPanelHeight2[i] = clsDataset.Datasets[dsHandle].BuffGPanelHeight2[i];
                }
            }
        }

        /// <summary>
        /// Same restore as the Model01 variant.
        /// </summary>
        public static void BackupDatasetMainWindowViewModel06(int dsHandle)
        {
            int i;
            if (dsHandle == (int)clsDataset.HandleNumber.ChannelGroup)
            {
                //---------------------------------------------
                // 初期値を戻す
                
                clsDataset.Datasets[dsHandle].GPanelNum
                    = clsDataset.Datasets[dsHandle].BuffGPanelNum;

                clsDataset.Datasets[dsHandle].GPanelNum2
                    = clsDataset.Datasets[dsHandle].BuffGPanelNum2;

                for (i = 0; i < clsDataset.Datasets[dsHandle].GPanelNum; i++)
                {
                    clsDataset.Datasets[dsHandle].GPanelTop[i] = clsDataset.Datasets[dsHandle].BuffGPanelTop[i];
                    clsDataset.Datasets[dsHandle].GPanelLeft[i] = clsDataset.Datasets[dsHandle].BuffGPanelLeft[i];
                    clsDataset.Datasets[dsHandle].GPanelWidth[i] = clsDataset.Datasets[dsHandle].BuffGPanelWidth[i];
                    clsDataset.Datasets[dsHandle].GPanelHeight[i] = clsDataset.Datasets[dsHandle].BuffGPanelHeight[i];
                }
                for (i = 0; i < clsDataset.Datasets[dsHandle].GPanelNum2; i++)
                {
                    clsDataset.Datasets[dsHandle].GPanelTop2[i] = clsDataset.Datasets[dsHandle].BuffGPanelTop2[i];
                    clsDataset.Datasets[dsHandle].GPanelLeft2[i] = clsDataset.Datasets[dsHandle].BuffGPanelLeft2[i];
                    clsDataset.Datasets[dsHandle].GPanelWidth2[i] = clsDataset.Datasets[dsHandle].BuffGPanelWidth2[i];
                    clsDataset.Datasets[dsHandle].GPanelHeight2[i] = clsDataset.Datasets[dsHandle].BuffGPanelHeight2[i];
                }
            }
        }

        /// <summary>
        /// Same restore as the Model01 variant. The ModelNumberSub choice made during the change
        /// does not matter here, because the Buff fields are copied back as they are.
        /// </summary>
        public static void BackupDatasetMainWindowViewModel03(int dsHandle)
        {
            int i;
            if (dsHandle == (int)clsDataset.HandleNumber.ChannelGroup)
            {
                //---------------------------------------------
                // 初期値を戻す
                
                clsDataset.Datasets[dsHandle].GPanelNum
                    = clsDataset.Datasets[dsHandle].BuffGPanelNum;

                clsDataset.Datasets[dsHandle].GPanelNum2
                    = clsDataset.Datasets[dsHandle].BuffGPanelNum2;

                
                for (i = 0; i < clsDataset.Datasets[dsHandle].GPanelNum; i++)
                {
                    clsDataset.Datasets[dsHandle].GPanelTop[i] = clsDataset.Datasets[dsHandle].BuffGPanelTop[i];
                    clsDataset.Datasets[dsHandle].GPanelLeft[i] = clsDataset.Datasets[dsHandle].BuffGPanelLeft[i];
                    clsDataset.Datasets[dsHandle].GPanelWidth[i] = clsDataset.Datasets[dsHandle].BuffGPanelWidth[i];
                    clsDataset.Datasets[dsHandle].GPanelHeight[i] = clsDataset.Datasets[dsHandle].BuffGPanelHeight[i];
                }
                for (i = 0; i < clsDataset.Datasets[dsHandle].GPanelNum2; i++)
                {
                    clsDataset.Datasets[dsHandle].GPanelTop2[i] = clsDataset.Datasets[dsHandle].BuffGPanelTop2[i];
                    clsDataset.Datasets[dsHandle].GPanelLeft2[i] = clsDataset.Datasets[dsHandle].BuffGPanelLeft2[i];
                    clsDataset.Datasets[dsHandle].GPanelWidth2[i] = clsDataset.Datasets[dsHandle].BuffGPanelWidth2[i];
                    clsDataset.Datasets[dsHandle].GPanelHeight2[i] = clsDataset.Datasets[dsHandle].BuffGPanelHeight2[i];
                }
            }
        }

        /// <summary>
        /// Same restore as the Model01 variant.
        /// </summary>
        public static void BackupDatasetMainWindowViewModel05(int dsHandle)
        {
            int i;
            if (dsHandle == (int)clsDataset.HandleNumber.ChannelGroup)
            {
                //---------------------------------------------
                // 初期値を戻す
                
                clsDataset.Datasets[dsHandle].GPanelNum
                    = clsDataset.Datasets[dsHandle].BuffGPanelNum;

                clsDataset.Datasets[dsHandle].GPanelNum2
                    = clsDataset.Datasets[dsHandle].BuffGPanelNum2;


                for (i = 0; i < clsDataset.Datasets[dsHandle].GPanelNum; i++)
                {
                    clsDataset.Datasets[dsHandle].GPanelTop[i] = clsDataset.Datasets[dsHandle].BuffGPanelTop[i];
                    clsDataset.Datasets[dsHandle].GPanelLeft[i] = clsDataset.Datasets[dsHandle].BuffGPanelLeft[i];
                    clsDataset.Datasets[dsHandle].GPanelWidth[i] = clsDataset.Datasets[dsHandle].BuffGPanelWidth[i];
                    clsDataset.Datasets[dsHandle].GPanelHeight[i] = clsDataset.Datasets[dsHandle].BuffGPanelHeight[i];
                }
                for (i = 0; i < clsDataset.Datasets[dsHandle].GPanelNum2; i++)
                {
                    clsDataset.Datasets[dsHandle].GPanelTop2[i] = clsDataset.Datasets[dsHandle].BuffGPanelTop2[i];
                    clsDataset.Datasets[dsHandle].GPanelLeft2[i] = clsDataset.Datasets[dsHandle].BuffGPanelLeft2[i];
                    clsDataset.Datasets[dsHandle].GPanelWidth2[i] = clsDataset.Datasets[dsHandle].BuffGPanelWidth2[i];
                    clsDataset.Datasets[dsHandle].GPanelHeight2[i] = clsDataset.Datasets[dsHandle].BuffGPanelHeight2[i];
                }
            }
        }

        /// <summary>
        /// Same restore as the Model01 variant.
        /// </summary>
        public static void BackupDatasetMainWindowViewModel07(int dsHandle)
        {
            int i;
            if (dsHandle == (int)clsDataset.HandleNumber.ChannelGroup)
            {
                //---------------------------------------------
                // 初期値を戻す
                
                clsDataset.Datasets[dsHandle].GPanelNum
                    = clsDataset.Datasets[dsHandle].BuffGPanelNum;

                clsDataset.Datasets[dsHandle].GPanelNum2
                    = clsDataset.Datasets[dsHandle].BuffGPanelNum2;


                for (i = 0; i < clsDataset.Datasets[dsHandle].GPanelNum; i++)
                {
                    clsDataset.Datasets[dsHandle].GPanelTop[i] = clsDataset.Datasets[dsHandle].BuffGPanelTop[i];
                    clsDataset.Datasets[dsHandle].GPanelLeft[i] = clsDataset.Datasets[dsHandle].BuffGPanelLeft[i];
                    clsDataset.Datasets[dsHandle].GPanelWidth[i] = clsDataset.Datasets[dsHandle].BuffGPanelWidth[i];
                    clsDataset.Datasets[dsHandle].GPanelHeight[i] = clsDataset.Datasets[dsHandle].BuffGPanelHeight[i];
                }
                for (i = 0; i < clsDataset.Datasets[dsHandle].GPanelNum2; i++)
                {
                    clsDataset.Datasets[dsHandle].GPanelTop2[i] = clsDataset.Datasets[dsHandle].BuffGPanelTop2[i];
                    clsDataset.Datasets[dsHandle].GPanelLeft2[i] = clsDataset.Datasets[dsHandle].BuffGPanelLeft2[i];
                    clsDataset.Datasets[dsHandle].GPanelWidth2[i] = clsDataset.Datasets[dsHandle].BuffGPanelWidth2[i];
                    clsDataset.Datasets[dsHandle].GPanelHeight2[i] = clsDataset.Datasets[dsHandle].BuffGPanelHeight2[i];
                }
            }
        }

        /// <summary>
        /// Per-model channel initialization dispatch. Model001 and unlisted values use the Model01
        /// variant, and each variant body is empty. LoadFileAllConfigInitModel07 calls this just
        /// before it loads the startup file.
        /// </summary>
        public static void InitialDaqChannelCustom()
        {
            switch (ModelNumber)
            {
                //////////////////////////////////////////////////////////
                case (int)LabdaqEnv.Departmental.Model001:
                default:
                    InitialDaqChannelCustomModel01();
                    break;
                /////Model002
                case (int)LabdaqEnv.Departmental.Model002:
                    InitialDaqChannelCustomModel02();
                    break;
                //////////////////////////////////////////////////////////

                /////Model003
                case (int)LabdaqEnv.Departmental.Model003:
                    InitialDaqChannelCustomModel03();
                    break;
                //////////////////////////////////////////////////////////

                /////Model004
                case (int)LabdaqEnv.Departmental.Model004:
                    InitialDaqChannelCustomModel04();
                    break;
                //////////////////////////////////////////////////////////

                /////Model005
                case (int)LabdaqEnv.Departmental.Model005:
                    InitialDaqChannelCustomModel05();
                    break;
                //////////////////////////////////////////////////////////

                /////Model006
                case (int)LabdaqEnv.Departmental.Model006:
                    InitialDaqChannelCustomModel06();
                    break;
                //////////////////////////////////////////////////////////

                /////Model007
                case (int)LabdaqEnv.Departmental.Model007:
                    InitialDaqChannelCustomModel07();
                    break;
                    //////////////////////////////////////////////////////////
            }
        }

        public static void InitialDaqChannelCustomModel01()
        {
        }
        public static void InitialDaqChannelCustomModel02()
        {
        }
        public static void InitialDaqChannelCustomModel04()
        {
        }
        public static void InitialDaqChannelCustomModel06()
        {
        }
        public static void InitialDaqChannelCustomModel03()
        {
        }
        public static void InitialDaqChannelCustomModel05()
        {
        }
        public static void InitialDaqChannelCustomModel07()
        {
        }


        /// <summary>
        /// Per-model channel-change dispatch to the ChangeDaqChannelCustomModelNN methods. Model001
        /// and unlisted values go to Model01. Each variant body is empty.
        /// </summary>
        public static void ChangelDaqChannelCustom()
        {
            switch (ModelNumber)
            {
                //////////////////////////////////////////////////////////
                case (int)LabdaqEnv.Departmental.Model001:
                default:
                    ChangeDaqChannelCustomModel01();
                    break;
                /////Model002
                case (int)LabdaqEnv.Departmental.Model002:
                    ChangeDaqChannelCustomModel02();
                    break;
                //////////////////////////////////////////////////////////

                /////Model003
                case (int)LabdaqEnv.Departmental.Model003:
                    ChangeDaqChannelCustomModel03();
                    break;
                //////////////////////////////////////////////////////////

                /////Model004
                case (int)LabdaqEnv.Departmental.Model004:
                    ChangeDaqChannelCustomModel04();
                    break;
                //////////////////////////////////////////////////////////

                /////Model005
                case (int)LabdaqEnv.Departmental.Model005:
                    ChangeDaqChannelCustomModel05();
                    break;
                //////////////////////////////////////////////////////////

                /////Model006
                case (int)LabdaqEnv.Departmental.Model006:
                    ChangeDaqChannelCustomModel06();
                    break;
                //////////////////////////////////////////////////////////

                /////Model007
                case (int)LabdaqEnv.Departmental.Model007:
                    ChangeDaqChannelCustomModel07();
                    break;
                    //////////////////////////////////////////////////////////
            }
        }

        public static void ChangeDaqChannelCustomModel01()
        {
        }
        public static void ChangeDaqChannelCustomModel02()
        {
        }
        public static void ChangeDaqChannelCustomModel04()
        {
        }
        public static void ChangeDaqChannelCustomModel06()
        {
        }
        public static void ChangeDaqChannelCustomModel03()
        {
        }
        public static void ChangeDaqChannelCustomModel05()
        {
        }
        public static void ChangeDaqChannelCustomModel07()
        {
        }


        /// <summary>
        /// Sends panel graph setup for panel index gpIndex of dataset dsHandle to the matching
        /// model variant. Model001 and unlisted values use Model01. All variants write into the
        /// shared GraphCom arrays, so a later call for the same gpIndex overwrites an earlier one.
        /// </summary>
        public static void SetupGpanelConfigCustom(int dsHandle, int gpIndex)
        {
            switch (ModelNumber)
            {
                //////////////////////////////////////////////////////////
                /////Model001
                case (int)LabdaqEnv.Departmental.Model001:
                default:
                    SetupGpanelConfigCustomModel01(dsHandle, gpIndex);
                    break;
                //////////////////////////////////////////////////////////

                /////Model002
                case (int)LabdaqEnv.Departmental.Model002:
                    SetupGpanelConfigCustomModel02(dsHandle, gpIndex);
                    break;
                //////////////////////////////////////////////////////////

                /////Model003
                case (int)LabdaqEnv.Departmental.Model003:
                    SetupGpanelConfigCustomModel03(dsHandle, gpIndex);
                    break;
                //////////////////////////////////////////////////////////

                /////Model004
                case (int)LabdaqEnv.Departmental.Model004:
                    SetupGpanelConfigCustomModel04(dsHandle, gpIndex);
                    break;
                //////////////////////////////////////////////////////////

                /////Model005
                case (int)LabdaqEnv.Departmental.Model005:
                    SetupGpanelConfigCustomModel05(dsHandle, gpIndex);
                    break;
                //////////////////////////////////////////////////////////

                /////Model006
                case (int)LabdaqEnv.Departmental.Model006:
                    SetupGpanelConfigCustomModel06(dsHandle, gpIndex);
                    break;
                //////////////////////////////////////////////////////////

                /////Model007
                case (int)LabdaqEnv.Departmental.Model007:
                    SetupGpanelConfigCustomModel07(dsHandle, gpIndex);
                    break;
                //////////////////////////////////////////////////////////
            }
        }

        /// <summary>
        /// Configures panel gp from the dataset's DataType. First it sets the panel grid (XNum,
        /// YNum), window count and message box. Then it fills per-window GraphConfig entries:
        /// legend and left spacing, background, plotted channels, line colors, and units copied
        /// from MsrChannel. gpIndex is used directly as the first index into GPanelConfig and
        /// GraphConfig.
        /// </summary>
        public static void SetupGpanelConfigCustomModel01(int dsHandle, int gpIndex)
        {
            // The channel-group handle picks the row of MsrChannel.DataChannel and GDataChannel
            // from which units are read.
            int gHandle = clsDataset.Datasets[dsHandle].ChannelGroupHandle;
            int gp = gpIndex;
            int i, j;
            // The loops run i from 0 to 63 and index both GraphConfig[gp, i] and
            // DataChannel[gHandle, i], so both arrays need at least 64 entries in that dimension.
            int chMax = 64;

            // A DataType with no case here leaves GPanelConfig[gp] and all its GraphConfig entries
            // as they were.
            switch (clsDataset.Datasets[dsHandle].DataType)
            {
                //------------------------------------------------------------
                // ハイパスフィルター/波形合成
                case (int)enumDsDataType.SimWav:
                    // SimWav: a single column of 8 rows with 32 windows. Each of the 64 entries
                    // plots the channel with its own index, so entry 5 shows channel 5 in channel
                    // 5's unit. The legend space of 190 is wider than the 140 most other types
                    // use.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 8;
                    GraphCom.GPanelConfig[gp].WinNum = 32;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;
                    for (i = 0; i < chMax; i++)
                    {

                        GraphCom.GraphConfig[gp, i].LegendSpace = 190;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                        GraphCom.GraphConfig[gp, i].LgYChannelNum = 1;
                        // Entry i plots channel i. LgYChannelNum 1 means only slot 0 of LgYChannel
                        // is in use.
                        GraphCom.GraphConfig[gp, i].LgYChannel[0] = i;
                        GraphCom.GraphConfig[gp, i].LChannnelDraw[0].LineColor = Color.Blue;
                        // Unit and symbol are copied from the channel definition at setup time. A
                        // later change to the channel's unit is not picked up until this runs
                        // again.
                        GraphCom.GraphConfig[gp, i].LgUnit = MsrChannel.DataChannel[gHandle, i].Unit;
                        GraphCom.GraphConfig[gp, i].LgUnitSymbol = MsrChannel.DataChannel[gHandle, i].UnitSymbol;
                    }
                    break;
                //------------------------------------------------------------
                // ネーチャー観測
                case (int)enumDsDataType.Nature:
                case (int)enumDsDataType.Recorder:
                case (int)enumDsDataType.Filter:
                case (int)enumDsDataType.FFT:
                case (int)enumDsDataType.Oscilloscope:
                    // Five data types share this layout: one column of 4 rows, WinNum 96, one
                    // channel per entry. The loop writes GraphConfig entries 0 to 63 only, so any
                    // higher entries keep whatever was set earlier.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 4;
                    GraphCom.GPanelConfig[gp].WinNum = 96;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;

                    for (i = 0; i < chMax; i++)
                    {
                        // Legend 140 and left margin 50 apply to every entry. Only this spacing,
                        // the background and the channel mapping differ from the SimWav branch.
                        GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                        GraphCom.GraphConfig[gp, i].LgYChannelNum = 1;
                        GraphCom.GraphConfig[gp, i].LgYChannel[0] = i;
                        GraphCom.GraphConfig[gp, i].LChannnelDraw[0].LineColor = Color.Blue;
                        GraphCom.GraphConfig[gp, i].LgUnit = MsrChannel.DataChannel[gHandle, i].Unit;
                        GraphCom.GraphConfig[gp, i].LgUnitSymbol = MsrChannel.DataChannel[gHandle, i].UnitSymbol;
                    }
                    break;
                //------------------------------------------------------------
                // ロガー
                case (int)enumDsDataType.Logger:
                    // Logger: a single window. The loop gives all 64 entries the same spacing and
                    // Snow background. Then entry 0 alone receives channel 0, its unit and the
                    // bottom-axis settings.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 1;
                    GraphCom.GPanelConfig[gp].WinNum = 1;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;

                    for (i = 0; i < chMax; i++)
                    {
                        GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                    }
                    // j is the entry being configured; in this one-window layout only entry 0 is
                    // set.
                    j = 0;
                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 0;
                    // Colors for draw slots 0 to 2 are set although LgYChannelNum is 1, so only
                    // the blue slot 0 line is drawn. Slots 1 and 2 are pre-set to red and green.
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 0].Unit;
                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 0].UnitSymbol;

                    // The bottom grid unit is fixed at degrees Celsius rather than taken from the
                    // channel. Its symbol is looked up with MsrUnit.GetDefaultSymbolNo for the
                    // temperature category and that unit.
                    GraphCom.GraphConfig[gp, j].BgUnit = (int)enumUnitSymbol.degC;
                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrUnit.GetDefaultSymbolNo((int)enumUnitCategory.temperature,
                        GraphCom.GraphConfig[gp, j].BgUnit);
                    // The bottom grid scale starts at 0 with a division value of 1, and labels use
                    // 2 digits. The same three values recur in the other logger-style branches.
                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;

                    break;
                //------------------------------------------------------------
                // ロガー（２項目）
                case (int)enumDsDataType.LoggerDual:
                    // LoggerDual: one column of two windows, channel 0 in entry 0 and channel 1 in
                    // entry 1, with the wider 180 legend. Both bottom axes take unit and symbol
                    // from the channel group's interval settings instead of the fixed temperature
                    // unit that Logger uses.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 2;
                    GraphCom.GPanelConfig[gp].WinNum = 2;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;

                    for (i = 0; i < chMax; i++)
                    {
                        GraphCom.GraphConfig[gp, i].LegendSpace = 180;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                    }
                    j = 0;
                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 0;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 0].Unit;
                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 0].UnitSymbol;
                    // GDataChannel[gHandle].IntervalUnit is a group-wide value, so both windows
                    // get the same bottom unit.
                    GraphCom.GraphConfig[gp, j].BgUnit = MsrChannel.GDataChannel[gHandle].IntervalUnit;
                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrChannel.GDataChannel[gHandle].IntervalSymbol;
                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;

                    j = 1;
                    // Entry 1 repeats entry 0's settings, pointed at channel 1 and channel 1's
                    // unit.
                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 1;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 1].Unit;
                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 1].UnitSymbol;
                    GraphCom.GraphConfig[gp, j].BgUnit = MsrChannel.GDataChannel[gHandle].IntervalUnit;
                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrChannel.GDataChannel[gHandle].IntervalSymbol;
                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;

                    break;


                //------------------------------------------------------------
                // Omuron
                case (int)enumDsDataType.Omuron:
                    // Omuron: the same single-window setup as Logger, with channel 0 and a
                    // degrees-Celsius bottom axis.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 1;
                    GraphCom.GPanelConfig[gp].WinNum = 1;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;

                    for (i = 0; i < chMax; i++)
                    {
                        GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                    }
                    j = 0;
                    // Entry 0 is the only entry given a channel. Entries 1 to 63 get spacing and
                    // background only.
                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 0;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 0].Unit;
                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 0].UnitSymbol;
                    GraphCom.GraphConfig[gp, j].BgUnit = (int)enumUnitSymbol.degC;
                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(
                        (int)enumUnitCategory.temperature,GraphCom.GraphConfig[gp, j].BgUnit);
                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;

                    break;

                //------------------------------------------------------------
                // NetMonitor
                case (int)enumDsDataType.NetMonitor:
                    // NetMonitor: identical to the Logger and Omuron branches.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 1;
                    GraphCom.GPanelConfig[gp].WinNum = 1;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;

                    for (i = 0; i < chMax; i++)
                    {
                        GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                    }
                    j = 0;
                    // Channel 0 with a degrees-Celsius bottom axis, as in the two branches above.
                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 0;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 0].Unit;
                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 0].UnitSymbol;
                    GraphCom.GraphConfig[gp, j].BgUnit = (int)enumUnitSymbol.degC;
                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(
                        (int)enumUnitCategory.temperature, GraphCom.GraphConfig[gp, j].BgUnit);
                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;

                    break;

                //------------------------------
                // データセット固有
                case (int)enumDsDataType.NetJicaLogger:
                    // For NetJicaLogger the result depends on the dataset. The ChannelGroup
                    // dataset gets panel-specific layouts chosen by gpIndex. Any other dataset
                    // gets the standard 8-row, 32-window layout in the default branch below.
                    switch (dsHandle)
                    {
                        //------------------------------
                        // チャンネルグループ
                        case (int)DataSetSlot.DsChannelGroup:
                            // gpIndex is compared with GPanelSlot values. A ChannelGroup panel
                            // index with no case here leaves its configuration untouched.
                            switch (gpIndex)
                            {
                                //------------------------------
                                case (int)GPanelSlot.GPanNetJica1H:
                                    // Panel 1H: one column of two windows with legend 140. Entries
                                    // 0 and 1 carry three channels each and entries 2 to 4 one
                                    // channel each, all identified by MsrChDef names.
                                    GraphCom.GPanelConfig[gp].XNum = 1;
                                    GraphCom.GPanelConfig[gp].YNum = 2;
                                    GraphCom.GPanelConfig[gp].WinNum = 2;
                                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;
                                    for (i = 0; i < chMax; i++)
                                    {
                                        GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                                    }
                                    j = 0;
                                    // Entry 0 plots three channels in blue, red and green. The
                                    // legend unit and symbol come from the first of them only, so
                                    // all three carry that channel's unit label.
                                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 3;
                                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = (int)MsrChDef.InOutLivingWbgtIndex;
                                    GraphCom.GraphConfig[gp, j].LgYChannel[1] = (int)MsrChDef.InOutLivingWindSpeed;
                                    GraphCom.GraphConfig[gp, j].LgYChannel[2] = (int)MsrChDef.InOutLivingTaTc;
                                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle,
                                        (int)MsrChDef.InOutLivingWbgtIndex].Unit;
                                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle,
                                        (int)MsrChDef.InOutLivingWbgtIndex].UnitSymbol;
                                    // Entry 0's bottom axis uses degrees Celsius with base 0,
                                    // division 1 and 2 digits.
                                    GraphCom.GraphConfig[gp, j].BgUnit = (int)enumUnitSymbol.degC;
                                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(
                                        (int)enumUnitCategory.temperature, GraphCom.GraphConfig[gp, j].BgUnit);
                                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;

                                    j = 1;
                                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 3;
                                    // Entry 1 plots three channels, with the legend unit from the
                                    // first. No bottom-axis fields are set for it, so those keep
                                    // their previous values.
                                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = (int)MsrChDef.OutAttmWetBulb;
                                    GraphCom.GraphConfig[gp, j].LgYChannel[1] = (int)MsrChDef.OutAttmHumRl;
                                    GraphCom.GraphConfig[gp, j].LgYChannel[2] = (int)MsrChDef.OutAttmHumAb;
                                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle,
                                        (int)MsrChDef.OutAttmWetBulb].Unit;
                                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle,
                                        (int)MsrChDef.OutAttmWetBulb].UnitSymbol;

                                    j = 2;
                                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                                    // Entries 2, 3 and 4 each plot one channel in blue, with that
                                    // channel's own unit.
                                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = (int)MsrChDef.OutAttmPressureRl;
                                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle,
                                        (int)MsrChDef.OutAttmPressureRl].Unit;
                                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle,
                                        (int)MsrChDef.OutAttmPressureRl].UnitSymbol;

                                    j = 3;
                                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = (int)MsrChDef.RoadSurfTemperature;
                                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle,
                                        (int)MsrChDef.RoadSurfTemperature].Unit;
                                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle,
                                        (int)MsrChDef.RoadSurfTemperature].UnitSymbol;

                                    j = 4;
                                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = (int)MsrChDef.SnowDepth;
                                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle,
                                        (int)MsrChDef.SnowDepth].Unit;
                                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle,
                                        (int)MsrChDef.SnowDepth].UnitSymbol;

                                    break;
                                //------------------------------
                                case (int)GPanelSlot.GPanNetJica1L:
                                    // Panel 1L: two windows with a wider legend (180) and narrower
                                    // left margin (40) than 1H. Entries 0 to 4 get one channel
                                    // each.
                                    GraphCom.GPanelConfig[gp].XNum = 1;
                                    GraphCom.GPanelConfig[gp].YNum = 2;
                                    GraphCom.GPanelConfig[gp].WinNum = 2;
                                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;
                                    for (i = 0; i < chMax; i++)
                                    {
                                        GraphCom.GraphConfig[gp, i].LegendSpace = 180;
                                        GraphCom.GraphConfig[gp, i].LeftSpace = 40;
                                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                                    }
                                    j = 0;
                                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                                    // Entry 0 plots TempInOutLiving, while its legend unit and
                                    // symbol are read from the channel six positions after it.
                                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = (int)MsrChDef.TempInOutLiving;
                                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle,
                                        (int)MsrChDef.TempInOutLiving+6].Unit;
                                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle,
                                        (int)MsrChDef.TempInOutLiving+6].UnitSymbol;
                                    j = 1;
                                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                                    // Entry 1 follows the same pattern: it plots TemMinuteIn and
                                    // takes the unit from TemMinuteIn + 6.
                                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = (int)MsrChDef.TemMinuteIn;
                                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle,
                                        (int)MsrChDef.TemMinuteIn+6].Unit;
                                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle,
                                        (int)MsrChDef.TemMinuteIn+6].UnitSymbol;

                                    j = 2;
                                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                                    // Entries 2 and 3 read the unit from the plotted channel
                                    // itself, with no offset.
                                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = (int)MsrChDef.TemMinuteOut;
                                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle,
                                        (int)MsrChDef.TemMinuteOut].Unit;
                                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle,
                                        (int)MsrChDef.TemMinuteOut].UnitSymbol;

                                    j = 3;
                                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = (int)MsrChDef.TemMinuteOutShicho;
                                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle,
                                        (int)MsrChDef.TemMinuteOutShicho].Unit;
                                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle,
                                        (int)MsrChDef.TemMinuteOutShicho].UnitSymbol;

                                    // Entry 4 plots TemMinuteIn again, the same channel as entry
                                    // 1, but reads the unit from TemMinuteIn directly rather than
                                    // from the +6 channel.
                                    j = 4;
                                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = (int)MsrChDef.TemMinuteIn;
                                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle,
                                        (int)MsrChDef.TemMinuteIn].Unit;
                                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle,
                                        (int)MsrChDef.TemMinuteIn].UnitSymbol;
                                    break;

                                //------------------------------
                                case (int)GPanelSlot.GPanNetJicaD:
                                    // Panel D is a digital readout. Only GraphConfig entry 0 is
                                    // set: digital values on, marker size 12, line size 18, white
                                    // markers, a yellow line and a DarkCyan background.
                                    // GPanelConfig for this panel is not changed.
                                    GraphCom.GraphConfig[gp, 0].DigitalValueOn = 1;
                                    GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].MarkerSize = 12;
                                    GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].LineSize = 18;
                                    GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].MarkerColor = Color.White;
                                    GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].LineColor = Color.Yellow;
                                    GraphCom.GraphConfig[gp, 0].BackColor = Color.DarkCyan;
                                    // Eighteen channels are listed on this single entry, so its
                                    // LgYChannel array needs at least 18 slots.
                                    GraphCom.GraphConfig[gp, 0].LgYChannelNum = 18;
                                    GraphCom.GraphConfig[gp, 0].XDivNum = 1;
                                    GraphCom.GraphConfig[gp, 0].LgYChannelNum = 18;
                                    for (i = 0 ; i<18 ; i++ )
                                    {
                                        // Slot i holds channel i, giving channels 0 through 17 in
                                        // order.
                                        GraphCom.GraphConfig[gp, 0].LgYChannel[i] = i;
                                    }
                                    break;
                            }
                            break;
                        default:
                            // Datasets other than ChannelGroup: the standard single column of 8
                            // rows and 32 windows, with one channel per entry for all 64 entries.
                            GraphCom.GPanelConfig[gp].XNum = 1;
                            GraphCom.GPanelConfig[gp].YNum = 8;
                            GraphCom.GPanelConfig[gp].WinNum = 32;
                            GraphCom.GPanelConfig[gp].MessageBoxOn = true;
                            for (i = 0; i < chMax; i++)
                            {
                                GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                                GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                                GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                                GraphCom.GraphConfig[gp, i].LgYChannelNum = 1;
                                GraphCom.GraphConfig[gp, i].LgYChannel[0] = i;
                                GraphCom.GraphConfig[gp, i].LChannnelDraw[0].LineColor = Color.Blue;
                                GraphCom.GraphConfig[gp, i].LgUnit = MsrChannel.DataChannel[gHandle, i].Unit;
                                GraphCom.GraphConfig[gp, i].LgUnitSymbol = MsrChannel.DataChannel[gHandle, i].UnitSymbol;
                            }
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Gives every DataType the same layout as the Model01 variant, except NetJicaLogger. There
        /// the ChannelGroup dataset has a mail-logger panel and a two-channel digital readout
        /// instead of Model01's panels.
        /// </summary>
        public static void SetupGpanelConfigCustomModel02(int dsHandle, int gpIndex)
        {
            int gHandle = clsDataset.Datasets[dsHandle].ChannelGroupHandle;
            int gp = gpIndex;
            int i, j;
            int chMax = 64;

            switch (clsDataset.Datasets[dsHandle].DataType)
            {
                //------------------------------------------------------------
                // ハイパスフィルター/波形合成
                case (int)enumDsDataType.SimWav:
                    // SimWav here matches the Model01 variant: 8 rows, 32 windows, legend 190,
                    // entry i on channel i.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 8;
                    GraphCom.GPanelConfig[gp].WinNum = 32;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;
                    for (i = 0; i < chMax; i++)
                    {

                        GraphCom.GraphConfig[gp, i].LegendSpace = 190;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                        GraphCom.GraphConfig[gp, i].LgYChannelNum = 1;
                        GraphCom.GraphConfig[gp, i].LgYChannel[0] = i;
                        GraphCom.GraphConfig[gp, i].LChannnelDraw[0].LineColor = Color.Blue;
                        GraphCom.GraphConfig[gp, i].LgUnit = MsrChannel.DataChannel[gHandle, i].Unit;
                        GraphCom.GraphConfig[gp, i].LgUnitSymbol = MsrChannel.DataChannel[gHandle, i].UnitSymbol;
                    }
                    break;
                //------------------------------------------------------------
                // ネーチャー観測
                case (int)enumDsDataType.Nature:
                case (int)enumDsDataType.Recorder:
                case (int)enumDsDataType.Filter:
                case (int)enumDsDataType.FFT:
                case (int)enumDsDataType.Oscilloscope:
                    // Same five-type layout as in Model01: 4 rows, WinNum 96, entries 0 to 63 one
                    // channel each.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 4;
                    GraphCom.GPanelConfig[gp].WinNum = 96;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;

                    for (i = 0; i < chMax; i++)
                    {
                        GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                        GraphCom.GraphConfig[gp, i].LgYChannelNum = 1;
                        GraphCom.GraphConfig[gp, i].LgYChannel[0] = i;
                        GraphCom.GraphConfig[gp, i].LChannnelDraw[0].LineColor = Color.Blue;
                        GraphCom.GraphConfig[gp, i].LgUnit = MsrChannel.DataChannel[gHandle, i].Unit;
                        GraphCom.GraphConfig[gp, i].LgUnitSymbol = MsrChannel.DataChannel[gHandle, i].UnitSymbol;
                    }
                    break;
                //------------------------------------------------------------
                // ロガー
                case (int)enumDsDataType.Logger:
                    // Logger: single window, channel 0, degrees-Celsius bottom axis, as in
                    // Model01.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 1;
                    GraphCom.GPanelConfig[gp].WinNum = 1;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;

                    for (i = 0; i < chMax; i++)
                    {
                        GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                    }
                    j = 0;
                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 0;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 0].Unit;
                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 0].UnitSymbol;

                    GraphCom.GraphConfig[gp, j].BgUnit = (int)enumUnitSymbol.degC;
                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(
                        (int)enumUnitCategory.temperature, GraphCom.GraphConfig[gp, j].BgUnit);
                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;

                    break;
                //------------------------------------------------------------
                // ロガー（２項目）
                case (int)enumDsDataType.LoggerDual:
                    // LoggerDual: two windows on channels 0 and 1 with interval-based bottom
                    // units, as in Model01.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 2;
                    GraphCom.GPanelConfig[gp].WinNum = 2;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;

                    for (i = 0; i < chMax; i++)
                    {
                        GraphCom.GraphConfig[gp, i].LegendSpace = 180;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                    }
                    j = 0;
                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 0;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 0].Unit;
                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 0].UnitSymbol;
                    GraphCom.GraphConfig[gp, j].BgUnit = MsrChannel.GDataChannel[gHandle].IntervalUnit;
                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrChannel.GDataChannel[gHandle].IntervalSymbol;
                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;


                    j = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 1;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 1].Unit;
                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 1].UnitSymbol;
                    GraphCom.GraphConfig[gp, j].BgUnit = MsrChannel.GDataChannel[gHandle].IntervalUnit;
                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrChannel.GDataChannel[gHandle].IntervalSymbol;
                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;

                    break;


                //------------------------------------------------------------
                // Omuron
                case (int)enumDsDataType.Omuron:
                    // Omuron: same single-window layout as Logger.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 1;
                    GraphCom.GPanelConfig[gp].WinNum = 1;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;

                    for (i = 0; i < chMax; i++)
                    {
                        GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                    }
                    j = 0;
                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 0;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 0].Unit;
                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 0].UnitSymbol;
                    GraphCom.GraphConfig[gp, j].BgUnit = (int)enumUnitSymbol.degC;
                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(
                        (int)enumUnitCategory.temperature, GraphCom.GraphConfig[gp, j].BgUnit);
                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;

                    break;
                //------------------------------------------------------------
                // NetMonitor
                case (int)enumDsDataType.NetMonitor:
                    // NetMonitor: same single-window layout as Logger.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 1;
                    GraphCom.GPanelConfig[gp].WinNum = 1;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;

                    for (i = 0; i < chMax; i++)
                    {
                        GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                    }
                    j = 0;
                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 0;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 0].Unit;
                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 0].UnitSymbol;
                    GraphCom.GraphConfig[gp, j].BgUnit = (int)enumUnitSymbol.degC;
                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(
                        (int)enumUnitCategory.temperature, GraphCom.GraphConfig[gp, j].BgUnit);
                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;

                    break;


                //------------------------------
                // データセット固有
                case (int)enumDsDataType.NetJicaLogger:
                    // Only the ChannelGroup dataset gets panel-specific handling; other datasets
                    // fall to the standard default below.
                    switch (dsHandle)
                    {
                        //------------------------------
                        // チャンネルグループ
                        case (int)DataSetSlot.DsChannelGroup:
                            // This variant handles GpanMailLogger and GPanNetJica1L. Other panel
                            // indexes of the ChannelGroup dataset are left unchanged.
                            switch (gpIndex)
                            {
                                //------------------------------
                                // メーラー
                                case (int)GPanelSlot.GpanMailLogger :
                                    // Mail-logger panel: two windows. Entry 0 plots the
                                    // Temperature channel with a degrees-Celsius bottom axis, and
                                    // entry 1 the LoggerNumOutput channel.
                                    GraphCom.GPanelConfig[gp].XNum = 1;
                                    GraphCom.GPanelConfig[gp].YNum = 2;
                                    GraphCom.GPanelConfig[gp].WinNum = 2;
                                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;
                                    for (i = 0; i < chMax; i++)
                                    {
                                        GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                                    }
                                    j = 0;
                                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                                    // Channel ids come from MsrChMailLoggerDef rather than
                                    // MsrChDef.
                                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = (int)MsrChMailLoggerDef.Temperature;
                                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle,
                                        (int)MsrChMailLoggerDef.Temperature].Unit;
                                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle,
                                        (int)MsrChMailLoggerDef.Temperature].UnitSymbol;
                                    GraphCom.GraphConfig[gp, j].BgUnit = (int)enumUnitSymbol.degC;
                                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(
                                        (int)enumUnitCategory.temperature, GraphCom.GraphConfig[gp, j].BgUnit);
                                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;

                                    j = 1;
                                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                                    // Entry 1 gets the bottom-axis scale values but not BgUnit or
                                    // BgUnitSymbol, so those keep their previous values.
                                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = (int)MsrChMailLoggerDef.LoggerNumOutput;
                                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle,
                                        (int)MsrChMailLoggerDef.LoggerNumOutput].Unit;
                                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle,
                                        (int)MsrChMailLoggerDef.LoggerNumOutput].UnitSymbol;
                                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;
                                    break;

                                //------------------------------
                                case (int)GPanelSlot.GPanNetJica1L:
                                    // In this variant GPanNetJica1L is a digital readout rather
                                    // than Model01's graph panel. Entry 0 shows channels 0 and 1
                                    // on the ComBaseConfig.DigitalCtrlBackColor background. That
                                    // color is set only by InitialComBaseConfig, which must
                                    // therefore run first.
                                    GraphCom.GraphConfig[gp, 0].DigitalValueOn = 1;
                                    GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].MarkerSize = 12;
                                    GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].LineSize = 18;
                                    GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].MarkerColor = Color.White;
                                    GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].LineColor = Color.LightGoldenrodYellow;
                                    GraphCom.GraphConfig[gp, 0].BackColor = ComBaseConfig.DigitalCtrlBackColor;
                                    GraphCom.GraphConfig[gp, 0].XDivNum = 1;
                                    GraphCom.GraphConfig[gp, 0].LgYChannelNum =  2;
                                    // Slots 0 and 1 hold channels 0 and 1.
                                    for (i = 0; i < 2; i++ )
                                    {
                                        GraphCom.GraphConfig[gp, 0].LgYChannel[i] = i;
                                    }
                                    break;
                            }
                            break;
                        default:
                            // Standard fallback for non-ChannelGroup datasets: 8 rows, 32 windows,
                            // 64 single-channel entries.
                            GraphCom.GPanelConfig[gp].XNum = 1;
                            GraphCom.GPanelConfig[gp].YNum = 8;
                            GraphCom.GPanelConfig[gp].WinNum = 32;
                            GraphCom.GPanelConfig[gp].MessageBoxOn = true;
                            for (i = 0; i < chMax; i++)
                            {
                                GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                                GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                                GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                                GraphCom.GraphConfig[gp, i].LgYChannelNum = 1;
                                GraphCom.GraphConfig[gp, i].LgYChannel[0] = i;
                                GraphCom.GraphConfig[gp, i].LChannnelDraw[0].LineColor = Color.Blue;
                                GraphCom.GraphConfig[gp, i].LgUnit = MsrChannel.DataChannel[gHandle, i].Unit;
                                GraphCom.GraphConfig[gp, i].LgUnitSymbol = MsrChannel.DataChannel[gHandle, i].UnitSymbol;
                            }
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Same as the Model01 variant except NetJicaLogger on the ChannelGroup dataset. There
        /// panel 1H shows channels 0 to 3 in four windows with 7 legend digits, and panel 1L is a
        /// four-channel digital readout.
        /// </summary>
        public static void SetupGpanelConfigCustomModel04(int dsHandle, int gpIndex)
        {
            int gHandle = clsDataset.Datasets[dsHandle].ChannelGroupHandle;
            int gp = gpIndex;
            int i, j;
            int chMax = 64;

            switch (clsDataset.Datasets[dsHandle].DataType)
            {
                //------------------------------------------------------------
                // ハイパスフィルター/波形合成
                case (int)enumDsDataType.SimWav:
                    // SimWav, the five-type group, Logger, LoggerDual, Omuron and NetMonitor below
                    // repeat the Model01 settings.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 8;
                    GraphCom.GPanelConfig[gp].WinNum = 32;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;
                    for (i = 0; i < chMax; i++)
                    {

                        GraphCom.GraphConfig[gp, i].LegendSpace = 190;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                        GraphCom.GraphConfig[gp, i].LgYChannelNum = 1;
                        GraphCom.GraphConfig[gp, i].LgYChannel[0] = i;
                        GraphCom.GraphConfig[gp, i].LChannnelDraw[0].LineColor = Color.Blue;
                        GraphCom.GraphConfig[gp, i].LgUnit = MsrChannel.DataChannel[gHandle, i].Unit;
                        GraphCom.GraphConfig[gp, i].LgUnitSymbol = MsrChannel.DataChannel[gHandle, i].UnitSymbol;
                    }
                    break;
                //------------------------------------------------------------
                // ネーチャー観測
                case (int)enumDsDataType.Nature:
                case (int)enumDsDataType.Recorder:
                case (int)enumDsDataType.Filter:
                case (int)enumDsDataType.FFT:
                case (int)enumDsDataType.Oscilloscope:
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 4;
                    GraphCom.GPanelConfig[gp].WinNum = 96;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;

                    for (i = 0; i < chMax; i++)
                    {
                        GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                        GraphCom.GraphConfig[gp, i].LgYChannelNum = 1;
                        GraphCom.GraphConfig[gp, i].LgYChannel[0] = i;
                        GraphCom.GraphConfig[gp, i].LChannnelDraw[0].LineColor = Color.Blue;
                        GraphCom.GraphConfig[gp, i].LgUnit = MsrChannel.DataChannel[gHandle, i].Unit;
                        GraphCom.GraphConfig[gp, i].LgUnitSymbol = MsrChannel.DataChannel[gHandle, i].UnitSymbol;
                    }
                    break;
                //------------------------------------------------------------
                // ロガー
                case (int)enumDsDataType.Logger:
                    // Logger: single window with channel 0 and a degrees-Celsius bottom axis.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 1;
                    GraphCom.GPanelConfig[gp].WinNum = 1;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;

                    for (i = 0; i < chMax; i++)
                    {
                        GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                    }
                    j = 0;
                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 0;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 0].Unit;
                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 0].UnitSymbol;

                    GraphCom.GraphConfig[gp, j].BgUnit = (int)enumUnitSymbol.degC;
                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(
                        (int)enumUnitCategory.temperature, GraphCom.GraphConfig[gp, j].BgUnit);
                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;

                    break;
                //------------------------------------------------------------
                // ロガー（２項目）
                case (int)enumDsDataType.LoggerDual:
                    // LoggerDual: channels 0 and 1 with bottom units from the group's interval
                    // settings.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 2;
                    GraphCom.GPanelConfig[gp].WinNum = 2;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;

                    for (i = 0; i < chMax; i++)
                    {
                        GraphCom.GraphConfig[gp, i].LegendSpace = 180;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                    }
                    j = 0;
                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 0;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 0].Unit;
                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 0].UnitSymbol;
                    GraphCom.GraphConfig[gp, j].BgUnit = MsrChannel.GDataChannel[gHandle].IntervalUnit;
                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrChannel.GDataChannel[gHandle].IntervalSymbol;
                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;


                    j = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 1;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 1].Unit;
                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 1].UnitSymbol;
                    GraphCom.GraphConfig[gp, j].BgUnit = MsrChannel.GDataChannel[gHandle].IntervalUnit;
                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrChannel.GDataChannel[gHandle].IntervalSymbol;
                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;

                    break;

                //------------------------------------------------------------
                // Omuron
                case (int)enumDsDataType.Omuron:
                    // Omuron: single window, same settings as Logger.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 1;
                    GraphCom.GPanelConfig[gp].WinNum = 1;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;

                    for (i = 0; i < chMax; i++)
                    {
                        GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                    }
                    j = 0;
                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 0;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 0].Unit;
                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 0].UnitSymbol;
                    GraphCom.GraphConfig[gp, j].BgUnit = (int)enumUnitSymbol.degC;
                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(
                        (int)enumUnitCategory.temperature, GraphCom.GraphConfig[gp, j].BgUnit);
                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;
                    break;
                //------------------------------------------------------------
                // NetMonitor
                case (int)enumDsDataType.NetMonitor:
                    // NetMonitor: single window, same settings as Logger.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 1;
                    GraphCom.GPanelConfig[gp].WinNum = 1;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;

                    for (i = 0; i < chMax; i++)
                    {
                        GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                    }
                    j = 0;
                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 0;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 0].Unit;
                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 0].UnitSymbol;
                    GraphCom.GraphConfig[gp, j].BgUnit = (int)enumUnitSymbol.degC;
                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(
                        (int)enumUnitCategory.temperature, GraphCom.GraphConfig[gp, j].BgUnit);
                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;

                    break;


                //------------------------------
                // データセット固有
                case (int)enumDsDataType.NetJicaLogger:
                    // ChannelGroup gets the two panels below. Every other dataset uses the
                    // standard fallback.
                    switch (dsHandle)
                    {
                        //------------------------------
                        // チャンネルグループ
                        case (int)DataSetSlot.DsChannelGroup:
                            switch (gpIndex)
                            {
                                //------------------------------
                                case (int)GPanelSlot.GPanNetJica1H:
                                    // Panel 1H: one column of four windows. Entry j plots channel
                                    // j for j = 0 to 3, each with its own unit.
                                    GraphCom.GPanelConfig[gp].XNum = 1;
                                    GraphCom.GPanelConfig[gp].YNum = 4;
                                    GraphCom.GPanelConfig[gp].WinNum = 4;
                                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;
                                    for (i = 0; i < chMax; i++)
                                    {
                                        GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                                    }
                                    j = 0;
                                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 0;
                                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 0].Unit;
                                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 0].UnitSymbol;
                                    // Legend values are drawn with 7 digits, set on each of the
                                    // four entries.
                                    GraphCom.GraphConfig[gp, j].LgLineaDrawDigits = 7;
                                    GraphCom.GraphConfig[gp, j].BgUnit = (int)enumUnitSymbol.degC;
                                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(
                                        (int)enumUnitCategory.temperature, GraphCom.GraphConfig[gp, j].BgUnit);
                                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;

                                    j = 1;
                                    // Entries 1 and 3 set only the bottom scale values. Entries 0
                                    // and 2 also set a degrees-Celsius bottom unit, so 1 and 3
                                    // keep their previous bottom unit.
                                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 1;
                                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 1].Unit;
                                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 1].UnitSymbol;
                                    GraphCom.GraphConfig[gp, j].LgLineaDrawDigits = 7;
                                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;

                                    // Entry 2 repeats entry 0's pattern for channel 2, including
                                    // the degrees-Celsius bottom unit.
                                    j = 2;
                                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 2;
                                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 2].Unit;
                                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 2].UnitSymbol;
                                    GraphCom.GraphConfig[gp, j].LgLineaDrawDigits = 7;
                                    GraphCom.GraphConfig[gp, j].BgUnit = (int)enumUnitSymbol.degC;
                                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(
                                        (int)enumUnitCategory.temperature, GraphCom.GraphConfig[gp, j].BgUnit);
                                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;

                                    // Entry 3 repeats entry 1's pattern for channel 3, with no
                                    // bottom unit assignment.
                                    j = 3;
                                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 3;
                                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 3].Unit;
                                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 3].UnitSymbol;
                                    GraphCom.GraphConfig[gp, j].LgLineaDrawDigits = 7;
                                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;

                                    break;


                                //------------------------------
                                case (int)GPanelSlot.GPanNetJica1L:
                                    // Digital readout of channels 0 to 3 on entry 0, on the
                                    // DigitalCtrlBackColor background, matching the four graph
                                    // windows of panel 1H.
                                    GraphCom.GraphConfig[gp, 0].DigitalValueOn = 1;
                                    GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].MarkerSize = 12;
                                    GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].LineSize = 18;
                                    GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].MarkerColor = Color.White;
                                    GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].LineColor = Color.LightGoldenrodYellow;
                                    GraphCom.GraphConfig[gp, 0].BackColor = ComBaseConfig.DigitalCtrlBackColor;
                                    GraphCom.GraphConfig[gp, 0].XDivNum = 1;
                                    GraphCom.GraphConfig[gp, 0].LgYChannelNum = 4;
                                    // Slot i holds channel i for i = 0 to 3.
                                    for (i=0 ; i < 4; i++ )
                                    {
                                        GraphCom.GraphConfig[gp, 0].LgYChannel[i] = i;
                                    }
                                    break;
                            }
                            break;
                        default:
                            // Standard fallback layout for datasets other than ChannelGroup.
                            GraphCom.GPanelConfig[gp].XNum = 1;
                            GraphCom.GPanelConfig[gp].YNum = 8;
                            GraphCom.GPanelConfig[gp].WinNum = 32;
                            GraphCom.GPanelConfig[gp].MessageBoxOn = true;
                            for (i = 0; i < chMax; i++)
                            {
                                GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                                GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                                GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                                GraphCom.GraphConfig[gp, i].LgYChannelNum = 1;
                                GraphCom.GraphConfig[gp, i].LgYChannel[0] = i;
                                GraphCom.GraphConfig[gp, i].LChannnelDraw[0].LineColor = Color.Blue;
                                GraphCom.GraphConfig[gp, i].LgUnit = MsrChannel.DataChannel[gHandle, i].Unit;
                                GraphCom.GraphConfig[gp, i].LgUnitSymbol = MsrChannel.DataChannel[gHandle, i].UnitSymbol;
                            }
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Same as the Model01 variant except NetJicaLogger on the ChannelGroup dataset. There both
        /// panels are sized by TOTAL_SUB_PANEL_MAX: a mail-logger panel of 16 single-channel
        /// windows and a 16-channel digital readout.
        /// </summary>
        public static void SetupGpanelConfigCustomModel06(int dsHandle, int gpIndex)
        {
            int gHandle = clsDataset.Datasets[dsHandle].ChannelGroupHandle;
            int gp = gpIndex;
            int i, j;
            int chMax = 64;

            switch (clsDataset.Datasets[dsHandle].DataType)
            {
                //------------------------------------------------------------
                // ハイパスフィルター/波形合成
                case (int)enumDsDataType.SimWav:
                    // The standard data types below repeat the Model01 settings unchanged.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 8;
                    GraphCom.GPanelConfig[gp].WinNum = 32;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;
                    for (i = 0; i < chMax; i++)
                    {

                        GraphCom.GraphConfig[gp, i].LegendSpace = 190;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                        GraphCom.GraphConfig[gp, i].LgYChannelNum = 1;
                        GraphCom.GraphConfig[gp, i].LgYChannel[0] = i;
                        GraphCom.GraphConfig[gp, i].LChannnelDraw[0].LineColor = Color.Blue;
                        GraphCom.GraphConfig[gp, i].LgUnit = MsrChannel.DataChannel[gHandle, i].Unit;
                        GraphCom.GraphConfig[gp, i].LgUnitSymbol = MsrChannel.DataChannel[gHandle, i].UnitSymbol;
                    }
                    break;
                //------------------------------------------------------------
                // ネーチャー観測
                case (int)enumDsDataType.Nature:
                case (int)enumDsDataType.Recorder:
                case (int)enumDsDataType.Filter:
                case (int)enumDsDataType.FFT:
                case (int)enumDsDataType.Oscilloscope:
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 4;
                    GraphCom.GPanelConfig[gp].WinNum = 96;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;

                    for (i = 0; i < chMax; i++)
                    {
                        GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                        GraphCom.GraphConfig[gp, i].LgYChannelNum = 1;
                        GraphCom.GraphConfig[gp, i].LgYChannel[0] = i;
                        GraphCom.GraphConfig[gp, i].LChannnelDraw[0].LineColor = Color.Blue;
                        GraphCom.GraphConfig[gp, i].LgUnit = MsrChannel.DataChannel[gHandle, i].Unit;
                        GraphCom.GraphConfig[gp, i].LgUnitSymbol = MsrChannel.DataChannel[gHandle, i].UnitSymbol;
                    }
                    break;
                //------------------------------------------------------------
                // ロガー
                case (int)enumDsDataType.Logger:
                    // Logger: single window with channel 0 and a degrees-Celsius bottom axis.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 1;
                    GraphCom.GPanelConfig[gp].WinNum = 1;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;

                    for (i = 0; i < chMax; i++)
                    {
                        GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                    }
                    j = 0;
                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 0;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 0].Unit;
                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 0].UnitSymbol;

                    GraphCom.GraphConfig[gp, j].BgUnit = (int)enumUnitSymbol.degC;
                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(
                        (int)enumUnitCategory.temperature, GraphCom.GraphConfig[gp, j].BgUnit);
                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;

                    break;
                //------------------------------------------------------------
                // ロガー（２項目）
                case (int)enumDsDataType.LoggerDual:
                    // LoggerDual: channels 0 and 1 with interval-based bottom units.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 2;
                    GraphCom.GPanelConfig[gp].WinNum = 2;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;

                    for (i = 0; i < chMax; i++)
                    {
                        GraphCom.GraphConfig[gp, i].LegendSpace = 180;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                    }
                    j = 0;
                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 0;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 0].Unit;
                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 0].UnitSymbol;
                    GraphCom.GraphConfig[gp, j].BgUnit = MsrChannel.GDataChannel[gHandle].IntervalUnit;
                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrChannel.GDataChannel[gHandle].IntervalSymbol;
                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;


                    j = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 1;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 1].Unit;
                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 1].UnitSymbol;
                    GraphCom.GraphConfig[gp, j].BgUnit = MsrChannel.GDataChannel[gHandle].IntervalUnit;
                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrChannel.GDataChannel[gHandle].IntervalSymbol;
                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;

                    break;


                //------------------------------------------------------------
                // Omuron
                case (int)enumDsDataType.Omuron:
                    // Omuron: single window, same settings as Logger.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 1;
                    GraphCom.GPanelConfig[gp].WinNum = 1;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;

                    for (i = 0; i < chMax; i++)
                    {
                        GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                    }
                    j = 0;
                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 0;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 0].Unit;
                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 0].UnitSymbol;
                    GraphCom.GraphConfig[gp, j].BgUnit = (int)enumUnitSymbol.degC;
                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(
                        (int)enumUnitCategory.temperature, GraphCom.GraphConfig[gp, j].BgUnit);
                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;

                    break;

                //------------------------------------------------------------
                // NetMonitor
                case (int)enumDsDataType.NetMonitor:
                    // NetMonitor: single window, same settings as Logger.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 1;
                    GraphCom.GPanelConfig[gp].WinNum = 1;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;

                    for (i = 0; i < chMax; i++)
                    {
                        GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                    }
                    j = 0;
                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 0;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 0].Unit;
                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 0].UnitSymbol;
                    GraphCom.GraphConfig[gp, j].BgUnit = (int)enumUnitSymbol.degC;
                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(
                        (int)enumUnitCategory.temperature, GraphCom.GraphConfig[gp, j].BgUnit);
                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;

                    break;

                //------------------------------
                // データセット固有
                case (int)enumDsDataType.NetJicaLogger:
                    // ChannelGroup gets the two panels below. Every other dataset uses the
                    // standard fallback.
                    switch (dsHandle)
                    {
                        //------------------------------
                        // チャンネルグループ
                        case (int)DataSetSlot.DsChannelGroup:
                            switch (gpIndex)
                            {
                                //------------------------------
                                case (int)GPanelSlot.GpanMailLogger:
                                    // The window count comes from TOTAL_SUB_PANEL_MAX (16) while
                                    // the grid is 1 × 4.
                                    GraphCom.GPanelConfig[gp].XNum = 1;
                                    GraphCom.GPanelConfig[gp].YNum = 4;
                                    GraphCom.GPanelConfig[gp].WinNum = TOTAL_SUB_PANEL_MAX;
                                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;
                                    // Spacing and background are set on all 64 entries. The
                                    // channel mapping below covers only the first 16.
                                    for (i = 0; i < chMax; i++)
                                    {
                                        GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                                    }
                                    // Entry j plots channel j for j = 0 to 15 in blue, each with a
                                    // degrees-Celsius bottom axis.
                                    for (j = 0 ; j<TOTAL_SUB_PANEL_MAX; j++ )
                                    {
                                        GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                                        GraphCom.GraphConfig[gp, j].LgYChannel[0] = j;
                                        GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                                        // Every entry takes its legend unit from channel 0, so all
                                        // 16 windows are labeled with channel 0's unit.
                                        GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 0].Unit;
                                        GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 0].UnitSymbol;

                                        GraphCom.GraphConfig[gp, j].BgUnit = (int)enumUnitSymbol.degC;
                                        GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(
                                            (int)enumUnitCategory.temperature, GraphCom.GraphConfig[gp, j].BgUnit);
                                        GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                                        GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                                        GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;
                                    }
                                    break;
                                //------------------------------
                                case (int)GPanelSlot.GPanNetJica1L:
                                    // Digital readout on entry 0 with the DigitalCtrlBackColor
                                    // background.
                                    GraphCom.GraphConfig[gp, 0].DigitalValueOn = 1;
                                    GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].MarkerSize = 12;
                                    GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].LineSize = 18;
                                    GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].MarkerColor = Color.White;
                                    GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].LineColor = Color.LightGoldenrodYellow;
                                    GraphCom.GraphConfig[gp, 0].BackColor = ComBaseConfig.DigitalCtrlBackColor;
                                    GraphCom.GraphConfig[gp, 0].XDivNum = 1;
                                    // LgYChannelNum and the loop bound below both come from
                                    // TOTAL_SUB_PANEL_MAX, so the channel count and the filled
                                    // slots stay equal: channels 0 to 15.
                                    GraphCom.GraphConfig[gp, 0].LgYChannelNum = TOTAL_SUB_PANEL_MAX;
                                    for (i=0 ; i < TOTAL_SUB_PANEL_MAX ; i++ )
                                    {
                                        GraphCom.GraphConfig[gp, 0].LgYChannel[i] = i;
                                    }
                                    break;
                            }
                            break;
                        default:
                            // Standard fallback layout for datasets other than ChannelGroup.
                            GraphCom.GPanelConfig[gp].XNum = 1;
                            GraphCom.GPanelConfig[gp].YNum = 8;
                            GraphCom.GPanelConfig[gp].WinNum = 32;
                            GraphCom.GPanelConfig[gp].MessageBoxOn = true;
                            for (i = 0; i < chMax; i++)
                            {
                                GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                                GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                                GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                                GraphCom.GraphConfig[gp, i].LgYChannelNum = 1;
                                GraphCom.GraphConfig[gp, i].LgYChannel[0] = i;
                                GraphCom.GraphConfig[gp, i].LChannnelDraw[0].LineColor = Color.Blue;
                                GraphCom.GraphConfig[gp, i].LgUnit = MsrChannel.DataChannel[gHandle, i].Unit;
                                GraphCom.GraphConfig[gp, i].LgUnitSymbol = MsrChannel.DataChannel[gHandle, i].UnitSymbol;
                            }
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// For most data types this matches the Model01 variant. For NetJicaLogger the ChannelGroup
        /// panels depend on ModelNumberSub, and the fallback for other datasets loops over the
        /// group's actual ChannelNum rather than a fixed 64.
        /// </summary>
        public static void SetupGpanelConfigCustomModel03(int dsHandle, int gpIndex)
        {
            // The channel-group handle supplies the units and, in the fallback, the channel count.
            int gHandle = clsDataset.Datasets[dsHandle].ChannelGroupHandle;

            int gp = gpIndex;
            // ch holds the first channel of each four-channel group in the ModelNumberSub 0
            // layouts.
            int i, j, ch;
            int chMax = 64;

            switch (clsDataset.Datasets[dsHandle].DataType)
            {
                //------------------------------------------------------------
                // ハイパスフィルター/波形合成
                case (int)enumDsDataType.SimWav:
                    // The standard data types below repeat the Model01 settings.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 8;
                    GraphCom.GPanelConfig[gp].WinNum = 32;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;
                    for (i = 0; i < chMax; i++)
                    {

                        GraphCom.GraphConfig[gp, i].LegendSpace = 190;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                        GraphCom.GraphConfig[gp, i].LgYChannelNum = 1;
                        GraphCom.GraphConfig[gp, i].LgYChannel[0] = i;
                        GraphCom.GraphConfig[gp, i].LChannnelDraw[0].LineColor = Color.Blue;
                        GraphCom.GraphConfig[gp, i].LgUnit = MsrChannel.DataChannel[gHandle, i].Unit;
                        GraphCom.GraphConfig[gp, i].LgUnitSymbol = MsrChannel.DataChannel[gHandle, i].UnitSymbol;
                    }
                    break;
                //------------------------------------------------------------
                // ネーチャー観測
                case (int)enumDsDataType.Nature:
                case (int)enumDsDataType.Recorder:
                case (int)enumDsDataType.Filter:
                case (int)enumDsDataType.FFT:
                case (int)enumDsDataType.Oscilloscope:
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 4;
                    GraphCom.GPanelConfig[gp].WinNum = 96;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;

                    for (i = 0; i < chMax; i++)
                    {
                        GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                        GraphCom.GraphConfig[gp, i].LgYChannelNum = 1;
                        GraphCom.GraphConfig[gp, i].LgYChannel[0] = i;
                        GraphCom.GraphConfig[gp, i].LChannnelDraw[0].LineColor = Color.Blue;
                        GraphCom.GraphConfig[gp, i].LgUnit = MsrChannel.DataChannel[gHandle, i].Unit;
                        GraphCom.GraphConfig[gp, i].LgUnitSymbol = MsrChannel.DataChannel[gHandle, i].UnitSymbol;
                    }
                    break;
                //------------------------------------------------------------
                // ロガー
                case (int)enumDsDataType.Logger:
                    // Logger: single window with channel 0 and a degrees-Celsius bottom axis.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 1;
                    GraphCom.GPanelConfig[gp].WinNum = 1;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;

                    for (i = 0; i < chMax; i++)
                    {
                        GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                    }
                    j = 0;
                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 0;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 0].Unit;
                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 0].UnitSymbol;

                    GraphCom.GraphConfig[gp, j].BgUnit = (int)enumUnitSymbol.degC;
                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(
                        (int)enumUnitCategory.temperature, GraphCom.GraphConfig[gp, j].BgUnit);
                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;

                    break;
                //------------------------------------------------------------
                // ロガー（２項目）
                case (int)enumDsDataType.LoggerDual:
                    // LoggerDual: channels 0 and 1 with interval-based bottom units.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 2;
                    GraphCom.GPanelConfig[gp].WinNum = 2;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;

                    for (i = 0; i < chMax; i++)
                    {
                        GraphCom.GraphConfig[gp, i].LegendSpace = 180;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                    }
                    j = 0;
                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 0;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 0].Unit;
                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 0].UnitSymbol;
                    GraphCom.GraphConfig[gp, j].BgUnit = MsrChannel.GDataChannel[gHandle].IntervalUnit;
                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrChannel.GDataChannel[gHandle].IntervalSymbol;
                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;


                    j = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 1;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 1].Unit;
                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 1].UnitSymbol;
                    GraphCom.GraphConfig[gp, j].BgUnit = MsrChannel.GDataChannel[gHandle].IntervalUnit;
                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrChannel.GDataChannel[gHandle].IntervalSymbol;
                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;

                    break;


                //------------------------------------------------------------
                // Omuron
                case (int)enumDsDataType.Omuron:
                    // Omuron: single window, same settings as Logger.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 1;
                    GraphCom.GPanelConfig[gp].WinNum = 1;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;

                    for (i = 0; i < chMax; i++)
                    {
                        GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                    }
                    j = 0;
                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 0;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 0].Unit;
                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 0].UnitSymbol;
                    GraphCom.GraphConfig[gp, j].BgUnit = (int)enumUnitSymbol.degC;
                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(
                        (int)enumUnitCategory.temperature, GraphCom.GraphConfig[gp, j].BgUnit);
                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;

                    break;

                //------------------------------------------------------------
                // NetMonitor
                case (int)enumDsDataType.NetMonitor:
                    // NetMonitor: single window, same settings as Logger.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 1;
                    GraphCom.GPanelConfig[gp].WinNum = 1;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;

                    for (i = 0; i < chMax; i++)
                    {
                        GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                    }
                    j = 0;
                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 0;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 0].Unit;
                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 0].UnitSymbol;
                    GraphCom.GraphConfig[gp, j].BgUnit = (int)enumUnitSymbol.degC;
                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(
                        (int)enumUnitCategory.temperature, GraphCom.GraphConfig[gp, j].BgUnit);
                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;

                    break;

                //------------------------------
                // データセット固有
                case (int)enumDsDataType.NetJicaLogger:
                    // ChannelGroup gets sub-model-dependent panels. Other datasets use the
                    // ChannelNum-bounded fallback.
                    switch (dsHandle)
                    {
                        //------------------------------
                        // チャンネルグループ
                        case (int)DataSetSlot.DsChannelGroup:
                            // Three named panel slots plus index 3 are handled. Any other index
                            // leaves its panel unchanged.
                            switch (gpIndex)
                            {
                                //------------------------------
                                case (int)GPanelSlot.GPanNetJica1H:
                                    // Sub 0: one column of 4 rows, 8 windows of 4 channels each.
                                    // Sub 1: one column of 8 rows, 64 single-channel windows.
                                    // Other sub values leave this panel unchanged.
                                    if (ModelNumberSub == 0)
                                    {
                                        GraphCom.GPanelConfig[gp].XNum = 1;
                                        GraphCom.GPanelConfig[gp].YNum = 4;
                                        GraphCom.GPanelConfig[gp].WinNum = 8;
                                        GraphCom.GPanelConfig[gp].MessageBoxOn = true;
                                        for (i = 0; i < chMax; i++)
                                        {
                                            // Five X divisions on all 64 entries in the sub-0
                                            // layout.
                                            GraphCom.GraphConfig[gp, i].XDivNum = 5;
                                            GraphCom.GraphConfig[gp, i].LegendSpace = 180;
                                            GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                                            GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                                        }
                                        // Entry j plots channels 4j to 4j+3; for example, j = 2
                                        // gives channels 8, 9, 10 and 11. Over j = 0 to 7 this
                                        // covers channels 0 to 31.
                                        for (j = 0; j < 8; j++ )
                                        {
                                            ch = j * 4;
                                            GraphCom.GraphConfig[gp, j].LgYChannelNum = 4;
                                            GraphCom.GraphConfig[gp, j].LgYChannel[0] = ch;
                                            GraphCom.GraphConfig[gp, j].LgYChannel[1] = ch+1;
                                            GraphCom.GraphConfig[gp, j].LgYChannel[2] = ch+2;
                                            GraphCom.GraphConfig[gp, j].LgYChannel[3] = ch+3;
                                            // Four line colors (blue, red, green, brown) match the
                                            // four channels in each window.
                                            GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                                            GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                                            GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                                            GraphCom.GraphConfig[gp, j].LChannnelDraw[3].LineColor = Color.Brown;
                                            // The legend unit comes from the first channel of each
                                            // group of four.
                                            GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle,
                                                ch].Unit;
                                            GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle,
                                                ch].UnitSymbol;
                                            GraphCom.GraphConfig[gp, j].BgUnit = (int)enumUnitSymbol.degC;
                                            GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(
                                                (int)enumUnitCategory.temperature, GraphCom.GraphConfig[gp, j].BgUnit);
                                            GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                                            GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                                            GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;
                                        }
                                    }
                                    else if (ModelNumberSub == 1)
                                    {
                                        // Sub 1: 64 single-channel windows, one per channel, with
                                        // 10 X divisions.
                                        GraphCom.GPanelConfig[gp].XNum = 1;
                                        GraphCom.GPanelConfig[gp].YNum = 8;
                                        GraphCom.GPanelConfig[gp].WinNum = 64;
                                        GraphCom.GPanelConfig[gp].MessageBoxOn = true;
                                        for (i = 0; i < chMax; i++)
                                        {
                                            GraphCom.GraphConfig[gp, i].XDivNum = 10;
                                            GraphCom.GraphConfig[gp, i].LegendSpace = 180;
                                            GraphCom.GraphConfig[gp, i].LeftSpace = 50 ;
                                            GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                                        }
                                        for (j = 0; j < 64; j++)
                                        {
                                            
                                            GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                                            GraphCom.GraphConfig[gp, j].LgYChannel[0] = j;
                                            GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                                            // In this layout every entry takes its legend unit
                                            // from channel 0, so all 64 windows carry channel 0's
                                            // unit label.
                                            GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle,
                                                0].Unit;
                                            GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle,
                                                0].UnitSymbol;
                                            GraphCom.GraphConfig[gp, j].BgUnit = (int)enumUnitSymbol.degC;
                                            GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(
                                                (int)enumUnitCategory.temperature, GraphCom.GraphConfig[gp, j].BgUnit);
                                            GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                                            GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                                            GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;
                                        }
                                    }
                                    break;

                                case (int)GPanelSlot.GPanNetJica1L:
                                    // Panel 1L follows the same ModelNumberSub choice. Sub 0 plots
                                    // the upper half of the channels as graphs, and sub 1 shows
                                    // all 64 as a digital readout.
                                    if (ModelNumberSub == 0)
                                    {
                                        GraphCom.GPanelConfig[gp].XNum = 1;
                                        GraphCom.GPanelConfig[gp].YNum = 4;
                                        GraphCom.GPanelConfig[gp].WinNum = 8;
                                        GraphCom.GPanelConfig[gp].MessageBoxOn = true;
                                        for (i = 0; i < chMax; i++)
                                        {
                                            GraphCom.GraphConfig[gp, i].XDivNum = 5;
                                            GraphCom.GraphConfig[gp, i].LegendSpace = 180;
                                            // Left margin 40 here, against 50 for panel 1H, with
                                            // the same legend space of 180.
                                            GraphCom.GraphConfig[gp, i].LeftSpace = 40;
                                            GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                                        }
                                        for (j = 0; j < 8; j++)
                                        {
                                            // Offset of 32: entry j plots channels 32+4j to 35+4j;
                                            // for example, j = 7 gives 60 to 63. This panel
                                            // therefore covers channels 32 to 63 while panel 1H
                                            // covers 0 to 31.
                                            ch = 32 + j * 4;
                                            GraphCom.GraphConfig[gp, j].LgYChannelNum = 4;
                                            GraphCom.GraphConfig[gp, j].LgYChannel[0] = ch;
                                            GraphCom.GraphConfig[gp, j].LgYChannel[1] = ch + 1;
                                            GraphCom.GraphConfig[gp, j].LgYChannel[2] = ch + 2;
                                            GraphCom.GraphConfig[gp, j].LgYChannel[3] = ch + 3;
                                            GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                                            GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                                            GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                                            GraphCom.GraphConfig[gp, j].LChannnelDraw[3].LineColor = Color.Brown;

                                            GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle,
                                                ch].Unit;
                                            GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle,
                                                ch].UnitSymbol;
                                            GraphCom.GraphConfig[gp, j].BgUnit = (int)enumUnitSymbol.degC;
                                            GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(
                                                (int)enumUnitCategory.temperature, GraphCom.GraphConfig[gp, j].BgUnit);
                                            GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                                            GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                                            GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;
                                        }
                                    }
                                    else if (ModelNumberSub == 1)
                                    {

                                        // Sub 1: digital readout on entry 0 of all 64 channels
                                        // with 2 X divisions, on the DigitalCtrlBackColor
                                        // background.
                                        GraphCom.GraphConfig[gp, 0].DigitalValueOn = 1;
                                        GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].MarkerSize = 12;
                                        GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].LineSize = 18;
                                        GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].MarkerColor = Color.White;
                                        GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].LineColor = Color.LightGoldenrodYellow;
                                        GraphCom.GraphConfig[gp, 0].BackColor = ComBaseConfig.DigitalCtrlBackColor;
                                        GraphCom.GraphConfig[gp, 0].XDivNum = 2;
                                        GraphCom.GraphConfig[gp, 0].LgYChannelNum = 64;
                                        // Slot i holds channel i, so LgYChannel needs at least 64
                                        // slots.
                                        for (i = 0 ; i<64; i++)
                                        {
                                            GraphCom.GraphConfig[gp, 0].LgYChannel[i] = i;
                                        }

                                    }
                                    break;
                                //------------------------------
                                case (int)GPanelSlot.GPanNetJicaD:
                                    // Panel D: a digital readout of channels 0 to 63 on entry 0,
                                    // set the same way for every ModelNumberSub.
                                    GraphCom.GraphConfig[gp, 0].DigitalValueOn = 1;
                                    GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].MarkerSize = 12;
                                    GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].LineSize = 18;
                                    GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].MarkerColor = Color.White;
                                    GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].LineColor = Color.LightGoldenrodYellow;
                                    GraphCom.GraphConfig[gp, 0].BackColor = ComBaseConfig.DigitalCtrlBackColor;
                                    GraphCom.GraphConfig[gp, 0].XDivNum = 2;
                                    GraphCom.GraphConfig[gp, 0].LgYChannelNum = 64;
                                    for (i =0 ; i<64; i++)
                                    {
                                        GraphCom.GraphConfig[gp, 0].LgYChannel[i] = i;
                                    }
                                    break;
                                //------------------------------
                                case 3:
                                    // Panel index 3 is matched by its number rather than a
                                    // GPanelSlot name. It shows channels 32 to 63 on a digital
                                    // readout and leaves XDivNum as it was.
                                    GraphCom.GraphConfig[gp, 0].DigitalValueOn = 1;
                                    GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].MarkerSize = 12;
                                    GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].LineSize = 18;
                                    GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].MarkerColor = Color.White;
                                    GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].LineColor = Color.LightGoldenrodYellow;
                                    GraphCom.GraphConfig[gp, 0].BackColor = ComBaseConfig.DigitalCtrlBackColor;
                                    GraphCom.GraphConfig[gp, 0].LgYChannelNum = 32;
                                    for (i = 0; i < 32; i++)
                                    {
                                        // Slot i holds channel 32 + i, so slot 0 is channel 32 and
                                        // slot 31 is channel 63.
                                        GraphCom.GraphConfig[gp, 0].LgYChannel[i] = 32 + i;
                                    }
                                    break;

                            }
                            break;
                        default:
                            //------------------------------
                            // 標準
                            GraphCom.GPanelConfig[gp].XNum = 1;
                            // Standard layout for datasets other than ChannelGroup: 8 rows, 32
                            // windows.
                            GraphCom.GPanelConfig[gp].YNum = 8;
                            GraphCom.GPanelConfig[gp].WinNum = 32;
                            GraphCom.GPanelConfig[gp].MessageBoxOn = true;
                            // The loop bound is the group's ChannelNum, so a group of, for
                            // example, 20 channels configures entries 0 to 19 and leaves the rest
                            // as they were.
                            for (i = 0; i < MsrChannel.GDataChannel[gHandle].ChannelNum ; i++)
                            {
                                GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                                GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                                GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                                GraphCom.GraphConfig[gp, i].LgYChannelNum = 1;
                                GraphCom.GraphConfig[gp, i].LgYChannel[0] = i;
                                GraphCom.GraphConfig[gp, i].LChannnelDraw[0].LineColor = Color.Blue;
                                GraphCom.GraphConfig[gp, i].LgUnit = MsrChannel.DataChannel[gHandle, i].Unit;
                                GraphCom.GraphConfig[gp, i].LgUnitSymbol = MsrChannel.DataChannel[gHandle, i].UnitSymbol;
                            }
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// For most data types this matches the Model01 variant. For NetJicaLogger the ChannelGroup
        /// gets an eight-channel graph panel (GPanIta1H) and an eight-channel digital readout
        /// (GPanIta1L). The DsIsh01 dataset is left unchanged, and other datasets loop over the
        /// group's ChannelNum.
        /// </summary>
        public static void SetupGpanelConfigCustomModel05(int dsHandle, int gpIndex)
        {
            int gHandle = clsDataset.Datasets[dsHandle].ChannelGroupHandle;
            int gp = gpIndex;
            int i, j;
            int chMax = 64;

            switch (clsDataset.Datasets[dsHandle].DataType)
            {
                //------------------------------------------------------------
                // ハイパスフィルター/波形合成
                case (int)enumDsDataType.SimWav:
                    // The standard data types below repeat the Model01 settings.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 8;
                    GraphCom.GPanelConfig[gp].WinNum = 32;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;
                    for (i = 0; i < chMax; i++)
                    {

                        GraphCom.GraphConfig[gp, i].LegendSpace = 190;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                        GraphCom.GraphConfig[gp, i].LgYChannelNum = 1;
                        GraphCom.GraphConfig[gp, i].LgYChannel[0] = i;
                        GraphCom.GraphConfig[gp, i].LChannnelDraw[0].LineColor = Color.Blue;
                        GraphCom.GraphConfig[gp, i].LgUnit = MsrChannel.DataChannel[gHandle, i].Unit;
                        GraphCom.GraphConfig[gp, i].LgUnitSymbol = MsrChannel.DataChannel[gHandle, i].UnitSymbol;
                    }
                    break;
                //------------------------------------------------------------
                // ネーチャー観測
                case (int)enumDsDataType.Nature:
                case (int)enumDsDataType.Recorder:
                case (int)enumDsDataType.Filter:
                case (int)enumDsDataType.FFT:
                case (int)enumDsDataType.Oscilloscope:
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 4;
                    GraphCom.GPanelConfig[gp].WinNum = 96;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;

                    for (i = 0; i < chMax; i++)
                    {
                        GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                        GraphCom.GraphConfig[gp, i].LgYChannelNum = 1;
                        GraphCom.GraphConfig[gp, i].LgYChannel[0] = i;
                        GraphCom.GraphConfig[gp, i].LChannnelDraw[0].LineColor = Color.Blue;
                        GraphCom.GraphConfig[gp, i].LgUnit = MsrChannel.DataChannel[gHandle, i].Unit;
                        GraphCom.GraphConfig[gp, i].LgUnitSymbol = MsrChannel.DataChannel[gHandle, i].UnitSymbol;
                    }
                    break;
                //------------------------------------------------------------
                // ロガー
                case (int)enumDsDataType.Logger:
                    // Logger: single window with channel 0 and a degrees-Celsius bottom axis.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 1;
                    GraphCom.GPanelConfig[gp].WinNum = 1;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;

                    for (i = 0; i < chMax; i++)
                    {
                        GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                    }
                    j = 0;
                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 0;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 0].Unit;
                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 0].UnitSymbol;

                    GraphCom.GraphConfig[gp, j].BgUnit = (int)enumUnitSymbol.degC;
                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(
                        (int)enumUnitCategory.temperature, GraphCom.GraphConfig[gp, j].BgUnit);
                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;

                    break;
                //------------------------------------------------------------
                // ロガー（２項目）
                case (int)enumDsDataType.LoggerDual:
                    // LoggerDual: channels 0 and 1 with interval-based bottom units.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 2;
                    GraphCom.GPanelConfig[gp].WinNum = 2;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;

                    for (i = 0; i < chMax; i++)
                    {
                        GraphCom.GraphConfig[gp, i].LegendSpace = 180;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                    }
                    j = 0;
                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 0;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 0].Unit;
                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 0].UnitSymbol;
                    GraphCom.GraphConfig[gp, j].BgUnit = MsrChannel.GDataChannel[gHandle].IntervalUnit;
                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrChannel.GDataChannel[gHandle].IntervalSymbol;
                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;


                    j = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 1;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 1].Unit;
                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 1].UnitSymbol;
                    GraphCom.GraphConfig[gp, j].BgUnit = MsrChannel.GDataChannel[gHandle].IntervalUnit;
                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrChannel.GDataChannel[gHandle].IntervalSymbol;
                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;

                    break;


                //------------------------------------------------------------
                // Omuron
                case (int)enumDsDataType.Omuron:
                    // Omuron: single window, same settings as Logger.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 1;
                    GraphCom.GPanelConfig[gp].WinNum = 1;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;

                    for (i = 0; i < chMax; i++)
                    {
                        GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                    }
                    j = 0;
                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 0;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 0].Unit;
                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 0].UnitSymbol;
                    GraphCom.GraphConfig[gp, j].BgUnit = (int)enumUnitSymbol.degC;
                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(
                        (int)enumUnitCategory.temperature, GraphCom.GraphConfig[gp, j].BgUnit);
                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;

                    break;

                //------------------------------------------------------------
                // NetMonitor
                case (int)enumDsDataType.NetMonitor:
                    // NetMonitor: single window, same settings as Logger.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 1;
                    GraphCom.GPanelConfig[gp].WinNum = 1;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;

                    for (i = 0; i < chMax; i++)
                    {
                        GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                    }
                    j = 0;
                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 0;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 0].Unit;
                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 0].UnitSymbol;
                    GraphCom.GraphConfig[gp, j].BgUnit = (int)enumUnitSymbol.degC;
                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(
                        (int)enumUnitCategory.temperature, GraphCom.GraphConfig[gp, j].BgUnit);
                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;

                    break;

                //------------------------------
                // データセット固有
                case (int)enumDsDataType.NetJicaLogger:
                    // Three kinds of dataset: ChannelGroup with the Ita panels, DsIsh01 with no
                    // change, and all others with the ChannelNum-bounded fallback.
                    switch (dsHandle)
                    {
                        //------------------------------
                        // チャンネルグループ
                        case (int)DataSetSlot.DsChannelGroup:
                            // Only the two Ita panel slots are handled. Other panel indexes of the
                            // ChannelGroup are left unchanged.
                            switch (gpIndex)
                            {
                                //------------------------------
                                case (int)GPanelSlot.GPanIta1H:
                                    // Panel Ita1H: one column of 4 rows with WinNum 96. All 64
                                    // entries get 10 X divisions and legend 180. Entries 0 to 7
                                    // plot channels 0 to 7.
                                    GraphCom.GPanelConfig[gp].XNum = 1;
                                    GraphCom.GPanelConfig[gp].YNum = 4;
                                    GraphCom.GPanelConfig[gp].WinNum = 96;
                                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;
                                    for (i = 0; i < chMax; i++)
                                    {
                                        GraphCom.GraphConfig[gp, i].XDivNum = 10;
                                        GraphCom.GraphConfig[gp, i].LegendSpace = 180;
                                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                                    }
                                    // Entry j plots channel j in indigo for j = 0 to 7, each with
                                    // its own unit and a degrees-Celsius bottom axis.
                                    for (j = 0; j < 8; j++)
                                    {
                                        GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                                        GraphCom.GraphConfig[gp, j].LgYChannel[0] = j;
                                        GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Indigo;
                                        GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle,
                                            j].Unit;
                                        GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle,
                                            j].UnitSymbol;

                                        GraphCom.GraphConfig[gp, j].BgUnit = (int)enumUnitSymbol.degC;
                                        GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(
                                            (int)enumUnitCategory.temperature, GraphCom.GraphConfig[gp, j].BgUnit);
                                        GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                                        GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                                        GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;
                                    }
                                    break;

                                case (int)GPanelSlot.GPanIta1L:
                                    // Digital readout of channels 0 to 7 on entry 0, matching the
                                    // eight graph windows, on the DigitalCtrlBackColor background.
                                    GraphCom.GraphConfig[gp, 0].DigitalValueOn = 1;
                                    GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].MarkerSize = 12;
                                    GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].LineSize = 18;
                                    GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].MarkerColor = Color.White;
                                    GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].LineColor = Color.LightGoldenrodYellow;
                                    GraphCom.GraphConfig[gp, 0].BackColor = ComBaseConfig.DigitalCtrlBackColor;
                                    GraphCom.GraphConfig[gp, 0].XDivNum = 1;
                                    GraphCom.GraphConfig[gp, 0].LgYChannelNum = 8;
                                    // Slot i holds channel i for i = 0 to 7.
                                    for (i =0 ; i<8; i++)
                                    {
                                        GraphCom.GraphConfig[gp, 0].LgYChannel[i] = i;
                                    }
                                    break;

                            }
                            break;
                        // DsIsh01 breaks without any change, so its panels keep their previous
                        // configuration instead of receiving the fallback layout.
                        case (int)DataSetSlot.DsIsh01:
                            break;

                        default:
                            // Fallback bounded by the group's ChannelNum, as in the Model03
                            // variant.
                            GraphCom.GPanelConfig[gp].XNum = 1;
                            GraphCom.GPanelConfig[gp].YNum = 8;
                            GraphCom.GPanelConfig[gp].WinNum = 32;
                            GraphCom.GPanelConfig[gp].MessageBoxOn = true;
                            for (i = 0; i < MsrChannel.GDataChannel[gHandle].ChannelNum; i++)
                            {
                                GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                                GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                                GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                                GraphCom.GraphConfig[gp, i].LgYChannelNum = 1;
                                GraphCom.GraphConfig[gp, i].LgYChannel[0] = i;
                                GraphCom.GraphConfig[gp, i].LChannnelDraw[0].LineColor = Color.Blue;
                                GraphCom.GraphConfig[gp, i].LgUnit = MsrChannel.DataChannel[gHandle, i].Unit;
                                GraphCom.GraphConfig[gp, i].LgUnitSymbol = MsrChannel.DataChannel[gHandle, i].UnitSymbol;
                            }
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Same structure as the Model05 variant, with legend space 200 for the five-type group and
        /// nine channels on the Ita panels. Their graph windows also go through
        /// DaqControl.InitialGraphConfigLeft and then get a date-time bottom axis set locally.
        /// </summary>
        public static void SetupGpanelConfigCustomModel07(int dsHandle, int gpIndex)
        {
            int gHandle = clsDataset.Datasets[dsHandle].ChannelGroupHandle;
            int gp = gpIndex;
            int i, j;
            int chMax = 64;

            switch (clsDataset.Datasets[dsHandle].DataType)
            {
                //------------------------------------------------------------
                // ハイパスフィルター/波形合成
                case (int)enumDsDataType.SimWav:
                    // SimWav matches the other variants: 8 rows, 32 windows, legend 190.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 8;
                    GraphCom.GPanelConfig[gp].WinNum = 32;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;
                    for (i = 0; i < chMax; i++)
                    {

                        GraphCom.GraphConfig[gp, i].LegendSpace = 190;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                        GraphCom.GraphConfig[gp, i].LgYChannelNum = 1;
                        GraphCom.GraphConfig[gp, i].LgYChannel[0] = i;
                        GraphCom.GraphConfig[gp, i].LChannnelDraw[0].LineColor = Color.Blue;
                        GraphCom.GraphConfig[gp, i].LgUnit = MsrChannel.DataChannel[gHandle, i].Unit;
                        GraphCom.GraphConfig[gp, i].LgUnitSymbol = MsrChannel.DataChannel[gHandle, i].UnitSymbol;
                    }
                    break;
                //------------------------------------------------------------
                // ネーチャー観測
                case (int)enumDsDataType.Nature:
                case (int)enumDsDataType.Recorder:
                case (int)enumDsDataType.Filter:
                case (int)enumDsDataType.FFT:
                case (int)enumDsDataType.Oscilloscope:
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 4;
                    GraphCom.GPanelConfig[gp].WinNum = 96;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;

                    for (i = 0; i < chMax; i++)
                    {
                        // Legend space 200 here, where the other model variants use 140 for this
                        // group of types.
                        GraphCom.GraphConfig[gp, i].LegendSpace = 200;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                        GraphCom.GraphConfig[gp, i].LgYChannelNum = 1;
                        GraphCom.GraphConfig[gp, i].LgYChannel[0] = i;
                        GraphCom.GraphConfig[gp, i].LChannnelDraw[0].LineColor = Color.Blue;
                        GraphCom.GraphConfig[gp, i].LgUnit = MsrChannel.DataChannel[gHandle, i].Unit;
                        GraphCom.GraphConfig[gp, i].LgUnitSymbol = MsrChannel.DataChannel[gHandle, i].UnitSymbol;
                    }
                    break;
                //------------------------------------------------------------
                // ロガー
                case (int)enumDsDataType.Logger:
                    // Logger: single window with channel 0 and a degrees-Celsius bottom axis.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 1;
                    GraphCom.GPanelConfig[gp].WinNum = 1;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;

                    for (i = 0; i < chMax; i++)
                    {
                        GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                    }
                    j = 0;
                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 0;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 0].Unit;
                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 0].UnitSymbol;

                    GraphCom.GraphConfig[gp, j].BgUnit = (int)enumUnitSymbol.degC;
                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(
                        (int)enumUnitCategory.temperature, GraphCom.GraphConfig[gp, j].BgUnit);
                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;

                    break;
                //------------------------------------------------------------
                // ロガー（２項目）
                case (int)enumDsDataType.LoggerDual:
                    // LoggerDual: channels 0 and 1 with interval-based bottom units.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 2;
                    GraphCom.GPanelConfig[gp].WinNum = 2;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;

                    for (i = 0; i < chMax; i++)
                    {
                        GraphCom.GraphConfig[gp, i].LegendSpace = 180;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                    }
                    j = 0;
                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 0;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 0].Unit;
                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 0].UnitSymbol;
                    GraphCom.GraphConfig[gp, j].BgUnit = MsrChannel.GDataChannel[gHandle].IntervalUnit;
                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrChannel.GDataChannel[gHandle].IntervalSymbol;
                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;


                    j = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 1;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 1].Unit;
                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 1].UnitSymbol;
                    GraphCom.GraphConfig[gp, j].BgUnit = MsrChannel.GDataChannel[gHandle].IntervalUnit;
                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrChannel.GDataChannel[gHandle].IntervalSymbol;
                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;

                    break;


                //------------------------------------------------------------
                // Omuron
                case (int)enumDsDataType.Omuron:
                    // Omuron: single window, same settings as Logger.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 1;
                    GraphCom.GPanelConfig[gp].WinNum = 1;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;

                    for (i = 0; i < chMax; i++)
                    {
                        GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                    }
                    j = 0;
                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 0;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 0].Unit;
                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 0].UnitSymbol;
                    GraphCom.GraphConfig[gp, j].BgUnit = (int)enumUnitSymbol.degC;
                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(
                        (int)enumUnitCategory.temperature, GraphCom.GraphConfig[gp, j].BgUnit);
                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;

                    break;

                //------------------------------------------------------------
                // NetMonitor
                case (int)enumDsDataType.NetMonitor:
                    // NetMonitor: single window, same settings as Logger.
                    GraphCom.GPanelConfig[gp].XNum = 1;
                    GraphCom.GPanelConfig[gp].YNum = 1;
                    GraphCom.GPanelConfig[gp].WinNum = 1;
                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;

                    for (i = 0; i < chMax; i++)
                    {
                        GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                    }
                    j = 0;
                    GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                    GraphCom.GraphConfig[gp, j].LgYChannel[0] = 0;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Blue;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[1].LineColor = Color.Red;
                    GraphCom.GraphConfig[gp, j].LChannnelDraw[2].LineColor = Color.Green;
                    GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle, 0].Unit;
                    GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle, 0].UnitSymbol;
                    GraphCom.GraphConfig[gp, j].BgUnit = (int)enumUnitSymbol.degC;
                    GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(
                        (int)enumUnitCategory.temperature, GraphCom.GraphConfig[gp, j].BgUnit);
                    GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                    GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                    GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;

                    break;

                //------------------------------
                // データセット固有
                case (int)enumDsDataType.NetJicaLogger:
                    // ChannelGroup gets the Ita panels, DsIsh01 is left unchanged, and other
                    // datasets use the ChannelNum-bounded fallback.
                    switch (dsHandle)
                    {
                        //------------------------------
                        // チャンネルグループ
                        case (int)DataSetSlot.DsChannelGroup:
                            switch (gpIndex)
                            {
                                //------------------------------
                                case (int)GPanelSlot.GPanIta1H:
                                    // Panel Ita1H: one column of 4 rows with WinNum 96. All 64
                                    // entries get 10 X divisions and legend 200.
                                    GraphCom.GPanelConfig[gp].XNum = 1;
                                    GraphCom.GPanelConfig[gp].YNum = 4;
                                    GraphCom.GPanelConfig[gp].WinNum = 96;
                                    GraphCom.GPanelConfig[gp].MessageBoxOn = true;
                                    for (i = 0; i < chMax; i++)
                                    {
                                        GraphCom.GraphConfig[gp, i].XDivNum = 10;
                                        GraphCom.GraphConfig[gp, i].LegendSpace = 200;
                                        GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                                        GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                                    }
                                    // Nine entries, channels 0 to 8, one more than the Model05
                                    // variant's eight. Each line is indigo with line size 2.
                                    for (j = 0; j < 9; j++)
                                    {
                                        GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                                        GraphCom.GraphConfig[gp, j].LgYChannel[0] = j;
                                        GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineColor = Color.Indigo;
                                        GraphCom.GraphConfig[gp, j].LChannnelDraw[0].LineSize = 2;
                                        GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[gHandle,
                                            j].Unit;
                                        GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[gHandle,
                                            j].UnitSymbol;
                                        // The entry is passed by ref, so the call can change any
                                        // field set just above. The bottom-axis assignments after
                                        // it run last and keep their values whatever the call
                                        // writes.
                                        DaqControl.InitialGraphConfigLeft(ref GraphCom.GraphConfig[gp, j], j, gHandle);
                                        // The bottom axis becomes a date-time grid in linear mode,
                                        // with a degrees-Celsius unit, base 0, division 1, 2
                                        // digits and a date-time division value of 3.
                                        GraphCom.GraphConfig[gp, j].BgType
                                            = GraphDef.enumGridType.DateTime;
                                        GraphCom.GraphConfig[gp, j].BgUnit = (int)enumUnitSymbol.degC;
                                        GraphCom.GraphConfig[gp, j].BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(
                                            (int)enumUnitCategory.temperature, GraphCom.GraphConfig[gp, j].BgUnit);
                                        GraphCom.GraphConfig[gp, j].BgMode = GraphDef.enumGridMode.Linear;
                                        GraphCom.GraphConfig[gp, j].BgLinearBaseValue = 0;
                                        GraphCom.GraphConfig[gp, j].BgLinearDivValue = 1;
                                        GraphCom.GraphConfig[gp, j].BgLineaDrawDigits = 2;
                                        GraphCom.GraphConfig[gp, j].BgDateTimeDiv = 3;

                                    }
                                    break;

                                case (int)GPanelSlot.GPanIta1L:
                                    // Digital readout of channels 0 to 8 on entry 0, matching the
                                    // nine graph windows, on the DigitalCtrlBackColor background.
                                    GraphCom.GraphConfig[gp, 0].DigitalValueOn = 1;
                                    GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].MarkerSize = 12;
                                    GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].LineSize = 18;
                                    GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].MarkerColor = Color.White;
                                    GraphCom.GraphConfig[gp, 0].LChannnelDraw[0].LineColor = Color.LightGoldenrodYellow;
                                    GraphCom.GraphConfig[gp, 0].BackColor = ComBaseConfig.DigitalCtrlBackColor;
                                    GraphCom.GraphConfig[gp, 0].XDivNum = 1;
                                    GraphCom.GraphConfig[gp, 0].LgYChannelNum = 9;
                                    // Slot i holds channel i for i = 0 to 8.
                                    for (i = 0; i < 9; i++)
                                    {
                                        GraphCom.GraphConfig[gp, 0].LgYChannel[i] = i;
                                    }
                                    break;
                            }
                            break;
                        // DsIsh01 is left unchanged, as in the Model05 variant.
                        case (int)DataSetSlot.DsIsh01:
                            break;

                        default:
                            GraphCom.GPanelConfig[gp].XNum = 1;
                            GraphCom.GPanelConfig[gp].YNum = 8;
                            GraphCom.GPanelConfig[gp].WinNum = 32;
                            GraphCom.GPanelConfig[gp].MessageBoxOn = true;
                            // Fallback bounded by the group's ChannelNum, as in the Model03 and
                            // Model05 variants.
                            for (i = 0; i < MsrChannel.GDataChannel[gHandle].ChannelNum; i++)
                            {
                                GraphCom.GraphConfig[gp, i].LegendSpace = 140;
                                GraphCom.GraphConfig[gp, i].LeftSpace = 50;
                                GraphCom.GraphConfig[gp, i].BackColor = Color.Snow;
                                GraphCom.GraphConfig[gp, i].LgYChannelNum = 1;
                                GraphCom.GraphConfig[gp, i].LgYChannel[0] = i;
                                GraphCom.GraphConfig[gp, i].LChannnelDraw[0].LineColor = Color.Blue;
                                GraphCom.GraphConfig[gp, i].LgUnit = MsrChannel.DataChannel[gHandle, i].Unit;
                                GraphCom.GraphConfig[gp, i].LgUnitSymbol = MsrChannel.DataChannel[gHandle, i].UnitSymbol;
                            }
                            break;
                    }
                    break;
            }
        }



        ///<summary>起動時のファイル読み込み定義</summary>
        public static bool LoadFileAllConfigInit(out string fname)
        {
            // Returns true on every path. Model007 returns the startup file path in fname; the other
            // model methods leave it as an empty string.
            fname = "";
            bool rc = true;

            // Model001 and unlisted values use the Model01 variant. Only the Model07 variant does
            // more than name a file: it runs channel initialization and then loads the startup
            // configuration.
            switch (ModelNumber)
            {
                case (int)LabdaqEnv.Departmental.Model001:
                default:
                    // fname is an out argument, so the variant must assign it and the empty value
                    // set above is replaced by the variant's value.
                    LoadFileAllConfigInitModel01(out fname);
                    break;

                case (int)LabdaqEnv.Departmental.Model002:
                    LoadFileAllConfigInitModel02(out fname);
                    break;

                case (int)LabdaqEnv.Departmental.Model003:
                    LoadFileAllConfigInitModel03(out fname);
                    break;

                case (int)LabdaqEnv.Departmental.Model004:
                    LoadFileAllConfigInitModel04(out fname);
                    break;

                case (int)LabdaqEnv.Departmental.Model005:
                    LoadFileAllConfigInitModel05(out fname);
                    break;

                case (int)LabdaqEnv.Departmental.Model006:
                    LoadFileAllConfigInitModel06(out fname);
                    break;

                case (int)LabdaqEnv.Departmental.Model007:
                    LoadFileAllConfigInitModel07(out fname);
                    break;
            }
            return (rc);
        }
        /// <summary>
        /// Sets fname to an empty string and nothing else, so for this model no startup file is
        /// named or loaded here.
        /// </summary>
        public static void LoadFileAllConfigInitModel01(out string fname)
        {
            fname = "";
        }
        /// <summary>
        /// Same as the Model01 variant: empty fname, no load.
        /// </summary>
        public static void LoadFileAllConfigInitModel02(out string fname)
        {
            fname = "";
        }
        /// <summary>
        /// Same as the Model01 variant: empty fname, no load.
        /// </summary>
        public static void LoadFileAllConfigInitModel04(out string fname)
        {
            fname = "";
        }
        /// <summary>
        /// Same as the Model01 variant: empty fname, no load.
        /// </summary>
        public static void LoadFileAllConfigInitModel06(out string fname)
        {
            fname = "";
        }
        /// <summary>
        /// Same as the Model01 variant: empty fname, no load.
        /// </summary>
        public static void LoadFileAllConfigInitModel03(out string fname)
        {
            fname = "";
        }
        /// <summary>
        /// Same as the Model01 variant: empty fname, no load.
        /// </summary>
        public static void LoadFileAllConfigInitModel05(out string fname)
        {
            fname = "";
        }
        /// <summary>
        /// Loads the Model007 startup configuration from SystemFolder joined with MSR_STARTUP_FNAME
        /// and reports that path through fname.
        /// </summary>
        public static void LoadFileAllConfigInitModel07(out string fname)
        {
            fname = "";
            // Channel setup goes through the ModelNumber dispatcher and runs before the load, so
            // values read from the file are applied on top of whatever that setup writes.
            InitialDaqChannelCustom();
            // Needs SetupAllFolder and MSR_STARTUP_FNAME to be set. SaveFileAllConfigInitModel07
            // writes this same path, so what is saved at exit is read on the next start.
            fname = SystemFolder + "\\" + MSR_STARTUP_FNAME;
            // DaqControl.LoadFileAllConfig reads the file at the full path.
            DaqControl.LoadFileAllConfig(fname);
        }

        ///<summary>終了時のファイル保存定義</summary>
        public static bool SaveFileAllConfigInit(out string fname)
        {
            // fname starts empty and each variant assigns the startup path. rc is never changed,
            // so the method returns true.
            fname = "";
            bool rc = true;

            // Every variant returns the same SystemFolder\MSR_STARTUP_FNAME path. Only the Model07
            // variant also writes the file, through DaqControl.SaveFileAllConfig; the others only
            // compute the path.
            switch (ModelNumber)
            {
                case (int)LabdaqEnv.Departmental.Model001:
                default:
                    // Model001 and unlisted ModelNumber values.
                    SaveFileAllConfigInitModel01(out fname);
                    break;

                case (int)LabdaqEnv.Departmental.Model002:
                    SaveFileAllConfigInitModel02(out fname);
                    break;

                case (int)LabdaqEnv.Departmental.Model003:
                    SaveFileAllConfigInitModel03(out fname);
                    break;

                case (int)LabdaqEnv.Departmental.Model004:
                    SaveFileAllConfigInitModel04(out fname);
                    break;

                case (int)LabdaqEnv.Departmental.Model005:
                    SaveFileAllConfigInitModel05(out fname);
                    break;

                case (int)LabdaqEnv.Departmental.Model006:
                    SaveFileAllConfigInitModel06(out fname);
                    break;

                case (int)LabdaqEnv.Departmental.Model007:
                    SaveFileAllConfigInitModel07(out fname);
                    break;
            }
            return (rc);
        }

        /// <summary>
        /// Computes the startup path only. No file is written by this method.
        /// </summary>
        public static void SaveFileAllConfigInitModel01(out string fname)
        {
            fname = SystemFolder + "\\" + MSR_STARTUP_FNAME;
        }

        /// <summary>
        /// Same as the Model01 variant: path only, no write.
        /// </summary>
        public static void SaveFileAllConfigInitModel02(out string fname)
        {
            fname = SystemFolder + "\\" + MSR_STARTUP_FNAME;
        }

        /// <summary>
        /// Same as the Model01 variant: path only, no write.
        /// </summary>
        public static void SaveFileAllConfigInitModel04(out string fname)
        {
            fname = SystemFolder + "\\" + MSR_STARTUP_FNAME;
        }

        /// <summary>
        /// Same as the Model01 variant: path only, no write.
        /// </summary>
        public static void SaveFileAllConfigInitModel06(out string fname)
        {
            fname = SystemFolder + "\\" + MSR_STARTUP_FNAME;
        }

        /// <summary>
        /// Same as the Model01 variant: path only, no write.
        /// </summary>
        public static void SaveFileAllConfigInitModel03(out string fname)
        {
            fname = SystemFolder + "\\" + MSR_STARTUP_FNAME;
        }

        /// <summary>
        /// Same as the Model01 variant: path only, no write.
        /// </summary>
        public static void SaveFileAllConfigInitModel05(out string fname)
        {
            fname = SystemFolder + "\\" + MSR_STARTUP_FNAME;
        }
        /// <summary>
        /// Writes the startup configuration to the path that LoadFileAllConfigInitModel07 reads, so
        /// settings saved here are loaded on the next Model007 start.
        /// </summary>
        public static void SaveFileAllConfigInitModel07(out string fname)
        {
            fname = SystemFolder + "\\" + MSR_STARTUP_FNAME;
            // Writing is delegated to DaqControl.SaveFileAllConfig with the full path.
            DaqControl.SaveFileAllConfig(fname);
        }

    }
}
