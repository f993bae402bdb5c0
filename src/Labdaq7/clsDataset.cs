/*
 * Keeps a fixed table of 32 dataset slots, each tying a data source (a loaded file, a generated
 * signal, a result built from another dataset's channel, or an AD source) to one MsrChannel
 * channel group and to graph panel slots from GraphCom.GPanelConfig. Each slot also stores
 * percentage layouts for those panels. InitialDatasets must run first, because it allocates every
 * per-slot array and marks every slot free with DataType -1. CreateDataSet claims a free slot,
 * sets the panel layout for the type, reserves panels, then builds and fills the channel group.
 * DeleteDataSet releases all of that, and UpdateDataSet refills the same channel group in place.
 * The combo helpers and rectangle helpers read this shared static state to fill selectors and to
 * turn stored percentages into pixel rectangles.
 */
using System;
using Talrabex;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

namespace Labdaq7
{
    /// <summary>
    /// Static holder of all dataset state; nothing here is per-instance, so every caller reads and
    /// changes the same table.
    /// </summary>
    class clsDataset
    {

        /// <summary>
        /// Number of slots in Datasets and the bound of every slot scan; CreateDataSet also uses it
        /// as the bound when scanning GraphCom.GPanelConfig for free panels.
        /// </summary>
        public const int DATASET_MAX = 32;
        public const int DATASET_WIN_MAX = 4;

        /// <summary>
        /// Length of every per-dataset panel array; CreateDataSet fills GpanelHandle with GPanelNum
        /// plus GPanelNum2 entries, so the two counts together must stay at or below 16.
        /// </summary>
        public const int GPANEL_SUB_MAX = 16;

        /// <summary>
        /// Read only by the two-combo overload of SetupComboDatasetAndChannel, which lists slots 0
        /// to DatasetCount-1; this class never changes it from its initial 0.
        /// </summary>
        public static int DatasetCount = 0;

        // 固定のデータセットハンドル (最初に作るチャンネルグループのデータセット)
        public enum HandleNumber { ChannelGroup = 0 }

        // Dataset Type

        public const int DSTYPE_NONE = 0;
        /// <summary>
        /// Type codes stored in stDataSets.DataType. A free slot is marked with -1, not with
        /// DSTYPE_NONE; the slot scans test for -1 (free) or for 0 and above (in use).
        /// </summary>
        public const int DSTYPE_SAMPLE = 1;
        public const int DSTYPE_LABDAQ = 2;
        public const int DSTYPE_TEXT = 3;
        public const int DSTYPE_MATLAB = 4;
        public const int DSTYPE_LABCHART = 5;
        public const int DSTYPE_EDF = 6;
        public const int DSTYPE_FILTER = 7;
        public const int DSTYPE_INTEGRAL = 8;
        public const int DSTYPE_FFT = 9;
        public const int DSTYPE_FUNCGEN = 10;
        public const int DSTYPE_AD = 11;
        public const int DSTYPE_DA = 12; // Reserved

        // Data File Mode

        public const int DATA_MODE_OVWRT = 0;
        public const int DATA_MODE_ADD = 1;

        /// <summary>
        /// One slot of the dataset table. Each layout group is a set of parallel arrays indexed by
        /// panel position, and Top, Left, Width and Height are percentages (0 to 100) of the host
        /// control. Because this is a struct held in an array, fields must be written through
        /// Datasets[i] itself: a local copy would get its own scalar fields while still sharing the
        /// arrays.
        /// </summary>
        public struct stDataSets
        {
            public string Title;
            public string Comment;
            public int DataType;
            public int DataTypeHandle;
            public int ChannelGroupHandle;

            /// <summary>
            /// GraphCom.GPanelConfig indices owned by this dataset, -1 when empty. CreateDataSet
            /// stores the GPanelNum primary panels first and then the GPanelNum2 secondary ones, so
            /// entry GPanelNum is the first secondary panel.
            /// </summary>
            public int[] GpanelHandle;

            /// <summary>
            /// Counts of primary and secondary panels; the secondary group is described by the
            /// arrays whose names end in 2.
            /// </summary>
            public int GPanelNum;
            public int GPanelNum2;

            /// <summary>
            /// Primary-panel layout in percent of the host control, read by GetGPanelCtrlRectangle
            /// when its index argument is 0.
            /// </summary>
            public int[] GPanelTop;
            public int[] GPanelLeft;
            public int[] GPanelWidth;
            public int[] GPanelHeight;

            /// <summary>
            /// Secondary-panel layout, read by GetGPanelCtrlRectangle for any nonzero index
            /// argument.
            /// </summary>
            public int[] GPanelTop2;
            public int[] GPanelLeft2;
            public int[] GPanelWidth2;
            public int[] GPanelHeight2;

            // for AD

            public int[] BuffGpanelHandle;

            /// <summary>
            /// Buff group with the same layout scheme as the main group; in this class it is only
            /// allocated and reset, by InitialDatasets.
            /// </summary>
            public int BuffGPanelNum;
            public int BuffGPanelNum2;

            public int[] BuffGPanelTop;
            public int[] BuffGPanelLeft;
            public int[] BuffGPanelWidth;
            public int[] BuffGPanelHeight;

            public int[] BuffGPanelTop2;
            public int[] BuffGPanelLeft2;
            public int[] BuffGPanelWidth2;
            public int[] BuffGPanelHeight2;

            /// <summary>
            /// Both indexes start at -1 and are put back to -1 by DeleteDataSet; this class sets
            /// them to nothing else.
            /// </summary>
            public int MainWindowIndex;
            public int SubWindowIndex;

            // Window change

            public int[] WinGpanelHandle;

            /// <summary>
            /// Win group layout, filled by CreateSubWindowConfigSingleTopDigital and read by
            /// GetGPanelCtrlRectangleWin.
            /// </summary>
            public int WinGPanelNum;
            public int WinGPanelNum2;

            public int[] WinGPanelTop;
            public int[] WinGPanelLeft;
            public int[] WinGPanelWidth;
            public int[] WinGPanelHeight;

            public int[] WinGPanelTop2;
            public int[] WinGPanelLeft2;
            public int[] WinGPanelWidth2;
            public int[] WinGPanelHeight2;


        }

        /// <summary>
        /// Every method here indexes this table by slot number, and a slot's index is the dataset
        /// handle that CreateDataSet returns. The outer array exists from load, but each slot's
        /// panel arrays stay null until InitialDatasets runs.
        /// </summary>
        public static stDataSets[] Datasets = new stDataSets[DATASET_MAX];

        public static string CurDataFName;
        /// <summary>
        /// Current handles per type, all -1 after InitialDatasets. DeleteDataSet resets the one
        /// matching the deleted type (AD and DA have no case there), and CreateDataSet sets only
        /// CurFuncGenDsHandle.
        /// </summary>
        public static int CurSampleHandle;
        public static int CurLabHandle;
        public static int CurTextHandle;
        public static int CurMatHandle;
        public static int CurChartHandle;
        public static int CurEdfHandle;
        public static int CurFilterDsHandle;
        public static int CurIntegralDsHandle;
        public static int CurFftDsHandle;
        public static int CurFuncGenDsHandle;
        public static int CurAdDsHandle;
        public static int CurDaDsHandle;

        /// <summary>
        /// Selection state that InitialDatasets resets to 0; no method in this class reads it.
        /// </summary>
        public static int CurDatasetNo;
        public static int CurGPanelConfigInde;
        public static int CurGPanepType;
        public static int CurGPanepTypeIndex;

        /// <summary>
        /// UpdateDataSet takes CurFuncGen.FuncGenConfig.OutputOverWrite as the mode for FUNCGEN
        /// datasets.
        /// </summary>
        public static FuncGen CurFuncGen = new FuncGen();
        public static FuncGen CurDa = new FuncGen();

        /// <summary>
        /// Must run before any other method, because the struct array starts with null panel arrays
        /// and CreateDataSet only accepts slots whose DataType is -1. Calling it again wipes the
        /// table, the current handles and the selection state. It does not touch DatasetCount, the
        /// GraphCom panel flags or the MsrChannel groups, so panels reserved earlier stay marked
        /// enabled.
        /// </summary>
        public static void InitialDatasets()
        {

            int i;

            // First pass gives every slot fresh 16-entry arrays, dropping any arrays the slot held
            // before.
            for (i = 0; i < DATASET_MAX; i++)
            {
                Datasets[i].GpanelHandle = new int[GPANEL_SUB_MAX];

                Datasets[i].GPanelTop = new int[GPANEL_SUB_MAX];
                Datasets[i].GPanelLeft = new int[GPANEL_SUB_MAX];
                Datasets[i].GPanelWidth = new int[GPANEL_SUB_MAX];
                Datasets[i].GPanelHeight = new int[GPANEL_SUB_MAX];

                Datasets[i].GPanelTop2 = new int[GPANEL_SUB_MAX];
                Datasets[i].GPanelLeft2 = new int[GPANEL_SUB_MAX];
                Datasets[i].GPanelWidth2 = new int[GPANEL_SUB_MAX];
                Datasets[i].GPanelHeight2 = new int[GPANEL_SUB_MAX];

                // For Ad

                Datasets[i].BuffGpanelHandle = new int[GPANEL_SUB_MAX];

                Datasets[i].BuffGPanelTop = new int[GPANEL_SUB_MAX];
                Datasets[i].BuffGPanelLeft = new int[GPANEL_SUB_MAX];
                Datasets[i].BuffGPanelWidth = new int[GPANEL_SUB_MAX];
                Datasets[i].BuffGPanelHeight = new int[GPANEL_SUB_MAX];

                Datasets[i].BuffGPanelTop2 = new int[GPANEL_SUB_MAX];
                Datasets[i].BuffGPanelLeft2 = new int[GPANEL_SUB_MAX];
                Datasets[i].BuffGPanelWidth2 = new int[GPANEL_SUB_MAX];
                Datasets[i].BuffGPanelHeight2 = new int[GPANEL_SUB_MAX];

                // For Window Change

                Datasets[i].WinGpanelHandle = new int[GPANEL_SUB_MAX];

                Datasets[i].WinGPanelTop = new int[GPANEL_SUB_MAX];
                Datasets[i].WinGPanelLeft = new int[GPANEL_SUB_MAX];
                Datasets[i].WinGPanelWidth = new int[GPANEL_SUB_MAX];
                Datasets[i].WinGPanelHeight = new int[GPANEL_SUB_MAX];

                Datasets[i].WinGPanelTop2 = new int[GPANEL_SUB_MAX];
                Datasets[i].WinGPanelLeft2 = new int[GPANEL_SUB_MAX];
                Datasets[i].WinGPanelWidth2 = new int[GPANEL_SUB_MAX];
                Datasets[i].WinGPanelHeight2 = new int[GPANEL_SUB_MAX];

            }

            // Second pass writes the free-slot defaults: -1 for the type, the handles and the
            // window indexes, and 0 for every count and layout value.
            for (i = 0; i < DATASET_MAX; i++)
            {
                Datasets[i].Title = "";
                Datasets[i].Comment = "";
                Datasets[i].DataType = -1;
                Datasets[i].DataTypeHandle = -1;
                Datasets[i].ChannelGroupHandle = -1;

                Datasets[i].GPanelNum = 0;
                Datasets[i].GPanelNum2 = 0;

                for (int j = 0; j < GPANEL_SUB_MAX; j++)
                {
                    Datasets[i].GpanelHandle[j] = -1;
                    Datasets[i].GPanelTop[j] = 0;
                    Datasets[i].GPanelLeft[j] = 0;
                    Datasets[i].GPanelWidth[j] = 0;
                    Datasets[i].GPanelHeight[j] = 0;
                    Datasets[i].GPanelTop2[j] = 0;
                    Datasets[i].GPanelLeft2[j] = 0;
                    Datasets[i].GPanelWidth2[j] = 0;
                    Datasets[i].GPanelHeight2[j] = 0;
                }

                // For Ad

                Datasets[i].BuffGPanelNum = 0;
                Datasets[i].BuffGPanelNum2 = 0;

                for (int j = 0; j < GPANEL_SUB_MAX; j++)
                {
                    Datasets[i].BuffGpanelHandle[j] = -1;
                    Datasets[i].BuffGPanelTop[j] = 0;
                    Datasets[i].BuffGPanelLeft[j] = 0;
                    Datasets[i].BuffGPanelWidth[j] = 0;
                    Datasets[i].BuffGPanelHeight[j] = 0;
                    Datasets[i].BuffGPanelTop2[j] = 0;
                    Datasets[i].BuffGPanelLeft2[j] = 0;
                    Datasets[i].BuffGPanelWidth2[j] = 0;
                    Datasets[i].BuffGPanelHeight2[j] = 0;
                }



                Datasets[i].MainWindowIndex = -1;
                Datasets[i].SubWindowIndex = -1;

                // Win Change

                Datasets[i].WinGPanelNum = 0;
                Datasets[i].WinGPanelNum2 = 0;

                for (int j = 0; j < GPANEL_SUB_MAX; j++)
                {
                    Datasets[i].WinGpanelHandle[j] = -1;
                    Datasets[i].WinGPanelTop[j] = 0;
                    Datasets[i].WinGPanelLeft[j] = 0;
                    Datasets[i].WinGPanelWidth[j] = 0;
                    Datasets[i].WinGPanelHeight[j] = 0;
                    Datasets[i].WinGPanelTop2[j] = 0;
                    Datasets[i].WinGPanelLeft2[j] = 0;
                    Datasets[i].WinGPanelWidth2[j] = 0;
                    Datasets[i].WinGPanelHeight2[j] = 0;
                }

            }

            CurDataFName = "";
            CurSampleHandle = -1;
            CurLabHandle = -1;
            CurTextHandle = -1;
            CurMatHandle = -1;
            CurChartHandle = -1;
            CurEdfHandle = -1;
            CurFilterDsHandle = -1;
            CurIntegralDsHandle = -1;
            CurFftDsHandle = -1;
            CurFuncGenDsHandle = -1;
            CurAdDsHandle = -1;
            CurDaDsHandle = -1;

            CurDatasetNo = 0;
            CurGPanelConfigInde = 0;
            CurGPanepType = 0;
            CurGPanepTypeIndex = 0;
        }

        /// <summary>
        /// Fills comb1 with the titles of in-use slots (DataType 0 or above) and combo2 with
        /// channel names, and returns in dsList the slot index for each comb1 position. When ds is
        /// -1 the dataset list is rebuilt and its first entry selected; for any other ds, comb1 is
        /// left as it is and ds is used directly as a slot index. Example: with slots 0, 2 and 5 in
        /// use, dsList is {0, 2, 5}, so comb1 position 1 maps to slot 2.
        /// </summary>
        public static void SetupComboDatasetAndChannel(ComboBox comb1, out int[] dsList, int ds, ComboBox combo2)
        {

            int i, j;
            int cn, dsHandle;


            // Dataset List

            j = 0;

            // Counting first lets dsList be sized exactly before the second pass fills it in slot
            // order.
            for (i = 0; i < DATASET_MAX; i++)
            {
                if (Datasets[i].DataType >= 0)
                {
                    j++;
                }
            }



            dsList = new int[j];

            j = 0;

            for (i = 0; i < DATASET_MAX; i++)
            {
                if (Datasets[i].DataType >= 0)
                {
                    dsList[j] = i;
                    j++;
                }
            }

            // With ds at -1, at least one slot must be in use, since the first combo entry is
            // selected and dsList[0] is read.
            if (ds == -1)
            {

                comb1.Items.Clear();

                for (i = 0; i < j; i++)
                {
                    comb1.Items.Add(Datasets[dsList[i]].Title);
                }

                comb1.SelectedIndex = 0;

                ds = dsList[0];
            }

            // Channel List

            dsHandle = Datasets[ds].ChannelGroupHandle;
            // The channel group handle indexes both MsrChannel.GDataChannel and the first
            // dimension of MsrChannel.DataChannel. The group needs at least one channel, because
            // the first channel is selected below.
            cn = MsrChannel.GDataChannel[dsHandle].ChannelNum;

            combo2.Items.Clear();

            for (i = 0; i < cn; i++)
            {
                combo2.Items.Add(MsrChannel.DataChannel[dsHandle, i].Name);
            }

            // The channel combo is always reset to its first channel, so any channel chosen
            // earlier is not kept.
            combo2.SelectedIndex = 0;
        }

        /// <summary>
        /// Simpler variant that lists slots 0 to DatasetCount-1 by position without checking
        /// DataType, and always takes channel names from slot 0's group. Unlike the other overload,
        /// it leaves comb2 with no selection. It needs DatasetCount to be at least 1, because
        /// comb1's first entry is selected.
        /// </summary>
        public static void SetupComboDatasetAndChannel(ComboBox comb1, ComboBox comb2)
        {

            int i;

            comb1.Items.Clear();

            for (i = 0; i < DatasetCount; i++)
            {
                comb1.Items.Add(Datasets[i].Title);
            }

            comb1.SelectedIndex = 0;

            int num, dsHandle;

            dsHandle = Datasets[0].ChannelGroupHandle;
            num = MsrChannel.GDataChannel[dsHandle].ChannelNum;

            comb2.Items.Clear();

            for (i = 0; i < num; i++)
            {
                comb2.Items.Add(MsrChannel.DataChannel[dsHandle, i].Name);
            }

        }

        /// <summary>
        /// Claims the lowest free slot, takes a free channel group, sets the panel layout for the
        /// type, reserves panels and then builds the channel group from its source. It returns the
        /// slot index, or -1 when no slot, channel group or enough panels are free, or when a file
        /// fails to load. Filter, integral and FFT types read their input dataset and channel from
        /// the DspFiler or FftAnalyze config, so that config must be set first. The gpNum and
        /// gpNum2 arguments are overwritten with the layout's counts.
        /// </summary>
        public static int CreateDataSet(string title, string comment, int datatype, int dataHandle, int gpNum, int gpNum2)
        {

            int i, n, ds, cgHandle;

            // Get Empty Dataset

            ds = -1;

            // A slot is free when its DataType is -1; the first match is taken, so slots fill from
            // index 0 upward.
            for (i = 0; i < DATASET_MAX; i++)
            {
                if (Datasets[i].DataType == -1)
                {
                    ds = i;
                    break;
                }
            }

            if (ds == -1)
            {
                return (-1);
            }

            // Get Emty Channel Group

            cgHandle = MsrChannel.GetEnableChannelGroup();
            // At this point the slot has not been written, so returning leaves it free.
            if (cgHandle == -1)
            {
                return (-1);
            }


            // Every non-AD type gets one primary panel filling the whole area (0, 0, 100, 100) and
            // no secondary panel. These layout values are written before the panel check, so a
            // later -1 return leaves them in the slot while its DataType is still -1.
            switch (datatype)
            {
                case DSTYPE_SAMPLE:

					Datasets[ds].GPanelNum = 1;
                    Datasets[ds].GPanelNum2 = 0;

                    Datasets[ds].GPanelTop[0] = 0;
                    Datasets[ds].GPanelLeft[0] = 0;
                    Datasets[ds].GPanelWidth[0] = 100;
                    Datasets[ds].GPanelHeight[0] = 100;

                    break;

                case DSTYPE_LABDAQ:
                case DSTYPE_TEXT:
                case DSTYPE_MATLAB:
                case DSTYPE_LABCHART:
                case DSTYPE_EDF:

                    Datasets[ds].GPanelNum = 1;
                    Datasets[ds].GPanelNum2 = 0;

                    Datasets[ds].GPanelTop[0] = 0;
                    Datasets[ds].GPanelLeft[0] = 0;
                    Datasets[ds].GPanelWidth[0] = 100;
                    Datasets[ds].GPanelHeight[0] = 100;

                    break;

                case DSTYPE_FILTER:

                    Datasets[ds].GPanelNum = 1;
                    Datasets[ds].GPanelNum2 = 0;

                    Datasets[ds].GPanelTop[0] = 0;
                    Datasets[ds].GPanelLeft[0] = 0;
                    Datasets[ds].GPanelWidth[0] = 100;
                    Datasets[ds].GPanelHeight[0] = 100;

                    break;

                case DSTYPE_FFT:

                    Datasets[ds].GPanelNum = 1;
                    Datasets[ds].GPanelNum2 = 0;

                    Datasets[ds].GPanelTop[0] = 0;
                    Datasets[ds].GPanelLeft[0] = 0;
                    Datasets[ds].GPanelWidth[0] = 100;
                    Datasets[ds].GPanelHeight[0] = 100;

                    break;

                case DSTYPE_INTEGRAL:
                case DSTYPE_FUNCGEN:

                    Datasets[ds].GPanelNum = 1;
                    Datasets[ds].GPanelNum2 = 0;

                    Datasets[ds].GPanelTop[0] = 0;
                    Datasets[ds].GPanelLeft[0] = 0;
                    Datasets[ds].GPanelWidth[0] = 100;
                    Datasets[ds].GPanelHeight[0] = 100;

                    break;

                // AD layouts depend on clsComBase.ModelNumber: the secondary panel is a
                // full-height strip on the left, and the primary panels share the rest. Model 1
                // has a 20-wide strip and two 40-wide primaries at left 20 and left 60. Model 3
                // has a 24-wide strip with either two 38-wide primaries (sub model 0) or one
                // 76-wide primary (sub model 1).
                case DSTYPE_AD:

                    switch (clsComBase.ModelNumber)
                    {
                        case 1:
                            Datasets[ds].GPanelNum = 2;
                            Datasets[ds].GPanelNum2 = 1;

                            Datasets[ds].GPanelTop[0] = 0;
                            Datasets[ds].GPanelLeft[0] = 20;
                            Datasets[ds].GPanelWidth[0] = 40;
                            Datasets[ds].GPanelHeight[0] = 100;

                            Datasets[ds].GPanelTop[1] = 0;
                            Datasets[ds].GPanelLeft[1] = 60;
                            Datasets[ds].GPanelWidth[1] = 40;
                            Datasets[ds].GPanelHeight[1] = 100;

                            Datasets[ds].GPanelTop2[0] = 0;
                            Datasets[ds].GPanelLeft2[0] = 0;
                            Datasets[ds].GPanelWidth2[0] = 20;
                            Datasets[ds].GPanelHeight2[0] = 100;

                            break;

                        case 2:
                        // Model 2 and any model number not listed land here: a 20-wide strip and
                        // one 80-wide primary. Case order does not matter in a C# switch, so model
                        // 3 still reaches its own case below.
                        default:
                            Datasets[ds].GPanelNum = 1;
                            Datasets[ds].GPanelNum2 = 1;

                            Datasets[ds].GPanelTop[0] = 0;
                            Datasets[ds].GPanelLeft[0] = 20;
                            Datasets[ds].GPanelWidth[0] = 80;
                            Datasets[ds].GPanelHeight[0] = 100;

                            Datasets[ds].GPanelTop2[0] = 0;
                            Datasets[ds].GPanelLeft2[0] = 0;
                            Datasets[ds].GPanelWidth2[0] = 20;
                            Datasets[ds].GPanelHeight2[0] = 100;

                            break;

                        case 3:

                            // A ModelNumberSub other than 0 or 1 sets no layout, leaving whatever
                            // counts the slot already held.
                            switch (clsComBase.ModelNumberSub) {

                                case 0:
                                    Datasets[ds].GPanelNum = 2;
                                    Datasets[ds].GPanelNum2 = 1;

                                    Datasets[ds].GPanelTop[0] = 0;
                                    Datasets[ds].GPanelLeft[0] = 24;
                                    Datasets[ds].GPanelWidth[0] = 38;
                                    Datasets[ds].GPanelHeight[0] = 100;

                                    Datasets[ds].GPanelTop[1] = 0;
                                    Datasets[ds].GPanelLeft[1] = 62;
                                    Datasets[ds].GPanelWidth[1] = 38;
                                    Datasets[ds].GPanelHeight[1] = 100;

                                    Datasets[ds].GPanelTop2[0] = 0;
                                    Datasets[ds].GPanelLeft2[0] = 0;
                                    Datasets[ds].GPanelWidth2[0] = 24;
                                    Datasets[ds].GPanelHeight2[0] = 100;

                                    break;

                                case 1:
                                    Datasets[ds].GPanelNum = 1;
                                    Datasets[ds].GPanelNum2 = 1;

                                    Datasets[ds].GPanelTop[0] = 0;
                                    Datasets[ds].GPanelLeft[0] = 24;
                                    Datasets[ds].GPanelWidth[0] = 76;
                                    Datasets[ds].GPanelHeight[0] = 100;

                                    Datasets[ds].GPanelTop2[0] = 0;
                                    Datasets[ds].GPanelLeft2[0] = 0;
                                    Datasets[ds].GPanelWidth2[0] = 24;
                                    Datasets[ds].GPanelHeight2[0] = 100;

                                    break;
                            
                            }

                            break;
                     }

                    break;

            }

            gpNum = Datasets[ds].GPanelNum;
            gpNum2 = Datasets[ds].GPanelNum2;


            // Get Empty GPanels

            int k;
            int s = 0;

            // First pass checks that at least gpNum panel slots are free. The second pass goes on
            // after the slot where this one stopped and counts gpNum2 more. No slot is reserved
            // until both counts pass, so a shortage returns -1 with every GPanelConfig entry
            // unchanged.
            for (n = 0; n < DATASET_MAX; n++)
            {
                if (GraphCom.GPanelConfig[n].Enable == false)
                {
                    s++;
                    if (s >= gpNum)
                    {
                        break;
                    }
                }
            }

            if (s < gpNum)
            {
                return (-1);
            }

            s = 0;

            // With gpNum2 at 0 this check always passes, since s is never below 0.
            for (n++; n < DATASET_MAX; n++)
            {
                if (GraphCom.GPanelConfig[n].Enable == false)
                {
                    s++;
                    if (s >= gpNum2)
                    {
                        break;
                    }
                }
            }

            if (s < gpNum2)
            {
                return (-1);
            }

            k = 0;

            // Reservation scans again from 0 and takes the first gpNum+gpNum2 free panels in index
            // order, marking each one enabled. Example: AD on model 1 (2 primary + 1 secondary)
            // with panels 0, 3 and 5 free stores GpanelHandle {0, 3, 5}; entries 0 and 1 are the
            // primaries, and entry 2 (index GPanelNum) is the secondary.
            for (n = 0; n < DATASET_MAX; n++)
            {
                if (GraphCom.GPanelConfig[n].Enable == false)
                {
                    Datasets[ds].GpanelHandle[k] = n;
                    GraphCom.GPanelConfig[n].Enable = true;
                    k++;

                    if (k >= (gpNum + gpNum2))
                    {
                        break;
                    }
                }
            }

            int i1, i2, i3;

            // Identity fields are written only after the panels are reserved, so a panel shortage
            // leaves the slot free. A file load that fails below frees the slot, its panels and
            // channel group again.
            Datasets[ds].Title = title;
            Datasets[ds].Comment = comment;
            Datasets[ds].DataType = datatype;
            // DataTypeHandle keeps the file handle the caller passed in, so Delete/Update act on
            // that file slot.
            Datasets[ds].DataTypeHandle = dataHandle;
            Datasets[ds].ChannelGroupHandle = cgHandle;

            // Each branch first builds the channel group's structure and then fills it.
            // GetChannelGroupDataMaxMin runs only after a successful load.
            switch (datatype)
            {

                case DSTYPE_SAMPLE:

                    MsrChannel.CreateChannelGroupSample(cgHandle);
                    MsrChannel.GetChannelGroupDataMaxMin(cgHandle);

                    break;

                case DSTYPE_LABDAQ:

                    MsrChannel.CreateChannelGroupLabdaq(cgHandle, dataHandle);
                    if (MsrFile.LoadDataLabdaqFile(dataHandle, cgHandle) == false)
                    {
                        DeleteDataSet(ds);
                        return (-1);
                    }
                    MsrChannel.GetChannelGroupDataMaxMin(cgHandle);


                    break;

                case DSTYPE_TEXT:

                    MsrChannel.CreateChannelGroupText(cgHandle, dataHandle);
                    if (MsrFile.LoadDataTextFile(dataHandle, cgHandle, out i1) == false)
                    {
                        DeleteDataSet(ds);
                        return (-1);
                    }
                    MsrChannel.GetChannelGroupDataMaxMin(cgHandle);

                    break;

                case DSTYPE_MATLAB:

                    MsrChannel.CreateChannelGroupMat(cgHandle, dataHandle);
                    if (MsrFile.LoadDataMatlabFile(dataHandle, cgHandle) == false)
                    {
                        DeleteDataSet(ds);
                        return (-1);
                    }

                    MsrChannel.GetChannelGroupDataMaxMin(cgHandle);

                    break;

                case DSTYPE_LABCHART:

                    MsrChannel.CreateChannelGroupChart(cgHandle, dataHandle);
                    if (MsrFile.LoadDataLabChartFile(dataHandle, cgHandle) == false)
                    {
                        DeleteDataSet(ds);
                        return (-1);
                    }
                    MsrChannel.GetChannelGroupDataMaxMin(cgHandle);

                    break;

                case DSTYPE_EDF:

                    MsrChannel.CreateChannelGroupEdf(cgHandle, dataHandle);
                    if (MsrFile.LoadPhysicalDataEdfFile(dataHandle, cgHandle) == false)
                    {
                        DeleteDataSet(ds);
                        return (-1);
                    }
                    MsrChannel.GetChannelGroupDataMaxMin(cgHandle);

                    break;

                case DSTYPE_FILTER:

                    // The filter config holds a dataset slot, which is turned into that slot's
                    // channel group handle here. The input slot must still be in use, since
                    // DeleteDataSet sets its ChannelGroupHandle to -1.
                    i2 = Datasets[DspFiler.MainConfig.InputDsHandle].ChannelGroupHandle;
                    i3 = DspFiler.MainConfig.InputChannel;
                    MsrChannel.CreateChannelGroupFilter(cgHandle, i2, i3);
                    MsrChannel.GetChannelGroupDataMaxMin(cgHandle);
                    break;

                case DSTYPE_FFT:
                    i2 = Datasets[FftAnalyze.FftAnalyzeConfig.InputDsHandle].ChannelGroupHandle;
                    i3 = FftAnalyze.FftAnalyzeConfig.InputChannel;
                    MsrChannel.CreateChannelGroupFft(cgHandle, i2, i3);
                    MsrChannel.GetChannelGroupDataMaxMin(cgHandle);
                    break;

                case DSTYPE_INTEGRAL:
                    i2 = Datasets[DspFiler.IntegralConfig.InputDsHandle].ChannelGroupHandle;
                    i3 = DspFiler.IntegralConfig.InputChannel;
                    MsrChannel.CreateChannelGroupIntegral(cgHandle, i2, i3);
                    MsrChannel.GetChannelGroupDataMaxMin(cgHandle);
                    break;

                case DSTYPE_FUNCGEN:
                    // FUNCGEN is the only type whose current handle is set here; DeleteDataSet
                    // puts it back to -1.
                    CurFuncGenDsHandle = ds;
                    MsrChannel.CreateChannelGroupFuncGen(cgHandle);
                    MsrChannel.GetChannelGroupDataMaxMin(cgHandle);
                    break;

                case DSTYPE_AD:
                    // AD is the one type here that skips GetChannelGroupDataMaxMin and adds an
                    // extra operation to its group instead.
                    MsrChannel.CreateChannelGroupAD(cgHandle);
                    MsrChannel.AddChannelGroupArOperation(cgHandle);
                    break;

            }

            return (ds);
        }

        /// <summary>
        /// Frees a slot and everything CreateDataSet reserved for it, then returns the same slot
        /// index. The slot must hold a real channel group handle, because that value indexes
        /// MsrChannel.GDataChannel. The Buff and Win arrays are left as they are.
        /// </summary>
        public static int DeleteDataSet(int dsHandle)
        {

            int i, handle, ds, cgHandle;

            Datasets[dsHandle].Title = "";
            Datasets[dsHandle].Comment = "";
            Datasets[dsHandle].MainWindowIndex = -1;
            Datasets[dsHandle].SubWindowIndex = -1;

            // Type and file handle are read before they are reset below, because the switch needs
            // them to clear the per-type current handle and, for file types, the handle of the
            // file entry in MsrFile.
            handle = Datasets[dsHandle].DataTypeHandle;
            ds = Datasets[dsHandle].DataType;

            switch (ds)
            {

                case DSTYPE_SAMPLE:

                    CurSampleHandle = -1;

                    break;

                case DSTYPE_LABDAQ:

                    CurLabHandle = -1;
                    MsrFile.LabdaqConfig[handle].handle = -1;

                    break;


                case DSTYPE_TEXT:

                    CurTextHandle = -1;
                    MsrFile.LoadTextConfig[handle].handle = -1;
                    break;


                case DSTYPE_MATLAB:

                    CurMatHandle = -1;
                    MsrFile.MatlabHeader[handle].handle = -1;
                    break;

                case DSTYPE_LABCHART:

                    CurChartHandle = -1;
                    MsrFile.LabChartHeader[handle].handle = -1;
                    break;

                case DSTYPE_EDF:

                    CurEdfHandle = -1;
                    MsrFile.EdfHdrBlockList[handle].handle = -1;
                    break;

                case DSTYPE_FILTER:

                    CurFilterDsHandle = -1;
                    break;

                case DSTYPE_INTEGRAL:

                    CurIntegralDsHandle = -1;
                    break;

                case DSTYPE_FFT:

                    CurFftDsHandle = -1;
                    break;

                case DSTYPE_FUNCGEN:

                    CurFuncGenDsHandle = -1;
                    break;

            }

            // Setting DataType to -1 makes the slot free again for CreateDataSet and keeps it out
            // of the dataset combo.
            Datasets[dsHandle].DataType = -1;
            Datasets[dsHandle].DataTypeHandle = -1;

            // Disable Channel Group

            cgHandle = Datasets[dsHandle].ChannelGroupHandle;
            // The stored handle is used to disable the group before it is cleared; reading it
            // after the reset would index -1.
            MsrChannel.GDataChannel[cgHandle].Enable = false;
            Datasets[dsHandle].ChannelGroupHandle = -1;

            Datasets[dsHandle].GPanelNum = 0;
            Datasets[dsHandle].GPanelNum2 = 0;

            // Diaable GPanel

            for (i = 0; i < GPANEL_SUB_MAX; i++)
            {
                // ds is reused here to hold a panel index. All 16 entries are checked, so every
                // reserved panel is released however many there were, and each one becomes
                // available to the next CreateDataSet.
                ds = Datasets[dsHandle].GpanelHandle[i];

                if (ds != -1)
                {
                    GraphCom.GPanelConfig[ds].Enable = false;
                    Datasets[dsHandle].GpanelHandle[i] = -1;
                }

                // Both layout groups are zeroed over all 16 entries, so a reused slot starts with
                // no leftover panel positions.
                Datasets[dsHandle].GPanelTop[i] = 0;
                Datasets[dsHandle].GPanelLeft[i] = 0;
                Datasets[dsHandle].GPanelWidth[i] = 0;
                Datasets[dsHandle].GPanelHeight[i] = 0;

                Datasets[dsHandle].GPanelTop2[i] = 0;
                Datasets[dsHandle].GPanelLeft2[i] = 0;
                Datasets[dsHandle].GPanelWidth2[i] = 0;
                Datasets[dsHandle].GPanelHeight2[i] = 0;

            }

            return (dsHandle);
        }

        /// <summary>
        /// Refills an existing dataset in place from its stored type, file handle and channel
        /// group, then rescans max/min. It returns false only when a file load fails. On that
        /// failure the slot stays allocated and the scan is skipped, whereas CreateDataSet deletes
        /// the slot. Types with no case below, such as SAMPLE and AD, get only the max/min scan.
        /// </summary>
        public static bool UpdateDataSet(int dsHandle, int addmode)
        {

            int ds, handle, cgHandle;
            int ci, cr;

            ds = Datasets[dsHandle].DataType;
            handle = Datasets[dsHandle].DataTypeHandle;


            cgHandle = Datasets[dsHandle].ChannelGroupHandle;

            switch (ds)
            {

                case DSTYPE_LABDAQ:

                    // The group is rebuilt before the file is loaded, in the same order as in
                    // CreateDataSet.
                    MsrChannel.CreateChannelGroupLabdaq(cgHandle, handle);
                    if (MsrFile.LoadDataLabdaqFile(handle, cgHandle) == false)
                    {
                        return false;
                    }


                    break;

                case DSTYPE_TEXT:

                    MsrChannel.CreateChannelGroupText(cgHandle, handle);
                    if (MsrFile.LoadDataTextFile(handle, cgHandle, out int ret) == false)
                    {
                        return false;
                    }
                    break;


                case DSTYPE_MATLAB:

                    MsrChannel.CreateChannelGroupMat(cgHandle, handle);
                    if (MsrFile.LoadDataMatlabFile(handle, cgHandle) == false)
                    {
                        return false;
                    }
                    break;

                case DSTYPE_LABCHART:

                    MsrChannel.CreateChannelGroupChart(cgHandle, handle);
                    if (MsrFile.LoadDataLabChartFile(handle, cgHandle) == false)
                    {
                        return false;
                    }
                    break;

                case DSTYPE_EDF:

                    MsrChannel.CreateChannelGroupEdf(cgHandle, handle);
                    if (MsrFile.LoadPhysicalDataEdfFile(handle, cgHandle) == false)
                    {
                        return false;
                    }
                    break;



                // Derived types take their input dataset and channel from the current DspFiler or
                // FftAnalyze config, not from anything saved with this dataset, so changing that
                // config before the call changes the source. addmode is replaced by the config's
                // OutputOverWrite before it is passed on.
                case DSTYPE_FILTER:

                    ci = Datasets[DspFiler.MainConfig.InputDsHandle].ChannelGroupHandle;
                    cr = DspFiler.MainConfig.InputChannel;
                    addmode = DspFiler.MainConfig.OutputOverWrite;
                    MsrChannel.UpdateChannelGroupFilter(cgHandle, addmode, ci, cr);
                    break;

                case DSTYPE_FFT:
                    ci = Datasets[FftAnalyze.FftAnalyzeConfig.InputDsHandle].ChannelGroupHandle;
                    cr = FftAnalyze.FftAnalyzeConfig.InputChannel;
                    addmode = FftAnalyze.FftAnalyzeConfig.OutputOverWrite;
                    MsrChannel.UpdateChannelGroupFft(cgHandle, addmode, ci, cr);
                    break;

                case DSTYPE_INTEGRAL:
                    ci = Datasets[DspFiler.IntegralConfig.InputDsHandle].ChannelGroupHandle;
                    cr = DspFiler.IntegralConfig.InputChannel;
                    addmode = DspFiler.IntegralConfig.OutputOverWrite;
                    MsrChannel.UpdateChannelGroupIntegral(cgHandle, addmode, ci, cr);
                    break;

                case DSTYPE_FUNCGEN:
                    // FUNCGEN takes its mode from CurFuncGen's config, the shared instance
                    // declared above.
                    addmode = CurFuncGen.FuncGenConfig.OutputOverWrite;
                    MsrChannel.UpdateChannelGroupFuncGen(cgHandle, addmode);
                    break;
            }

            // The scan runs for every type that reaches this point, including types with no case
            // above.
            MsrChannel.GetChannelGroupDataMaxMin(cgHandle);

            return true;
        }

        /// <summary>
        /// Turns a panel's stored percentages into a pixel rectangle for a control of ctRect's
        /// size; ctRect's X and Y are not added, so the result is relative to the control. index 0
        /// reads the primary arrays and any other value reads the secondary ones; index2 picks the
        /// panel within the group. Example: ctRect 800 by 600 and a primary at left 20, top 0,
        /// width 80, height 100 gives X 160, Y 0, Width 640, Height 600.
        /// </summary>
        public static System.Drawing.Rectangle GetGPanelCtrlRectangle(int dsHandle, int index, int index2, System.Drawing.Rectangle ctRect)
        {
            double ex, ey;
            double xwid, ywid;
            double left, top, width, height;
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, 100, 100);

            // One percent of the width and height in pixels, kept as doubles so the scale is not
            // rounded before multiplying.
            ex = ctRect.Width / (double)(100);
            ey = ctRect.Height / (double)(100);

            rect.X = 0;
            rect.Y = 0;
            rect.Width = 0;
            rect.Height = 0;

            if (index == 0)
            {
                xwid = ex;
                ywid = ey;

                left = Datasets[dsHandle].GPanelLeft[index2] * xwid;
                top = Datasets[dsHandle].GPanelTop[index2] * ywid;
                width = Datasets[dsHandle].GPanelWidth[index2] * xwid;
                height = Datasets[dsHandle].GPanelHeight[index2] * ywid;

            }
            else
            {
                xwid = ex;
                ywid = ey;
                left = Datasets[dsHandle].GPanelLeft2[index2] * xwid;
                top = Datasets[dsHandle].GPanelTop2[index2] * ywid;
                width = Datasets[dsHandle].GPanelWidth2[index2] * xwid;
                height = Datasets[dsHandle].GPanelHeight2[index2] * ywid;
            }

            // The casts truncate toward zero. With ctRect 333 wide, ex is 3.33, so a 24 percent
            // strip is 79.92 and stored as 79; the 76 percent panel beside it starts at 79 and is
            // 253 wide, ending at pixel 332 of 333.
            rect.X = (int)left;
            rect.Y = (int)top;
            rect.Width = (int)width;
            rect.Height = (int)height;

            return (rect);

        }

        /// <summary>
        /// Same calculation as GetGPanelCtrlRectangle, but over the Win arrays that
        /// CreateSubWindowConfigSingleTopDigital fills.
        /// </summary>
        public static System.Drawing.Rectangle GetGPanelCtrlRectangleWin(int dsHandle, int index, int index2, System.Drawing.Rectangle ctRect)
        {
            double ex, ey;
            double xwid, ywid;
            double left, top, width, height;
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, 100, 100);

            ex = ctRect.Width / (double)(100);
            ey = ctRect.Height / (double)(100);

            rect.X = 0;
            rect.Y = 0;
            rect.Width = 0;
            rect.Height = 0;

            if (index == 0)
            {
                xwid = ex;
                ywid = ey;

                left = Datasets[dsHandle].WinGPanelLeft[index2] * xwid;
                top = Datasets[dsHandle].WinGPanelTop[index2] * ywid;
                width = Datasets[dsHandle].WinGPanelWidth[index2] * xwid;
                height = Datasets[dsHandle].WinGPanelHeight[index2] * ywid;

            }
            else
            {
                xwid = ex;
                ywid = ey;
                left = Datasets[dsHandle].WinGPanelLeft2[index2] * xwid;
                top = Datasets[dsHandle].WinGPanelTop2[index2] * ywid;
                width = Datasets[dsHandle].WinGPanelWidth2[index2] * xwid;
                height = Datasets[dsHandle].WinGPanelHeight2[index2] * ywid;
            }

            rect.X = (int)left;
            rect.Y = (int)top;
            rect.Width = (int)width;
            rect.Height = (int)height;

            return (rect);
        }

        /// <summary>
        /// Sets up a Win layout with a single panel: the dataset's first secondary panel, placed at
        /// the top left at 99 by 99 percent. It depends on CreateDataSet's order in GpanelHandle
        /// and on the dataset having a secondary panel; without one, GpanelHandle[GPanelNum] is -1.
        /// </summary>
        public static void CreateSubWindowConfigSingleTopDigital(int dsHandle)
        {

            int handle;

            handle = Datasets[dsHandle].GpanelHandle[Datasets[dsHandle].GPanelNum];
            Datasets[dsHandle].WinGpanelHandle[0] = handle;
            // WinGPanelNum 0 with WinGPanelNum2 1 means the single panel is read through the
            // arrays ending in 2, so GetGPanelCtrlRectangleWin must be called with a nonzero index
            // to get it.
            Datasets[dsHandle].WinGPanelNum = 0;
            Datasets[dsHandle].WinGPanelNum2 = 1;

            // In a 400 by 300 control this gives X 0, Y 0, Width 396, Height 297.
            Datasets[dsHandle].WinGPanelTop2[0] = 0;
            Datasets[dsHandle].WinGPanelLeft2[0] = 0;
            Datasets[dsHandle].WinGPanelWidth2[0] = 99;
            Datasets[dsHandle].WinGPanelHeight2[0] = 99;
        }

    }
}
