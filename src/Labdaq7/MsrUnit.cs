/*
 * Keeps a shared table of measurement units and the helpers that read it. Each row (ugrp) and slot
 * (unit) holds a display name, up to ten symbols with their factor to the base symbol, and for
 * each symbol a rising ladder of step values. Initial must run first: it allocates every slot's
 * arrays, fills rows 0 to 31 identically, puts each unit kind in the slot numbered by its UT_
 * constant, and gives slots 100 to 199 a blank name with a generic ladder. ConfigToBytebuff and
 * ConfigFromBytebuff move the whole table through MyCsBase in one fixed order. The ComboBox
 * helpers write "NN:name" items and parse that prefix back, and the Inc, Dec and OverMin scans
 * pick the next larger, next smaller or first big enough scale.
 */
using System.Windows.Forms;

namespace Labdaq7
{
    /// <summary>
    /// Holds only static members, so all state lives in UnitConfig and every caller in the process
    /// sees the same table.
    /// </summary>
    class MsrUnit
    {
        public const int UNIT_DGRP = 0;
        /// <summary>
        /// Number of unit slots per row, the second dimension of UnitConfig; Initial, both
        /// serializers and GetUnitList walk slots 0 to 199.
        /// </summary>
        public const int UNIT_MAX = 200;
        /// <summary>
        /// First slot of the upper half. Initial gives slots from here to UNIT_MAX-1 an empty name,
        /// one symbol "" worth 1.0 and a 30-step ladder. GetUnitList2 shows them numbered from 00,
        /// and GetUnitListIndex2 adds this offset back.
        /// </summary>
        public const int UNIT_CHST = 100;
        /// <summary>
        /// Length of SymbolName and SymbolValue in every slot and the first dimension of
        /// IndexValue. The forward scans stop at the first zero SymbolValue, so a kind may use
        /// fewer symbols, but the serialized form always carries all ten.
        /// </summary>
        public const int SYMBOL_MAX = 10;
        /// <summary>
        /// Ladder length per symbol, the second dimension of IndexValue. The generic slots from
        /// UNIT_CHST fill all 30 columns; the named kinds use 6 to 10 columns and leave zeros after
        /// them.
        /// </summary>
        public const int INDEXVALUE_MAX = 30;


        // 物理値の形式
        public const int UT_VOLT = 0;       // 電圧
        /// <summary>
        /// Each UT_ value is also the slot index in UnitConfig's second dimension where Initial
        /// stores that kind. Slots 0 to 10 are written with literal indexes equal to these values,
        /// so renumbering a constant does not move those slots.
        /// </summary>
        public const int UT_AMP = 1;        // 電流
        public const int UT_RESIST = 2;     // 抵抗
        public const int UT_FREQ = 3;		// 周波数
        public const int UT_TIME = 4;		// 時間
        public const int UT_AD = 5;         // 単位無(A/D)
        public const int UT_INT = 6;        // 単位無(Int)
        public const int UT_DBL = 7;        // 単位無(Dbl)
        public const int UT_DIST = 8;		// 距離(m)
        public const int UT_PRESS_PA = 9;   // 気圧(Pa)
        public const int UT_PRESS_PSI = 10; // 気圧(psi)
        public const int UT_FORCE_LBF = 11; // 押圧(lbf)
        public const int UT_FORCE_GF = 12;  // 押圧(gf)
        public const int UT_MAG_G = 13;     // 磁気：G
        public const int UT_LUX = 14;       // 照度：lx
        public const int UT_SDLEVEL = 15;   // 音圧レベル：db
        public const int UT_TEMP = 16;      // 温度：℃
        public const int UT_HUMM = 17;      // 湿度：％
        public const int UT_PH = 18;        // PH
        public const int UT_ORP = 19;       // ORP
        public const int UT_PHASE = 20;     // 位相
        public const int UT_DEG = 21;       // 角度
        public const int UT_INCH = 22;      // 距離(inch)
        public const int UT_DIST_CM = 23;	// 距離(cm)
        public const int UT_ACCEL = 24;     // 加速度
        public const int UT_VELOCITY = 25;  // 速度
        public const int UT_DISPLACE = 26;  // 変位
        public const int UT_NT = 27;        // nT
        public const int UT_MVPM = 28;      // mV/m
        /// <summary>
        /// Initial also uses this value, 29, as an IndexValue column in the generic slots; it is
        /// the last column INDEXVALUE_MAX allows.
        /// </summary>
        public const int UT_TEMPE = 29;     // degC
        public const int UT_RHUM = 30;      // %RH
        public const int UT_ALIGHT = 31;    // Lx
        /// <summary>
        /// Its value, 32, also serves as the row count in Initial, ConfigToBytebuff and
        /// ConfigFromBytebuff, and it matches the 32 rows allocated for UnitConfig; changing it
        /// changes how many rows are filled and streamed.
        /// </summary>
        public const int UT_BPRESS = 32;    // hPa
        public const int UT_SNOISE = 33;    // dB
        public const int UT_ETVOC = 34;     // ppb
        public const int UT_ECO2 = 35;      // ppm
        /// <summary>
        /// Initial gives this slot an empty UnitName, so GetUnitList and GetUnitListWithDefSymbol
        /// leave it out.
        /// </summary>
        public const int UT_DISCOM = 36;    // 距離(コメント)
        /// <summary>
        /// Highest kind constant. Initial fills slots 0 to 37 by kind and leaves slots 38 to 99
        /// with empty names, so the list builders skip them.
        /// </summary>
        public const int UT_HSTROKE = 37;   // 高さ、degC

        // 単位情報
        public struct structUnitConfig
        {
            /// <summary>
            /// An empty string marks the slot as unused for every list builder.
            /// </summary>
            public string UnitName;                         // グループ名
            /// <summary>
            /// Index into SymbolName and SymbolValue of the base symbol. In every slot Initial
            /// fills, that symbol's factor is 1.0, and the other factors are relative to it.
            /// GetSymbolName and GetUnitAndSymbolName fall back to this index when their symbol
            /// argument is negative.
            /// </summary>
            public int BaseSymbol;                          // 基準単位
            /// <summary>
            /// Symbol text per index. "-" stands for no symbol; GetSymbolName and
            /// GetDefaultSymbolName turn it into "".
            /// </summary>
            public string[] SymbolName;                     // 単位名[x]
            /// <summary>
            /// Factor from each symbol to the base symbol. In Initial's data the factors rise with
            /// the index, and 0.0 ends the used symbols for GetSymbolList and the forward scans.
            /// For voltage, index 2 (mV) holds 0.001, so 7 mV is 0.007 in base units.
            /// </summary>
            public double[] SymbolValue;                    // 単位値[x]
            /// <summary>
            /// Step ladder per symbol, indexed [symbol, step], rising with the step index and
            /// followed by 0.0. A scale is a pair (symbol, ladder value), and its size in base
            /// units is SymbolValue[symbol] times that ladder value.
            /// </summary>
            public double[,] IndexValue;                    // value[x][y],[x]=単位,[y]=増減基準
        }

        /// <summary>
        /// Allocation leaves every element with null names and null arrays, so Initial must run
        /// before any accessor, serializer or scan touches a slot. The element type is a struct, so
        /// writes have to go through UnitConfig[i, j] as the code does. A copy in a local shares
        /// the arrays but not UnitName or BaseSymbol.
        /// </summary>
        public static structUnitConfig[,] UnitConfig = new structUnitConfig[32, UNIT_MAX];



        // 単位設定の初期化
        public static void Initial()
        {
            // Every row gets the same defaults, so rows differ only after ConfigFromBytebuff or
            // other code changes them. A second call gives each slot new arrays and discards any
            // values set or loaded before.
            int i, j, k;
            // The row bound UT_BPRESS equals 32, the number of rows allocated in UnitConfig.
            for (i = 0; i < MsrUnit.UT_BPRESS; i++)
            {
                // Clears all 200 slots of the row first. Every slot then has allocated arrays and
                // zeros, and those zeros act as end markers for the scans before the named kinds
                // are written over them.
                for (j = 0; j < UNIT_MAX; j++)
                {
                    UnitConfig[i, j].UnitName = "";
                    UnitConfig[i, j].SymbolName = new string[SYMBOL_MAX];
                    UnitConfig[i, j].SymbolValue = new double[SYMBOL_MAX];
                    // Ten symbols by thirty ladder steps per slot, all starting at 0.0.
                    UnitConfig[i, j].IndexValue = new double[SYMBOL_MAX, INDEXVALUE_MAX];
                    UnitConfig[i, j].BaseSymbol = 0;
                    for (k = 0; k < SYMBOL_MAX; k++)
                    {
                        UnitConfig[i, j].SymbolName[k] = "";
                        UnitConfig[i, j].SymbolValue[k] = 0.0;
                        for (int n = 0; n < INDEXVALUE_MAX; n++)
                        {
                            UnitConfig[i, j].IndexValue[k, n] = 0.0;
                        }
                    }
                }

                // Voltage slot: symbols nV to GV at indexes 0 to 6, with V (factor 1.0) as base
                // index 3. Each symbol gets the ladder 1, 2, 5, 10, 20, 50, 100, 200, 500 in
                // columns 0 to 8, so stepping up runs 200 mV, 500 mV, then 1 V.
                UnitConfig[i, 0].UnitName = "電圧";
                UnitConfig[i, 0].BaseSymbol = 3;
                UnitConfig[i, 0].SymbolName[6] = "GV";
                UnitConfig[i, 0].SymbolValue[6] = 1000000000.0;
                UnitConfig[i, 0].SymbolName[5] = "MV";
                UnitConfig[i, 0].SymbolValue[5] = 1000000.0;
                UnitConfig[i, 0].SymbolName[4] = "kV";
                UnitConfig[i, 0].SymbolValue[4] = 1000.0;
                UnitConfig[i, 0].SymbolName[3] = "V";
                UnitConfig[i, 0].SymbolValue[3] = 1.0;
                UnitConfig[i, 0].SymbolName[2] = "mV";
                UnitConfig[i, 0].SymbolValue[2] = 0.001;
                UnitConfig[i, 0].SymbolName[1] = "uV";
                UnitConfig[i, 0].SymbolValue[1] = 0.000001;
                UnitConfig[i, 0].SymbolName[0] = "nV";
                UnitConfig[i, 0].SymbolValue[0] = 0.000000001;
                // The bound 7 matches the seven symbols set above, one ladder per symbol.
                for (k = 0; k < 7; k++)
                {
                    UnitConfig[i, 0].IndexValue[k, 8] = 500.0;
                    UnitConfig[i, 0].IndexValue[k, 7] = 200.0;
                    UnitConfig[i, 0].IndexValue[k, 6] = 100.0;
                    UnitConfig[i, 0].IndexValue[k, 5] = 50.0;
                    UnitConfig[i, 0].IndexValue[k, 4] = 20.0;
                    UnitConfig[i, 0].IndexValue[k, 3] = 10.0;
                    UnitConfig[i, 0].IndexValue[k, 2] = 5.0;
                    UnitConfig[i, 0].IndexValue[k, 1] = 2.0;
                    UnitConfig[i, 0].IndexValue[k, 0] = 1.0;
                }

                // Current uses the voltage layout: seven prefixes, A as base index 3, and the same
                // nine-step ladder per symbol.
                UnitConfig[i, 1].UnitName = "電流";
                UnitConfig[i, 1].BaseSymbol = 3;
                UnitConfig[i, 1].SymbolName[6] = "GA";
                UnitConfig[i, 1].SymbolValue[6] = 1000000000.0;
                UnitConfig[i, 1].SymbolName[5] = "MA";
                UnitConfig[i, 1].SymbolValue[5] = 1000000.0;
                UnitConfig[i, 1].SymbolName[4] = "kA";
                UnitConfig[i, 1].SymbolValue[4] = 1000.0;
                UnitConfig[i, 1].SymbolName[3] = "A";
                UnitConfig[i, 1].SymbolValue[3] = 1.0;
                UnitConfig[i, 1].SymbolName[2] = "mA";
                UnitConfig[i, 1].SymbolValue[2] = 0.001;
                UnitConfig[i, 1].SymbolName[1] = "uA";
                UnitConfig[i, 1].SymbolValue[1] = 0.000001;
                UnitConfig[i, 1].SymbolName[0] = "nA";
                UnitConfig[i, 1].SymbolValue[0] = 0.000000001;
                for (k = 0; k < 7; k++)
                {
                    UnitConfig[i, 1].IndexValue[k, 8] = 500.0;
                    UnitConfig[i, 1].IndexValue[k, 7] = 200.0;
                    UnitConfig[i, 1].IndexValue[k, 6] = 100.0;
                    UnitConfig[i, 1].IndexValue[k, 5] = 50.0;
                    UnitConfig[i, 1].IndexValue[k, 4] = 20.0;
                    UnitConfig[i, 1].IndexValue[k, 3] = 10.0;
                    UnitConfig[i, 1].IndexValue[k, 2] = 5.0;
                    UnitConfig[i, 1].IndexValue[k, 1] = 2.0;
                    UnitConfig[i, 1].IndexValue[k, 0] = 1.0;
                }

                // Resistance follows the same seven-prefix layout with Ω as base index 3.
                UnitConfig[i, 2].UnitName = "抵抗";
                UnitConfig[i, 2].BaseSymbol = 3;
                UnitConfig[i, 2].SymbolName[6] = "GΩ";
                UnitConfig[i, 2].SymbolValue[6] = 1000000000.0;
                UnitConfig[i, 2].SymbolName[5] = "MΩ";
                UnitConfig[i, 2].SymbolValue[5] = 1000000.0;
                UnitConfig[i, 2].SymbolName[4] = "kΩ";
                UnitConfig[i, 2].SymbolValue[4] = 1000.0;
                UnitConfig[i, 2].SymbolName[3] = "Ω";
                UnitConfig[i, 2].SymbolValue[3] = 1.0;
                UnitConfig[i, 2].SymbolName[2] = "mΩ";
                UnitConfig[i, 2].SymbolValue[2] = 0.001;
                UnitConfig[i, 2].SymbolName[1] = "uΩ";
                UnitConfig[i, 2].SymbolValue[1] = 0.000001;
                UnitConfig[i, 2].SymbolName[0] = "nΩ";
                UnitConfig[i, 2].SymbolValue[0] = 0.000000001;
                for (k = 0; k < 7; k++)
                {
                    UnitConfig[i, 2].IndexValue[k, 8] = 500.0;
                    UnitConfig[i, 2].IndexValue[k, 7] = 200.0;
                    UnitConfig[i, 2].IndexValue[k, 6] = 100.0;
                    UnitConfig[i, 2].IndexValue[k, 5] = 50.0;
                    UnitConfig[i, 2].IndexValue[k, 4] = 20.0;
                    UnitConfig[i, 2].IndexValue[k, 3] = 10.0;
                    UnitConfig[i, 2].IndexValue[k, 2] = 5.0;
                    UnitConfig[i, 2].IndexValue[k, 1] = 2.0;
                    UnitConfig[i, 2].IndexValue[k, 0] = 1.0;
                }

                // Frequency has only four symbols and starts at Hz, so its base symbol is index 0,
                // unlike the prefixed kinds above whose base is index 3.
                UnitConfig[i, 3].UnitName = "周波数";
                UnitConfig[i, 3].BaseSymbol = 0;
                UnitConfig[i, 3].SymbolName[3] = "GHz";
                UnitConfig[i, 3].SymbolValue[3] = 1000000000.0;
                UnitConfig[i, 3].SymbolName[2] = "MHz";
                UnitConfig[i, 3].SymbolValue[2] = 1000000.0;
                UnitConfig[i, 3].SymbolName[1] = "KHz";
                UnitConfig[i, 3].SymbolValue[1] = 1000.0;
                UnitConfig[i, 3].SymbolName[0] = "Hz";
                UnitConfig[i, 3].SymbolValue[0] = 1.0;
                // One nine-step ladder for each of Hz, KHz, MHz and GHz.
                for (k = 0; k < 4; k++)
                {
                    UnitConfig[i, 3].IndexValue[k, 8] = 500.0;
                    UnitConfig[i, 3].IndexValue[k, 7] = 200.0;
                    UnitConfig[i, 3].IndexValue[k, 6] = 100.0;
                    UnitConfig[i, 3].IndexValue[k, 5] = 50.0;
                    UnitConfig[i, 3].IndexValue[k, 4] = 20.0;
                    UnitConfig[i, 3].IndexValue[k, 3] = 10.0;
                    UnitConfig[i, 3].IndexValue[k, 2] = 5.0;
                    UnitConfig[i, 3].IndexValue[k, 1] = 2.0;
                    UnitConfig[i, 3].IndexValue[k, 0] = 1.0;
                }

                // Time mixes decimal and clock factors: nsec to sec step by 1000, then min is 60
                // and hour 3600.
                UnitConfig[i, 4].UnitName = "時間";
                UnitConfig[i, 4].BaseSymbol = 3;
                UnitConfig[i, 4].SymbolName[5] = "hour";
                UnitConfig[i, 4].SymbolValue[5] = 3600.0;
                UnitConfig[i, 4].SymbolName[4] = "min";
                UnitConfig[i, 4].SymbolValue[4] = 60.0;
                UnitConfig[i, 4].SymbolName[3] = "sec";
                UnitConfig[i, 4].SymbolValue[3] = 1.0;
                UnitConfig[i, 4].SymbolName[2] = "msec";
                UnitConfig[i, 4].SymbolValue[2] = 0.001;
                UnitConfig[i, 4].SymbolName[1] = "usec";
                UnitConfig[i, 4].SymbolValue[1] = 0.000001;
                UnitConfig[i, 4].SymbolName[0] = "nsec";
                UnitConfig[i, 4].SymbolValue[0] = 0.000000001;

                // The hour, minute and second ladders use clock steps instead of 1-2-5 and stop
                // after six columns. From sec 30 the next larger scale is min 1 (60 seconds),
                // because no seconds step is above 30.
                UnitConfig[i, 4].IndexValue[5, 5] = 24.0;
                UnitConfig[i, 4].IndexValue[5, 4] = 12.0;
                UnitConfig[i, 4].IndexValue[5, 3] = 6.0;
                UnitConfig[i, 4].IndexValue[5, 2] = 3.0;
                UnitConfig[i, 4].IndexValue[5, 1] = 2.0;
                UnitConfig[i, 4].IndexValue[5, 0] = 1.0;
                UnitConfig[i, 4].IndexValue[4, 5] = 30.0;
                UnitConfig[i, 4].IndexValue[4, 4] = 15.0;
                UnitConfig[i, 4].IndexValue[4, 3] = 10.0;
                UnitConfig[i, 4].IndexValue[4, 2] = 5.0;
                UnitConfig[i, 4].IndexValue[4, 1] = 2.0;
                UnitConfig[i, 4].IndexValue[4, 0] = 1.0;
                UnitConfig[i, 4].IndexValue[3, 5] = 30.0;
                UnitConfig[i, 4].IndexValue[3, 4] = 15.0;
                UnitConfig[i, 4].IndexValue[3, 3] = 10.0;
                UnitConfig[i, 4].IndexValue[3, 2] = 5.0;
                UnitConfig[i, 4].IndexValue[3, 1] = 2.0;
                UnitConfig[i, 4].IndexValue[3, 0] = 1.0;
                // The sub-second symbols nsec, usec and msec get the usual nine-step ladder; msec
                // 500 is 0.5 sec, just below sec 1.
                for (k = 0; k < 3; k++)
                {
                    UnitConfig[i, 4].IndexValue[k, 8] = 500.0;
                    UnitConfig[i, 4].IndexValue[k, 7] = 200.0;
                    UnitConfig[i, 4].IndexValue[k, 6] = 100.0;
                    UnitConfig[i, 4].IndexValue[k, 5] = 50.0;
                    UnitConfig[i, 4].IndexValue[k, 4] = 20.0;
                    UnitConfig[i, 4].IndexValue[k, 3] = 10.0;
                    UnitConfig[i, 4].IndexValue[k, 2] = 5.0;
                    UnitConfig[i, 4].IndexValue[k, 1] = 2.0;
                    UnitConfig[i, 4].IndexValue[k, 0] = 1.0;
                }

                // Slots 5 to 7 each have one symbol "-" with factor 1.0 and ten steps in columns 0
                // to 9; only the ladder values differ.
                UnitConfig[i, 5].UnitName = "単位無A/D";
                UnitConfig[i, 5].BaseSymbol = 0;
                UnitConfig[i, 5].SymbolName[0] = "-";
                UnitConfig[i, 5].SymbolValue[0] = 1.0;
                // The A/D ladder starts at 5 and ends at 5000, so no scale below 5 or above 5000
                // exists for this slot.
                UnitConfig[i, 5].IndexValue[0, 9] = 5000.0;
                UnitConfig[i, 5].IndexValue[0, 8] = 2000.0;
                UnitConfig[i, 5].IndexValue[0, 7] = 1000.0;
                UnitConfig[i, 5].IndexValue[0, 6] = 500.0;
                UnitConfig[i, 5].IndexValue[0, 5] = 200.0;
                UnitConfig[i, 5].IndexValue[0, 4] = 100.0;
                UnitConfig[i, 5].IndexValue[0, 3] = 50.0;
                UnitConfig[i, 5].IndexValue[0, 2] = 20.0;
                UnitConfig[i, 5].IndexValue[0, 1] = 10.0;
                UnitConfig[i, 5].IndexValue[0, 0] = 5.0;

                // The Int ladder runs 1, 5, 10, 50 and so on up to 50000.
                UnitConfig[i, 6].UnitName = "単位無Int";
                UnitConfig[i, 6].BaseSymbol = 0;
                UnitConfig[i, 6].SymbolName[0] = "-";
                UnitConfig[i, 6].SymbolValue[0] = 1.0;
                UnitConfig[i, 6].IndexValue[0, 9] = 50000.0;
                UnitConfig[i, 6].IndexValue[0, 8] = 10000.0;
                UnitConfig[i, 6].IndexValue[0, 7] = 5000.0;
                UnitConfig[i, 6].IndexValue[0, 6] = 1000.0;
                UnitConfig[i, 6].IndexValue[0, 5] = 500.0;
                UnitConfig[i, 6].IndexValue[0, 4] = 100.0;
                UnitConfig[i, 6].IndexValue[0, 3] = 50.0;
                UnitConfig[i, 6].IndexValue[0, 2] = 10.0;
                UnitConfig[i, 6].IndexValue[0, 1] = 5.0;
                UnitConfig[i, 6].IndexValue[0, 0] = 1.0;

                // The Dbl ladder goes in decades from 0.0001 to 100000.
                UnitConfig[i, 7].UnitName = "単位無Dbl";
                UnitConfig[i, 7].BaseSymbol = 0;
                UnitConfig[i, 7].SymbolName[0] = "-";
                UnitConfig[i, 7].SymbolValue[0] = 1.0;
                UnitConfig[i, 7].IndexValue[0, 9] = 100000.0;
                UnitConfig[i, 7].IndexValue[0, 8] = 10000.0;
                UnitConfig[i, 7].IndexValue[0, 7] = 1000.0;
                UnitConfig[i, 7].IndexValue[0, 6] = 100.0;
                UnitConfig[i, 7].IndexValue[0, 5] = 10.0;
                UnitConfig[i, 7].IndexValue[0, 4] = 1.0;
                UnitConfig[i, 7].IndexValue[0, 3] = 0.1;
                UnitConfig[i, 7].IndexValue[0, 2] = 0.01;
                UnitConfig[i, 7].IndexValue[0, 1] = 0.001;
                UnitConfig[i, 7].IndexValue[0, 0] = 0.0001;

                // Meters are the base. cm at 0.01 sits between mm and m, so the factors still rise
                // with the index as the scans need.
                UnitConfig[i, 8].UnitName = "距離長さ(m)";
                UnitConfig[i, 8].BaseSymbol = 3;
                UnitConfig[i, 8].SymbolName[4] = "km";
                UnitConfig[i, 8].SymbolValue[4] = 1000.0;
                UnitConfig[i, 8].SymbolName[3] = "m";
                UnitConfig[i, 8].SymbolValue[3] = 1.0;
                UnitConfig[i, 8].SymbolName[2] = "cm";
                UnitConfig[i, 8].SymbolValue[2] = 0.01;
                UnitConfig[i, 8].SymbolName[1] = "mm";
                UnitConfig[i, 8].SymbolValue[1] = 0.001;
                UnitConfig[i, 8].SymbolName[0] = "um";
                UnitConfig[i, 8].SymbolValue[0] = 0.000001;
                for (k = 0; k < 5; k++)
                {
                    UnitConfig[i, 8].IndexValue[k, 8] = 500.0;
                    UnitConfig[i, 8].IndexValue[k, 7] = 200.0;
                    UnitConfig[i, 8].IndexValue[k, 6] = 100.0;
                    UnitConfig[i, 8].IndexValue[k, 5] = 50.0;
                    UnitConfig[i, 8].IndexValue[k, 4] = 20.0;
                    UnitConfig[i, 8].IndexValue[k, 3] = 10.0;
                    UnitConfig[i, 8].IndexValue[k, 2] = 5.0;
                    UnitConfig[i, 8].IndexValue[k, 1] = 2.0;
                    UnitConfig[i, 8].IndexValue[k, 0] = 1.0;
                }

                // Pressure in Pa: base index 2, with mPa and uPa below it and kPa and MPa above.
                UnitConfig[i, 9].UnitName = "圧力Pa";
                UnitConfig[i, 9].BaseSymbol = 2;
                UnitConfig[i, 9].SymbolName[4] = "MPa";
                UnitConfig[i, 9].SymbolValue[4] = 1000000.0;
                UnitConfig[i, 9].SymbolName[3] = "kPa";
                UnitConfig[i, 9].SymbolValue[3] = 1000.0;
                UnitConfig[i, 9].SymbolName[2] = "Pa";
                UnitConfig[i, 9].SymbolValue[2] = 1.0;
                UnitConfig[i, 9].SymbolName[1] = "mPa";
                UnitConfig[i, 9].SymbolValue[1] = 0.001;
                UnitConfig[i, 9].SymbolName[0] = "uPa";
                UnitConfig[i, 9].SymbolValue[0] = 0.000001;
                for (k = 0; k < 5; k++)
                {
                    UnitConfig[i, 9].IndexValue[k, 8] = 500.0;
                    UnitConfig[i, 9].IndexValue[k, 7] = 200.0;
                    UnitConfig[i, 9].IndexValue[k, 6] = 100.0;
                    UnitConfig[i, 9].IndexValue[k, 5] = 50.0;
                    UnitConfig[i, 9].IndexValue[k, 4] = 20.0;
                    UnitConfig[i, 9].IndexValue[k, 3] = 10.0;
                    UnitConfig[i, 9].IndexValue[k, 2] = 5.0;
                    UnitConfig[i, 9].IndexValue[k, 1] = 2.0;
                    UnitConfig[i, 9].IndexValue[k, 0] = 1.0;
                }

                // psi has a single symbol and a ten-step ladder from 0.01 to 500.
                UnitConfig[i, 10].UnitName = "圧力psi";
                UnitConfig[i, 10].BaseSymbol = 0;
                UnitConfig[i, 10].SymbolName[0] = "psi";
                UnitConfig[i, 10].SymbolValue[0] = 1.0;

                UnitConfig[i, 10].IndexValue[0, 9] = 500.0;
                UnitConfig[i, 10].IndexValue[0, 8] = 100.0;
                UnitConfig[i, 10].IndexValue[0, 7] = 50.0;
                UnitConfig[i, 10].IndexValue[0, 6] = 10.0;
                UnitConfig[i, 10].IndexValue[0, 5] = 5.0;
                UnitConfig[i, 10].IndexValue[0, 4] = 1.0;
                UnitConfig[i, 10].IndexValue[0, 3] = 0.5;
                UnitConfig[i, 10].IndexValue[0, 2] = 0.1;
                UnitConfig[i, 10].IndexValue[0, 1] = 0.05;
                UnitConfig[i, 10].IndexValue[0, 0] = 0.01;

                // From here on the slot is addressed by its UT_ constant instead of a literal;
                // both index the same second dimension.
                UnitConfig[i, UT_FORCE_LBF].UnitName = "力lbf";
                UnitConfig[i, UT_FORCE_LBF].BaseSymbol = 0;
                UnitConfig[i, UT_FORCE_LBF].SymbolName[2] = "Mlbf";
                UnitConfig[i, UT_FORCE_LBF].SymbolValue[2] = 1000000.0;
                UnitConfig[i, UT_FORCE_LBF].SymbolName[1] = "klbf";
                UnitConfig[i, UT_FORCE_LBF].SymbolValue[1] = 1000.0;
                UnitConfig[i, UT_FORCE_LBF].SymbolName[0] = "lbf";
                UnitConfig[i, UT_FORCE_LBF].SymbolValue[0] = 1.0;
                // Symbol 0 (lbf) gets a ten-step ladder that reaches down to 0.1 in columns 0 to
                // 9, while klbf and Mlbf get the nine-step ladder from 1 to 500.
                for (k = 0; k < 3; k++)
                {
                    if (k != 0)
                    {
                        UnitConfig[i, UT_FORCE_LBF].IndexValue[k, 8] = 500.0;
                        UnitConfig[i, UT_FORCE_LBF].IndexValue[k, 7] = 200.0;
                        UnitConfig[i, UT_FORCE_LBF].IndexValue[k, 6] = 100.0;
                        UnitConfig[i, UT_FORCE_LBF].IndexValue[k, 5] = 50.0;
                        UnitConfig[i, UT_FORCE_LBF].IndexValue[k, 4] = 20.0;
                        UnitConfig[i, UT_FORCE_LBF].IndexValue[k, 3] = 10.0;
                        UnitConfig[i, UT_FORCE_LBF].IndexValue[k, 2] = 5.0;
                        UnitConfig[i, UT_FORCE_LBF].IndexValue[k, 1] = 2.0;
                        UnitConfig[i, UT_FORCE_LBF].IndexValue[k, 0] = 1.0;
                    }
                    else
                    {
                        UnitConfig[i, UT_FORCE_LBF].IndexValue[k, 9] = 500.0;
                        UnitConfig[i, UT_FORCE_LBF].IndexValue[k, 8] = 200.0;
                        UnitConfig[i, UT_FORCE_LBF].IndexValue[k, 7] = 100.0;
                        UnitConfig[i, UT_FORCE_LBF].IndexValue[k, 6] = 50.0;
                        UnitConfig[i, UT_FORCE_LBF].IndexValue[k, 5] = 20.0;
                        UnitConfig[i, UT_FORCE_LBF].IndexValue[k, 4] = 10.0;
                        UnitConfig[i, UT_FORCE_LBF].IndexValue[k, 3] = 5.0;
                        UnitConfig[i, UT_FORCE_LBF].IndexValue[k, 2] = 1.0;
                        UnitConfig[i, UT_FORCE_LBF].IndexValue[k, 1] = 0.5;
                        UnitConfig[i, UT_FORCE_LBF].IndexValue[k, 0] = 0.1;

                    }
                }

                // Gram-force: gf is base index 0, kgf is 1000 and tf is 1,000,000, with the same
                // ladder split as lbf.
                UnitConfig[i, UT_FORCE_GF].UnitName = "圧力gf";
                UnitConfig[i, UT_FORCE_GF].BaseSymbol = 0;
                UnitConfig[i, UT_FORCE_GF].SymbolName[2] = "tf";
                UnitConfig[i, UT_FORCE_GF].SymbolValue[2] = 1000000.0;
                UnitConfig[i, UT_FORCE_GF].SymbolName[1] = "kgf";
                UnitConfig[i, UT_FORCE_GF].SymbolValue[1] = 1000.0;
                UnitConfig[i, UT_FORCE_GF].SymbolName[0] = "gf";
                UnitConfig[i, UT_FORCE_GF].SymbolValue[0] = 1.0;
                for (k = 0; k < 3; k++)
                {
                    if (k != 0)
                    {
                        UnitConfig[i, UT_FORCE_GF].IndexValue[k, 8] = 500.0;
                        UnitConfig[i, UT_FORCE_GF].IndexValue[k, 7] = 200.0;
                        UnitConfig[i, UT_FORCE_GF].IndexValue[k, 6] = 100.0;
                        UnitConfig[i, UT_FORCE_GF].IndexValue[k, 5] = 50.0;
                        UnitConfig[i, UT_FORCE_GF].IndexValue[k, 4] = 20.0;
                        UnitConfig[i, UT_FORCE_GF].IndexValue[k, 3] = 10.0;
                        UnitConfig[i, UT_FORCE_GF].IndexValue[k, 2] = 5.0;
                        UnitConfig[i, UT_FORCE_GF].IndexValue[k, 1] = 2.0;
                        UnitConfig[i, UT_FORCE_GF].IndexValue[k, 0] = 1.0;
                    }
                    else
                    {
                        UnitConfig[i, UT_FORCE_GF].IndexValue[k, 9] = 500.0;
                        UnitConfig[i, UT_FORCE_GF].IndexValue[k, 8] = 200.0;
                        UnitConfig[i, UT_FORCE_GF].IndexValue[k, 7] = 100.0;
                        UnitConfig[i, UT_FORCE_GF].IndexValue[k, 6] = 50.0;
                        UnitConfig[i, UT_FORCE_GF].IndexValue[k, 5] = 20.0;
                        UnitConfig[i, UT_FORCE_GF].IndexValue[k, 4] = 10.0;
                        UnitConfig[i, UT_FORCE_GF].IndexValue[k, 3] = 5.0;
                        UnitConfig[i, UT_FORCE_GF].IndexValue[k, 2] = 1.0;
                        UnitConfig[i, UT_FORCE_GF].IndexValue[k, 1] = 0.5;
                        UnitConfig[i, UT_FORCE_GF].IndexValue[k, 0] = 0.1;

                    }
                }

                // Gauss: mG, G and kG, with G as base index 1.
                UnitConfig[i, UT_MAG_G].UnitName = "磁気G";
                UnitConfig[i, UT_MAG_G].BaseSymbol = 1;
                UnitConfig[i, UT_MAG_G].SymbolName[2] = "kG";
                UnitConfig[i, UT_MAG_G].SymbolValue[2] = 1000.0;
                UnitConfig[i, UT_MAG_G].SymbolName[1] = "G";
                UnitConfig[i, UT_MAG_G].SymbolValue[1] = 1.0;
                UnitConfig[i, UT_MAG_G].SymbolName[0] = "mG";
                UnitConfig[i, UT_MAG_G].SymbolValue[0] = 0.001;
                for (k = 0; k < 3; k++)
                {
                    UnitConfig[i, UT_MAG_G].IndexValue[k, 8] = 500.0;
                    UnitConfig[i, UT_MAG_G].IndexValue[k, 7] = 200.0;
                    UnitConfig[i, UT_MAG_G].IndexValue[k, 6] = 100.0;
                    UnitConfig[i, UT_MAG_G].IndexValue[k, 5] = 50.0;
                    UnitConfig[i, UT_MAG_G].IndexValue[k, 4] = 20.0;
                    UnitConfig[i, UT_MAG_G].IndexValue[k, 3] = 10.0;
                    UnitConfig[i, UT_MAG_G].IndexValue[k, 2] = 5.0;
                    UnitConfig[i, UT_MAG_G].IndexValue[k, 1] = 2.0;
                    UnitConfig[i, UT_MAG_G].IndexValue[k, 0] = 1.0;
                }

                // Lux: mlux, lux and klux, with lux as base index 1.
                UnitConfig[i, UT_LUX].UnitName = "照度";
                UnitConfig[i, UT_LUX].BaseSymbol = 1;
                UnitConfig[i, UT_LUX].SymbolName[2] = "klux";
                UnitConfig[i, UT_LUX].SymbolValue[2] = 1000.0;
                UnitConfig[i, UT_LUX].SymbolName[1] = "lux";
                UnitConfig[i, UT_LUX].SymbolValue[1] = 1.0;
                UnitConfig[i, UT_LUX].SymbolName[0] = "mlux";
                UnitConfig[i, UT_LUX].SymbolValue[0] = 0.001;
                for (k = 0; k < 3; k++)
                {
                    UnitConfig[i, UT_LUX].IndexValue[k, 8] = 500.0;
                    UnitConfig[i, UT_LUX].IndexValue[k, 7] = 200.0;
                    UnitConfig[i, UT_LUX].IndexValue[k, 6] = 100.0;
                    UnitConfig[i, UT_LUX].IndexValue[k, 5] = 50.0;
                    UnitConfig[i, UT_LUX].IndexValue[k, 4] = 20.0;
                    UnitConfig[i, UT_LUX].IndexValue[k, 3] = 10.0;
                    UnitConfig[i, UT_LUX].IndexValue[k, 2] = 5.0;
                    UnitConfig[i, UT_LUX].IndexValue[k, 1] = 2.0;
                    UnitConfig[i, UT_LUX].IndexValue[k, 0] = 1.0;
                }

                // From here on each kind has one symbol worth 1.0 at index 0, base 0, and one
                // ladder in row 0, so Inc and Dec only move along that ladder. This ladder ends at
                // column 8; the following kinds use ten columns.
                UnitConfig[i, UT_SDLEVEL].UnitName = "音圧レベル";
                UnitConfig[i, UT_SDLEVEL].BaseSymbol = 0;
                UnitConfig[i, UT_SDLEVEL].SymbolName[0] = "dB";
                UnitConfig[i, UT_SDLEVEL].SymbolValue[0] = 1.0;

                UnitConfig[i, UT_SDLEVEL].IndexValue[0, 8] = 500.0;
                UnitConfig[i, UT_SDLEVEL].IndexValue[0, 7] = 200.0;
                UnitConfig[i, UT_SDLEVEL].IndexValue[0, 6] = 100.0;
                UnitConfig[i, UT_SDLEVEL].IndexValue[0, 5] = 50.0;
                UnitConfig[i, UT_SDLEVEL].IndexValue[0, 4] = 20.0;
                UnitConfig[i, UT_SDLEVEL].IndexValue[0, 3] = 10.0;
                UnitConfig[i, UT_SDLEVEL].IndexValue[0, 2] = 5.0;
                UnitConfig[i, UT_SDLEVEL].IndexValue[0, 1] = 2.0;
                UnitConfig[i, UT_SDLEVEL].IndexValue[0, 0] = 1.0;

                // Temperature ladder runs from 0.05 to 1000.
                UnitConfig[i, UT_TEMP].UnitName = "温度";
                UnitConfig[i, UT_TEMP].BaseSymbol = 0;
                UnitConfig[i, UT_TEMP].SymbolName[0] = "℃";
                UnitConfig[i, UT_TEMP].SymbolValue[0] = 1.0;

                UnitConfig[i, UT_TEMP].IndexValue[0, 9] = 1000.0;
                UnitConfig[i, UT_TEMP].IndexValue[0, 8] = 500.0;
                UnitConfig[i, UT_TEMP].IndexValue[0, 7] = 100.0;
                UnitConfig[i, UT_TEMP].IndexValue[0, 6] = 50.0;
                UnitConfig[i, UT_TEMP].IndexValue[0, 5] = 10.0;
                UnitConfig[i, UT_TEMP].IndexValue[0, 4] = 5.0;
                UnitConfig[i, UT_TEMP].IndexValue[0, 3] = 1.0;
                UnitConfig[i, UT_TEMP].IndexValue[0, 2] = 0.5;
                UnitConfig[i, UT_TEMP].IndexValue[0, 1] = 0.1;
                UnitConfig[i, UT_TEMP].IndexValue[0, 0] = 0.05;

                UnitConfig[i, UT_HUMM].UnitName = "湿度";
                UnitConfig[i, UT_HUMM].BaseSymbol = 0;
                UnitConfig[i, UT_HUMM].SymbolName[0] = "%";
                UnitConfig[i, UT_HUMM].SymbolValue[0] = 1.0;

                UnitConfig[i, UT_HUMM].IndexValue[0, 9] = 100.0;
                UnitConfig[i, UT_HUMM].IndexValue[0, 8] = 50.0;
                UnitConfig[i, UT_HUMM].IndexValue[0, 7] = 20.0;
                UnitConfig[i, UT_HUMM].IndexValue[0, 6] = 10.0;
                UnitConfig[i, UT_HUMM].IndexValue[0, 5] = 5.0;
                UnitConfig[i, UT_HUMM].IndexValue[0, 4] = 2.0;
                UnitConfig[i, UT_HUMM].IndexValue[0, 3] = 1.0;
                UnitConfig[i, UT_HUMM].IndexValue[0, 2] = 0.5;
                UnitConfig[i, UT_HUMM].IndexValue[0, 1] = 0.2;
                UnitConfig[i, UT_HUMM].IndexValue[0, 0] = 0.1;

                // pH uses "-" as its symbol, so GetSymbolName returns an empty string for it.
                UnitConfig[i, UT_PH].UnitName = "pH";
                UnitConfig[i, UT_PH].BaseSymbol = 0;
                UnitConfig[i, UT_PH].SymbolName[0] = "-";
                UnitConfig[i, UT_PH].SymbolValue[0] = 1.0;

                UnitConfig[i, UT_PH].IndexValue[0, 9] = 20.0;
                UnitConfig[i, UT_PH].IndexValue[0, 8] = 10.0;
                UnitConfig[i, UT_PH].IndexValue[0, 7] = 5.0;
                UnitConfig[i, UT_PH].IndexValue[0, 6] = 2.0;
                UnitConfig[i, UT_PH].IndexValue[0, 5] = 1.0;
                UnitConfig[i, UT_PH].IndexValue[0, 4] = 0.5;
                UnitConfig[i, UT_PH].IndexValue[0, 3] = 0.2;
                UnitConfig[i, UT_PH].IndexValue[0, 2] = 0.1;
                UnitConfig[i, UT_PH].IndexValue[0, 1] = 0.05;
                UnitConfig[i, UT_PH].IndexValue[0, 0] = 0.02;

                UnitConfig[i, UT_ORP].UnitName = "ORP";
                UnitConfig[i, UT_ORP].BaseSymbol = 0;
                UnitConfig[i, UT_ORP].SymbolName[0] = "mV";
                UnitConfig[i, UT_ORP].SymbolValue[0] = 1.0;

                UnitConfig[i, UT_ORP].IndexValue[0, 9] = 500.0;
                UnitConfig[i, UT_ORP].IndexValue[0, 8] = 200.0;
                UnitConfig[i, UT_ORP].IndexValue[0, 7] = 100.0;
                UnitConfig[i, UT_ORP].IndexValue[0, 6] = 50.0;
                UnitConfig[i, UT_ORP].IndexValue[0, 5] = 20.0;
                UnitConfig[i, UT_ORP].IndexValue[0, 4] = 10.0;
                UnitConfig[i, UT_ORP].IndexValue[0, 3] = 5.0;
                UnitConfig[i, UT_ORP].IndexValue[0, 2] = 2.0;
                UnitConfig[i, UT_ORP].IndexValue[0, 1] = 1.0;
                UnitConfig[i, UT_ORP].IndexValue[0, 0] = 0.5;

                UnitConfig[i, UT_PHASE].UnitName = "位相";
                UnitConfig[i, UT_PHASE].BaseSymbol = 0;
                UnitConfig[i, UT_PHASE].SymbolName[0] = "deg";
                UnitConfig[i, UT_PHASE].SymbolValue[0] = 1.0;

                UnitConfig[i, UT_PHASE].IndexValue[0, 9] = 500.0;
                UnitConfig[i, UT_PHASE].IndexValue[0, 8] = 200.0;
                UnitConfig[i, UT_PHASE].IndexValue[0, 7] = 100.0;
                UnitConfig[i, UT_PHASE].IndexValue[0, 6] = 50.0;
                UnitConfig[i, UT_PHASE].IndexValue[0, 5] = 20.0;
                UnitConfig[i, UT_PHASE].IndexValue[0, 4] = 10.0;
                UnitConfig[i, UT_PHASE].IndexValue[0, 3] = 5.0;
                UnitConfig[i, UT_PHASE].IndexValue[0, 2] = 2.0;
                UnitConfig[i, UT_PHASE].IndexValue[0, 1] = 1.0;
                UnitConfig[i, UT_PHASE].IndexValue[0, 0] = 0.5;

                UnitConfig[i, UT_DEG].UnitName = "角度";
                UnitConfig[i, UT_DEG].BaseSymbol = 0;
                UnitConfig[i, UT_DEG].SymbolName[0] = "deg";
                UnitConfig[i, UT_DEG].SymbolValue[0] = 1.0;

                UnitConfig[i, UT_DEG].IndexValue[0, 9] = 500.0;
                UnitConfig[i, UT_DEG].IndexValue[0, 8] = 100.0;
                UnitConfig[i, UT_DEG].IndexValue[0, 7] = 50.0;
                UnitConfig[i, UT_DEG].IndexValue[0, 6] = 10.0;
                UnitConfig[i, UT_DEG].IndexValue[0, 5] = 5.0;
                UnitConfig[i, UT_DEG].IndexValue[0, 4] = 1.0;
                UnitConfig[i, UT_DEG].IndexValue[0, 3] = 0.5;
                UnitConfig[i, UT_DEG].IndexValue[0, 2] = 0.1;
                UnitConfig[i, UT_DEG].IndexValue[0, 1] = 0.05;
                UnitConfig[i, UT_DEG].IndexValue[0, 0] = 0.01;

                UnitConfig[i, UT_INCH].UnitName = "距離長さ(inch)";
                UnitConfig[i, UT_INCH].BaseSymbol = 0;
                UnitConfig[i, UT_INCH].SymbolName[0] = "inch";
                UnitConfig[i, UT_INCH].SymbolValue[0] = 1.0;

                UnitConfig[i, UT_INCH].IndexValue[0, 9] = 500.0;
                UnitConfig[i, UT_INCH].IndexValue[0, 8] = 100.0;
                UnitConfig[i, UT_INCH].IndexValue[0, 7] = 50.0;
                UnitConfig[i, UT_INCH].IndexValue[0, 6] = 10.0;
                UnitConfig[i, UT_INCH].IndexValue[0, 5] = 5.0;
                UnitConfig[i, UT_INCH].IndexValue[0, 4] = 1.0;
                UnitConfig[i, UT_INCH].IndexValue[0, 3] = 0.5;
                UnitConfig[i, UT_INCH].IndexValue[0, 2] = 0.1;
                UnitConfig[i, UT_INCH].IndexValue[0, 1] = 0.05;
                UnitConfig[i, UT_INCH].IndexValue[0, 0] = 0.01;

                // Distance with cm as base index 2. The factors are relative to cm, so m is 100
                // and km 100000, unlike slot 8 where m is 1.0. GetDefValueFromSymbol on this slot
                // gives centimetres.
                UnitConfig[i, UT_DIST_CM].UnitName = "距離長さ(cm)";
                UnitConfig[i, UT_DIST_CM].BaseSymbol = 2;
                UnitConfig[i, UT_DIST_CM].SymbolName[4] = "km";
                UnitConfig[i, UT_DIST_CM].SymbolValue[4] = 100000.0;
                UnitConfig[i, UT_DIST_CM].SymbolName[3] = "m";
                UnitConfig[i, UT_DIST_CM].SymbolValue[3] = 100.0;
                UnitConfig[i, UT_DIST_CM].SymbolName[2] = "cm";
                UnitConfig[i, UT_DIST_CM].SymbolValue[2] = 1.0;
                UnitConfig[i, UT_DIST_CM].SymbolName[1] = "mm";
                UnitConfig[i, UT_DIST_CM].SymbolValue[1] = 0.1;
                UnitConfig[i, UT_DIST_CM].SymbolName[0] = "um";
                UnitConfig[i, UT_DIST_CM].SymbolValue[0] = 0.0001;
                for (k = 0; k < 5; k++)
                {
                    UnitConfig[i, UT_DIST_CM].IndexValue[k, 8] = 500.0;
                    UnitConfig[i, UT_DIST_CM].IndexValue[k, 7] = 200.0;
                    UnitConfig[i, UT_DIST_CM].IndexValue[k, 6] = 100.0;
                    UnitConfig[i, UT_DIST_CM].IndexValue[k, 5] = 50.0;
                    UnitConfig[i, UT_DIST_CM].IndexValue[k, 4] = 20.0;
                    UnitConfig[i, UT_DIST_CM].IndexValue[k, 3] = 10.0;
                    UnitConfig[i, UT_DIST_CM].IndexValue[k, 2] = 5.0;
                    UnitConfig[i, UT_DIST_CM].IndexValue[k, 1] = 2.0;
                    UnitConfig[i, UT_DIST_CM].IndexValue[k, 0] = 1.0;
                }

                // Acceleration, velocity and displacement each have a single fixed symbol with no
                // prefixes.
                UnitConfig[i, UT_ACCEL].UnitName = "加速度";
                UnitConfig[i, UT_ACCEL].BaseSymbol = 0;
                UnitConfig[i, UT_ACCEL].SymbolName[0] = "m/s2";
                UnitConfig[i, UT_ACCEL].SymbolValue[0] = 1.0;

                UnitConfig[i, UT_ACCEL].IndexValue[0, 9] = 500.0;
                UnitConfig[i, UT_ACCEL].IndexValue[0, 8] = 100.0;
                UnitConfig[i, UT_ACCEL].IndexValue[0, 7] = 50.0;
                UnitConfig[i, UT_ACCEL].IndexValue[0, 6] = 10.0;
                UnitConfig[i, UT_ACCEL].IndexValue[0, 5] = 5.0;
                UnitConfig[i, UT_ACCEL].IndexValue[0, 4] = 1.0;
                UnitConfig[i, UT_ACCEL].IndexValue[0, 3] = 0.5;
                UnitConfig[i, UT_ACCEL].IndexValue[0, 2] = 0.1;
                UnitConfig[i, UT_ACCEL].IndexValue[0, 1] = 0.05;
                UnitConfig[i, UT_ACCEL].IndexValue[0, 0] = 0.01;

                UnitConfig[i, UT_VELOCITY].UnitName = "速度";
                UnitConfig[i, UT_VELOCITY].BaseSymbol = 0;
                UnitConfig[i, UT_VELOCITY].SymbolName[0] = "cm/s";
                UnitConfig[i, UT_VELOCITY].SymbolValue[0] = 1.0;

                UnitConfig[i, UT_VELOCITY].IndexValue[0, 9] = 500.0;
                UnitConfig[i, UT_VELOCITY].IndexValue[0, 8] = 100.0;
                UnitConfig[i, UT_VELOCITY].IndexValue[0, 7] = 50.0;
                UnitConfig[i, UT_VELOCITY].IndexValue[0, 6] = 10.0;
                UnitConfig[i, UT_VELOCITY].IndexValue[0, 5] = 5.0;
                UnitConfig[i, UT_VELOCITY].IndexValue[0, 4] = 1.0;
                UnitConfig[i, UT_VELOCITY].IndexValue[0, 3] = 0.5;
                UnitConfig[i, UT_VELOCITY].IndexValue[0, 2] = 0.1;
                UnitConfig[i, UT_VELOCITY].IndexValue[0, 1] = 0.05;
                UnitConfig[i, UT_VELOCITY].IndexValue[0, 0] = 0.01;

                UnitConfig[i, UT_DISPLACE].UnitName = "変位";
                UnitConfig[i, UT_DISPLACE].BaseSymbol = 0;
                UnitConfig[i, UT_DISPLACE].SymbolName[0] = "μm";
                UnitConfig[i, UT_DISPLACE].SymbolValue[0] = 1.0;

                UnitConfig[i, UT_DISPLACE].IndexValue[0, 9] = 100000.0;
                UnitConfig[i, UT_DISPLACE].IndexValue[0, 8] = 10000.0;
                UnitConfig[i, UT_DISPLACE].IndexValue[0, 7] = 5000.0;
                UnitConfig[i, UT_DISPLACE].IndexValue[0, 6] = 1000.0;
                UnitConfig[i, UT_DISPLACE].IndexValue[0, 5] = 500.0;
                UnitConfig[i, UT_DISPLACE].IndexValue[0, 4] = 100.0;
                UnitConfig[i, UT_DISPLACE].IndexValue[0, 3] = 50.0;
                UnitConfig[i, UT_DISPLACE].IndexValue[0, 2] = 10.0;
                UnitConfig[i, UT_DISPLACE].IndexValue[0, 1] = 5.0;
                UnitConfig[i, UT_DISPLACE].IndexValue[0, 0] = 1.0;

                // Kinds 27 to 35 use the same single-symbol pattern, and most repeat the unit name
                // as the symbol, so GetUnitAndSymbolName gives text such as nT(nT).
                UnitConfig[i, UT_NT].UnitName = "nT";
                UnitConfig[i, UT_NT].BaseSymbol = 0;
                UnitConfig[i, UT_NT].SymbolName[0] = "nT";
                UnitConfig[i, UT_NT].SymbolValue[0] = 1.0;

                UnitConfig[i, UT_NT].IndexValue[0, 9] = 5000.0;
                UnitConfig[i, UT_NT].IndexValue[0, 8] = 1000.0;
                UnitConfig[i, UT_NT].IndexValue[0, 7] = 500.0;
                UnitConfig[i, UT_NT].IndexValue[0, 6] = 100.0;
                UnitConfig[i, UT_NT].IndexValue[0, 5] = 50.0;
                UnitConfig[i, UT_NT].IndexValue[0, 4] = 10.0;
                UnitConfig[i, UT_NT].IndexValue[0, 3] = 5.0;
                UnitConfig[i, UT_NT].IndexValue[0, 2] = 1.0;
                UnitConfig[i, UT_NT].IndexValue[0, 1] = 0.5;
                UnitConfig[i, UT_NT].IndexValue[0, 0] = 0.1;


                UnitConfig[i, UT_MVPM].UnitName = "mV/m";
                UnitConfig[i, UT_MVPM].BaseSymbol = 0;
                UnitConfig[i, UT_MVPM].SymbolName[0] = "mV/m";
                UnitConfig[i, UT_MVPM].SymbolValue[0] = 1.0;

                UnitConfig[i, UT_MVPM].IndexValue[0, 9] = 5000.0;
                UnitConfig[i, UT_MVPM].IndexValue[0, 8] = 1000.0;
                UnitConfig[i, UT_MVPM].IndexValue[0, 7] = 500.0;
                UnitConfig[i, UT_MVPM].IndexValue[0, 6] = 100.0;
                UnitConfig[i, UT_MVPM].IndexValue[0, 5] = 50.0;
                UnitConfig[i, UT_MVPM].IndexValue[0, 4] = 10.0;
                UnitConfig[i, UT_MVPM].IndexValue[0, 3] = 5.0;
                UnitConfig[i, UT_MVPM].IndexValue[0, 2] = 1.0;
                UnitConfig[i, UT_MVPM].IndexValue[0, 1] = 0.5;
                UnitConfig[i, UT_MVPM].IndexValue[0, 0] = 0.1;

                UnitConfig[i, UT_TEMPE].UnitName = "degC";
                UnitConfig[i, UT_TEMPE].BaseSymbol = 0;
                UnitConfig[i, UT_TEMPE].SymbolName[0] = "degC";
                UnitConfig[i, UT_TEMPE].SymbolValue[0] = 1.0;

                UnitConfig[i, UT_TEMPE].IndexValue[0, 9] = 100.0;
                UnitConfig[i, UT_TEMPE].IndexValue[0, 8] = 50.0;
                UnitConfig[i, UT_TEMPE].IndexValue[0, 7] = 20.0;
                UnitConfig[i, UT_TEMPE].IndexValue[0, 6] = 10.0;
                UnitConfig[i, UT_TEMPE].IndexValue[0, 5] = 5.0;
                UnitConfig[i, UT_TEMPE].IndexValue[0, 4] = 2.0;
                UnitConfig[i, UT_TEMPE].IndexValue[0, 3] = 1.0;
                UnitConfig[i, UT_TEMPE].IndexValue[0, 2] = 0.5;
                UnitConfig[i, UT_TEMPE].IndexValue[0, 1] = 0.2;
                UnitConfig[i, UT_TEMPE].IndexValue[0, 0] = 0.1;

                UnitConfig[i, UT_RHUM].UnitName = "%RH";
                UnitConfig[i, UT_RHUM].BaseSymbol = 0;
                UnitConfig[i, UT_RHUM].SymbolName[0] = "%RH";
                UnitConfig[i, UT_RHUM].SymbolValue[0] = 1.0;

                UnitConfig[i, UT_RHUM].IndexValue[0, 9] = 100.0;
                UnitConfig[i, UT_RHUM].IndexValue[0, 8] = 50.0;
                UnitConfig[i, UT_RHUM].IndexValue[0, 7] = 20.0;
                UnitConfig[i, UT_RHUM].IndexValue[0, 6] = 10.0;
                UnitConfig[i, UT_RHUM].IndexValue[0, 5] = 5.0;
                UnitConfig[i, UT_RHUM].IndexValue[0, 4] = 2.0;
                UnitConfig[i, UT_RHUM].IndexValue[0, 3] = 1.0;
                UnitConfig[i, UT_RHUM].IndexValue[0, 2] = 0.5;
                UnitConfig[i, UT_RHUM].IndexValue[0, 1] = 0.2;
                UnitConfig[i, UT_RHUM].IndexValue[0, 0] = 0.1;

                UnitConfig[i, UT_ALIGHT].UnitName = "lx";
                UnitConfig[i, UT_ALIGHT].BaseSymbol = 0;
                UnitConfig[i, UT_ALIGHT].SymbolName[0] = "lx";
                UnitConfig[i, UT_ALIGHT].SymbolValue[0] = 1.0;

                UnitConfig[i, UT_ALIGHT].IndexValue[0, 9] = 50000.0;
                UnitConfig[i, UT_ALIGHT].IndexValue[0, 8] = 10000.0;
                UnitConfig[i, UT_ALIGHT].IndexValue[0, 7] = 5000.0;
                UnitConfig[i, UT_ALIGHT].IndexValue[0, 6] = 1000.0;
                UnitConfig[i, UT_ALIGHT].IndexValue[0, 5] = 500.0;
                UnitConfig[i, UT_ALIGHT].IndexValue[0, 4] = 100.0;
                UnitConfig[i, UT_ALIGHT].IndexValue[0, 3] = 50.0;
                UnitConfig[i, UT_ALIGHT].IndexValue[0, 2] = 10.0;
                UnitConfig[i, UT_ALIGHT].IndexValue[0, 1] = 5.0;
                UnitConfig[i, UT_ALIGHT].IndexValue[0, 0] = 1.0;

                UnitConfig[i, UT_BPRESS].UnitName = "hPa";
                UnitConfig[i, UT_BPRESS].BaseSymbol = 0;
                UnitConfig[i, UT_BPRESS].SymbolName[0] = "hPa";
                UnitConfig[i, UT_BPRESS].SymbolValue[0] = 1.0;

                UnitConfig[i, UT_BPRESS].IndexValue[0, 9] = 1000.0;
                UnitConfig[i, UT_BPRESS].IndexValue[0, 8] = 500.0;
                UnitConfig[i, UT_BPRESS].IndexValue[0, 7] = 200.0;
                UnitConfig[i, UT_BPRESS].IndexValue[0, 6] = 100.0;
                UnitConfig[i, UT_BPRESS].IndexValue[0, 5] = 50.0;
                UnitConfig[i, UT_BPRESS].IndexValue[0, 4] = 20.0;
                UnitConfig[i, UT_BPRESS].IndexValue[0, 3] = 10.0;
                UnitConfig[i, UT_BPRESS].IndexValue[0, 2] = 5.0;
                UnitConfig[i, UT_BPRESS].IndexValue[0, 1] = 2.0;
                UnitConfig[i, UT_BPRESS].IndexValue[0, 0] = 1.0;

                UnitConfig[i, UT_SNOISE].UnitName = "dB";
                UnitConfig[i, UT_SNOISE].BaseSymbol = 0;
                UnitConfig[i, UT_SNOISE].SymbolName[0] = "dB";
                UnitConfig[i, UT_SNOISE].SymbolValue[0] = 1.0;

                UnitConfig[i, UT_SNOISE].IndexValue[0, 9] = 100.0;
                UnitConfig[i, UT_SNOISE].IndexValue[0, 8] = 50.0;
                UnitConfig[i, UT_SNOISE].IndexValue[0, 7] = 20.0;
                UnitConfig[i, UT_SNOISE].IndexValue[0, 6] = 10.0;
                UnitConfig[i, UT_SNOISE].IndexValue[0, 5] = 5.0;
                UnitConfig[i, UT_SNOISE].IndexValue[0, 4] = 2.0;
                UnitConfig[i, UT_SNOISE].IndexValue[0, 3] = 1.0;
                UnitConfig[i, UT_SNOISE].IndexValue[0, 2] = 0.5;
                UnitConfig[i, UT_SNOISE].IndexValue[0, 1] = 0.2;
                UnitConfig[i, UT_SNOISE].IndexValue[0, 0] = 0.1;

                UnitConfig[i, UT_ETVOC].UnitName = "ppb";
                UnitConfig[i, UT_ETVOC].BaseSymbol = 0;
                UnitConfig[i, UT_ETVOC].SymbolName[0] = "ppb";
                UnitConfig[i, UT_ETVOC].SymbolValue[0] = 1.0;

                UnitConfig[i, UT_ETVOC].IndexValue[0, 9] = 50000.0;
                UnitConfig[i, UT_ETVOC].IndexValue[0, 8] = 10000.0;
                UnitConfig[i, UT_ETVOC].IndexValue[0, 7] = 5000.0;
                UnitConfig[i, UT_ETVOC].IndexValue[0, 6] = 1000.0;
                UnitConfig[i, UT_ETVOC].IndexValue[0, 5] = 500.0;
                UnitConfig[i, UT_ETVOC].IndexValue[0, 4] = 100.0;
                UnitConfig[i, UT_ETVOC].IndexValue[0, 3] = 50.0;
                UnitConfig[i, UT_ETVOC].IndexValue[0, 2] = 10.0;
                UnitConfig[i, UT_ETVOC].IndexValue[0, 1] = 5.0;
                UnitConfig[i, UT_ETVOC].IndexValue[0, 0] = 1.0;

                UnitConfig[i, UT_ECO2].UnitName = "ppm";
                UnitConfig[i, UT_ECO2].BaseSymbol = 0;
                UnitConfig[i, UT_ECO2].SymbolName[0] = "ppm";
                UnitConfig[i, UT_ECO2].SymbolValue[0] = 1.0;

                UnitConfig[i, UT_ECO2].IndexValue[0, 9] = 50000.0;
                UnitConfig[i, UT_ECO2].IndexValue[0, 8] = 10000.0;
                UnitConfig[i, UT_ECO2].IndexValue[0, 7] = 5000.0;
                UnitConfig[i, UT_ECO2].IndexValue[0, 6] = 1000.0;
                UnitConfig[i, UT_ECO2].IndexValue[0, 5] = 500.0;
                UnitConfig[i, UT_ECO2].IndexValue[0, 4] = 100.0;
                UnitConfig[i, UT_ECO2].IndexValue[0, 3] = 50.0;
                UnitConfig[i, UT_ECO2].IndexValue[0, 2] = 10.0;
                UnitConfig[i, UT_ECO2].IndexValue[0, 1] = 5.0;
                UnitConfig[i, UT_ECO2].IndexValue[0, 0] = 1.0;

                // Name and symbol stay empty, so the list builders skip this slot. Its factor and
                // ladder are still set, so the scans work on it.
                UnitConfig[i, UT_DISCOM].UnitName = "";
                UnitConfig[i, UT_DISCOM].BaseSymbol = 0;
                UnitConfig[i, UT_DISCOM].SymbolName[0] = "";
                UnitConfig[i, UT_DISCOM].SymbolValue[0] = 1.0;

                UnitConfig[i, UT_DISCOM].IndexValue[0, 9] = 100.0;
                UnitConfig[i, UT_DISCOM].IndexValue[0, 8] = 50.0;
                UnitConfig[i, UT_DISCOM].IndexValue[0, 7] = 20.0;
                UnitConfig[i, UT_DISCOM].IndexValue[0, 6] = 10.0;
                UnitConfig[i, UT_DISCOM].IndexValue[0, 5] = 5.0;
                UnitConfig[i, UT_DISCOM].IndexValue[0, 4] = 2.0;
                UnitConfig[i, UT_DISCOM].IndexValue[0, 3] = 1.0;
                UnitConfig[i, UT_DISCOM].IndexValue[0, 2] = 0.5;
                UnitConfig[i, UT_DISCOM].IndexValue[0, 1] = 0.2;
                UnitConfig[i, UT_DISCOM].IndexValue[0, 0] = 0.1;

                // Last named slot; its name and symbol are the same as slot 29's.
                UnitConfig[i, UT_HSTROKE].UnitName = "degC";
                UnitConfig[i, UT_HSTROKE].BaseSymbol = 0;
                UnitConfig[i, UT_HSTROKE].SymbolName[0] = "degC";
                UnitConfig[i, UT_HSTROKE].SymbolValue[0] = 1.0;

                UnitConfig[i, UT_HSTROKE].IndexValue[0, 9] = 100.0;
                UnitConfig[i, UT_HSTROKE].IndexValue[0, 8] = 50.0;
                UnitConfig[i, UT_HSTROKE].IndexValue[0, 7] = 20.0;
                UnitConfig[i, UT_HSTROKE].IndexValue[0, 6] = 10.0;
                UnitConfig[i, UT_HSTROKE].IndexValue[0, 5] = 5.0;
                UnitConfig[i, UT_HSTROKE].IndexValue[0, 4] = 2.0;
                UnitConfig[i, UT_HSTROKE].IndexValue[0, 3] = 1.0;
                UnitConfig[i, UT_HSTROKE].IndexValue[0, 2] = 0.5;
                UnitConfig[i, UT_HSTROKE].IndexValue[0, 1] = 0.2;
                UnitConfig[i, UT_HSTROKE].IndexValue[0, 0] = 0.1;

                // Generic slots 100 to 199 get an empty name, one symbol "" worth 1.0, and a 1-2-5
                // ladder over all 30 columns from 0.0001 to 500000.
                for (j = UNIT_CHST; j < UNIT_MAX; j++)
                {
                    UnitConfig[i, j].UnitName = "";
                    UnitConfig[i, j].BaseSymbol = 0;
                    UnitConfig[i, j].SymbolName[0] = "";
                    UnitConfig[i, j].SymbolValue[0] = 1.0;

                    // The column indexes here are UT_ constants used as plain numbers (UT_TEMPE is
                    // 29, UT_FORCE_LBF is 11), with literals for columns 10 down to 0; only the
                    // resulting column number matters.
                    UnitConfig[i, j].IndexValue[0, MsrUnit.UT_TEMPE] = 500000.0;
                    UnitConfig[i, j].IndexValue[0, MsrUnit.UT_MVPM] = 200000.0;
                    UnitConfig[i, j].IndexValue[0, MsrUnit.UT_NT] = 100000.0;
                    UnitConfig[i, j].IndexValue[0, MsrUnit.UT_DISPLACE] = 50000.0;
                    UnitConfig[i, j].IndexValue[0, MsrUnit.UT_VELOCITY] = 20000.0;
                    UnitConfig[i, j].IndexValue[0, MsrUnit.UT_ACCEL] = 10000.0;
                    UnitConfig[i, j].IndexValue[0, MsrUnit.UT_DIST_CM] = 5000.0;
                    UnitConfig[i, j].IndexValue[0, MsrUnit.UT_INCH] = 2000.0;
                    UnitConfig[i, j].IndexValue[0, MsrUnit.UT_DEG] = 1000.0;
                    UnitConfig[i, j].IndexValue[0, MsrUnit.UT_PHASE] = 500.0;
                    UnitConfig[i, j].IndexValue[0, MsrUnit.UT_ORP] = 200.0;
                    UnitConfig[i, j].IndexValue[0, MsrUnit.UT_PH] = 100.0;
                    UnitConfig[i, j].IndexValue[0, MsrUnit.UT_HUMM] = 50.0;
                    UnitConfig[i, j].IndexValue[0, MsrUnit.UT_TEMP] = 20.0;
                    UnitConfig[i, j].IndexValue[0, MsrUnit.UT_SDLEVEL] = 10.0;
                    UnitConfig[i, j].IndexValue[0, MsrUnit.UT_LUX] = 5.0;
                    UnitConfig[i, j].IndexValue[0, MsrUnit.UT_MAG_G] = 2.0;
                    UnitConfig[i, j].IndexValue[0, MsrUnit.UT_FORCE_GF] = 1.0;
                    UnitConfig[i, j].IndexValue[0, MsrUnit.UT_FORCE_LBF] = 0.5;
                    UnitConfig[i, j].IndexValue[0, 10] = 0.2;
                    UnitConfig[i, j].IndexValue[0, 9] = 0.1;
                    UnitConfig[i, j].IndexValue[0, 8] = 0.05;
                    UnitConfig[i, j].IndexValue[0, 7] = 0.02;
                    UnitConfig[i, j].IndexValue[0, 6] = 0.01;
                    UnitConfig[i, j].IndexValue[0, 5] = 0.005;
                    UnitConfig[i, j].IndexValue[0, 4] = 0.002;
                    UnitConfig[i, j].IndexValue[0, 3] = 0.001;
                    UnitConfig[i, j].IndexValue[0, 2] = 0.0005;
                    UnitConfig[i, j].IndexValue[0, 1] = 0.0002;
                    UnitConfig[i, j].IndexValue[0, 0] = 0.0001;
                }

            }
        }


        /// <summary>
        /// Writes the whole table through MyCsBase's writers and returns how far
        /// MyCsBase.SaveByteCount moved. Each slot gives UnitName and BaseSymbol, then for each of
        /// the ten symbols its name, its factor and its 30 ladder doubles. Rows 0 to 31 and slots 0
        /// to 199 go in row-major order, 6400 slots in all. ConfigFromBytebuff reads exactly this
        /// order, so any change must be made in both.
        /// </summary>
        public static int ConfigToBytebuff()
        {
            int i, j, k, m;

            // Counter before writing; the difference at the end is the size of this block.
            int icount = MyCsBase.SaveByteCount;

            for (i = 0; i < MsrUnit.UT_BPRESS; i++)
            {
                for (j = 0; j < UNIT_MAX; j++)
                {
                    // The loops index SymbolName, SymbolValue and IndexValue, which are null until
                    // Initial allocates them, so Initial must have run.
                    MyCsBase.StringToBinary(MsrUnit.UnitConfig[i, j].UnitName);
                    MyCsBase.IntToBinary(MsrUnit.UnitConfig[i, j].BaseSymbol);
                    for (k = 0; k < SYMBOL_MAX; k++)
                    {
                        MyCsBase.StringToBinary(MsrUnit.UnitConfig[i, j].SymbolName[k]);
                        MyCsBase.DoubleToBinary(MsrUnit.UnitConfig[i, j].SymbolValue[k]);
                        for (m = 0; m < INDEXVALUE_MAX; m++)
                        {
                            MyCsBase.DoubleToBinary(MsrUnit.UnitConfig[i, j].IndexValue[k, m]);
                        }
                    }
                }
            }

            return MyCsBase.SaveByteCount - icount;
        }

        /// <summary>
        /// Reads the block written by ConfigToBytebuff in the same order and returns how far
        /// MyCsBase.LoadByteCount moved. Values go into the arrays Initial allocated, which are not
        /// resized, and the number of fields read is fixed by the constants, not by the stream.
        /// </summary>
        public static int ConfigFromBytebuff()
        {
            int i, j, k, m;

            int icount = MyCsBase.LoadByteCount;

            for (i = 0; i < MsrUnit.UT_BPRESS; i++)
            {
                for (j = 0; j < UNIT_MAX; j++)
                {
                    // BaseSymbol read here is later used directly as an index into SymbolName, so
                    // it must lie between 0 and 9.
                    MsrUnit.UnitConfig[i, j].UnitName = MyCsBase.StringFromBinary();
                    MsrUnit.UnitConfig[i, j].BaseSymbol = MyCsBase.IntFromBinary();
                    for (k = 0; k < SYMBOL_MAX; k++)
                    {
                        MsrUnit.UnitConfig[i, j].SymbolName[k] = MyCsBase.StringFromBinary();
                        MsrUnit.UnitConfig[i, j].SymbolValue[k] = MyCsBase.DoubleFromBinary();
                        for (m = 0; m < INDEXVALUE_MAX; m++)
                        {
                            MsrUnit.UnitConfig[i, j].IndexValue[k, m] = MyCsBase.DoubleFromBinary();
                        }
                    }
                }
            }

            return MyCsBase.LoadByteCount - icount;
        }


        // 単位名の取得
        public static string GetUnitName(int ugrp, int unit)
        {
            // ugrp picks the row (0 to 31) and unit the slot (0 to 199); values out of range throw
            // IndexOutOfRangeException, as any array access does.
            return UnitConfig[ugrp, unit].UnitName;
        }

        // 単位記号の取得(symbol=-1なら基準単位)
        public static string GetSymbolName(int ugrp, int unit, int symbol)
        {
            // A negative symbol means the base symbol: for the voltage slot, symbol -1 gives "V".
            if (symbol < 0)
            {
                symbol = UnitConfig[ugrp, unit].BaseSymbol;
            }
            string str = UnitConfig[ugrp, unit].SymbolName[symbol];
            if (str == "-")
            {
                str = "";
            }
            return str;
        }

        // 単位名と単位記号の取得(symbol=-1なら基準単位)
        public static string GetUnitAndSymbolName(int ugrp, int unit, int symbol)
        {
            // Falls back to the base symbol as GetSymbolName does, but keeps "-" as stored, so a
            // unitless kind shows its name followed by (-). For voltage with symbol 2, the result
            // is the voltage name followed by (mV).
            if (symbol < 0)
            {
                symbol = UnitConfig[ugrp, unit].BaseSymbol;
            }
            return UnitConfig[ugrp, unit].UnitName + "(" + UnitConfig[ugrp, unit].SymbolName[symbol] + ")";
        }

        // 基準単位の番号を取得
        public static int GetDefaultSymbolNo(int ugrp, int unit)
        {
            // Gives only the stored index; GetDefaultSymbolName returns its text.
            return UnitConfig[ugrp, unit].BaseSymbol;
        }

        // 基準単位の記号を取得
        public static string GetDefaultSymbolName(int ugrp, int unit)
        {
            // Same result as GetSymbolName with symbol -1, including the change from "-" to "".
            string str = UnitConfig[ugrp, unit].SymbolName[UnitConfig[ugrp, unit].BaseSymbol];
            if (str == "-")
            {
                str = "";
            }
            return str;
        }

        // リストに単位名を並べる
        public static void GetUnitList(int ugrp, ComboBox lst)
        {
            int i;

            // Rebuilds the list from scratch. Empty slots are skipped, so a combo position is not
            // a slot number; read the slot back with GetUnitListIndex, not with SelectedIndex.
            lst.Items.Clear();
            for (i = 0; i < UNIT_MAX; i++)
            {
                // After Initial, only slots 0 to 35 and 37 pass this test; slot 36 and slots 38 to
                // 199 have empty names.
                if (UnitConfig[ugrp, i].UnitName != "")
                {
                    // The format "00" gives two digits for slots below 100. The parsers read
                    // the digits up to the separator.
                    string str = i.ToString("00") + ":" + UnitConfig[ugrp, i].UnitName;
                    lst.Items.Add(str);
                }
            }
        }

        // リストに単位名を並べる
        public static void GetUnitList2(int ugrp, ComboBox lst)
        {
            // Lists only the upper slots and labels each with its offset from UNIT_CHST, so slot
            // 103 shows as 03. Pair it with GetUnitListIndex2, which adds the offset back, or
            // SetUnitListIndex2, which matches by name.
            int i;

            lst.Items.Clear();
            // The bound UNIT_CHST + 96 covers slots 100 to 195, so slots 196 to 199 never appear
            // in this list.
            for (i = UNIT_CHST; i < UNIT_CHST + 96; i++)
            {
                // After Initial every upper slot has an empty name, so this list stays empty until
                // names are set or loaded.
                if (UnitConfig[ugrp, i].UnitName != "")
                {
                    string str = (i - UNIT_CHST).ToString("00") + ":" + UnitConfig[ugrp, i].UnitName;
                    lst.Items.Add(str);
                }
            }
        }

        // リストに単位名と基準単位を並べる
        public static void GetUnitListWithDefSymbol(int ugrp, ComboBox lst)
        {
            int i;

            // Items read "NN:name(symbol)" with the base symbol text as stored, "-" included; slot
            // 0 gives 00, the voltage name and (V).
            lst.Items.Clear();
            for (i = 0; i < UNIT_MAX; i++)
            {
                if (UnitConfig[ugrp, i].UnitName != "")
                {
                    string str = i.ToString("00") + ":" + UnitConfig[ugrp, i].UnitName + "(" +
                                                UnitConfig[ugrp, i].SymbolName[UnitConfig[ugrp, i].BaseSymbol] + ")";
                    lst.Items.Add(str);
                }
            }
        }

        // リストの選択を合わせる
        public static void SetUnitListIndex(ComboBox lst, int setindex)
        {
            // Selects the first item whose numeric prefix equals setindex. That is the slot number
            // for GetUnitList items and the offset from UNIT_CHST for GetUnitList2 items.
            int num, i;

            for (i = 0; i < lst.Items.Count; i++)
            {
                num = 0;
                // Reads the digits before the separator, so the prefix written by the list builders
                // must stay digits followed by the separator.
                string item = lst.Items[i].ToString();
                // If the prefix does not parse, TryParse sets num to 0, so such an item counts as
                // slot 0. IndexOf gives -1 without a separator and Substring then throws, so every
                // item needs the separator.
                int.TryParse(item.Substring(0, item.IndexOf(':')), out num);
                if (num == setindex)
                {
                    lst.SelectedIndex = i;
                    return;
                }
            }

            // Fallback when nothing matches; with no items the selection is left as it was.
            if (lst.Items.Count > 0)
            {
                lst.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Matches by name rather than number. It strips the "NN:" prefix up to the separator and
        /// compares with the name of slot setindex. The first item with that name wins. If nothing
        /// matches, it selects item 0.
        /// </summary>
        public static void SetUnitListIndex2(ComboBox lst, int ugrp, int setindex)
        {
            int i;

            for (i = 0; i < lst.Items.Count; i++)
            {
                string str = lst.Items[i].ToString();
                // Without a separator IndexOf gives -1, so the whole text is compared. Items from
                // GetUnitListWithDefSymbol keep their "(symbol)" suffix here and never equal a
                // bare name.
                str = str.Substring(str.IndexOf(':') + 1);
                // setindex is a full slot number such as 103, not the list offset.
                if (str == UnitConfig[ugrp, setindex].UnitName)
                {
                    lst.SelectedIndex = i;
                    return;
                }
            }

            if (lst.Items.Count > 0)
            {
                lst.SelectedIndex = 0;
            }
        }

        // リストで選んだ番号を取得
        public static int GetUnitListIndex(ComboBox lst)
        {
            // Parses the prefix of the selected item, so SelectedIndex must point at an item; -1
            // throws. For an item starting "07:" it returns 7, which for GetUnitList2 items is the
            // offset, not the slot.
            int num = 0;
            string item = lst.Items[lst.SelectedIndex].ToString();
            int.TryParse(item.Substring(0, item.IndexOf(':')), out num);
            return num;
        }

        /// <summary>
        /// Reads the prefix written by GetUnitList2 for the selected item and adds UNIT_CHST.
        /// For example, prefix 03 gives slot 103.
        /// </summary>
        public static int GetUnitListIndex2(ComboBox lst)
        {
            return UNIT_CHST + GetUnitListIndex(lst);
        }

        // リストに記号を並べる
        public static void GetSymbolList(int ugrp, int unit, ComboBox lst)
        {
            int i;

            // Adds symbols in index order until the first zero factor, so item i is symbol i and
            // SelectedIndex can be passed on as a symbol index. Voltage gives nV, uV, mV, V, kV,
            // MV, GV, and "-" is listed as is.
            lst.Items.Clear();
            for (i = 0; i < SYMBOL_MAX; i++)
            {
                if (UnitConfig[ugrp, unit].SymbolValue[i] == 0.0)
                {
                    break;
                }
                lst.Items.Add(UnitConfig[ugrp, unit].SymbolName[i]);
            }
        }

        // 基準単位の値からユーザ単位の値に変換
        public static double GetSymbolValueFromDef(int ugrp, int unit, int symbol, double value)
        {
            // Divides by the symbol's factor: 0.0025 in base units with voltage symbol 2 (0.001)
            // gives 2.5. symbol must have a nonzero factor, since double division by 0.0 gives
            // infinity or NaN rather than an exception.
            double d = UnitConfig[ugrp, unit].SymbolValue[symbol];
            return value / d;
        }

        // ユーザ単位の値から基準単位の値に変換
        public static double GetDefValueFromSymbol(int ugrp, int unit, int symbol, double value)
        {
            // Inverse of GetSymbolValueFromDef: 2.5 with voltage symbol 2 gives 0.0025 V. In the
            // cm-based slot 23, 3 with symbol m gives 300, because that slot's factors are
            // relative to cm.
            double d = UnitConfig[ugrp, unit].SymbolValue[symbol];
            return value * d;
        }

        // 単位記号current,数値*10の単位に、単位記号を増やし、数値を増減させる
        public static bool IncUnitSymbolValue(int ugrp, int unit, ref int symbol, ref double divvalue)
        {
            // Finds the next scale strictly larger than the current one. dd is the current scale
            // in base units. The scan walks symbols from the smallest and each ladder from its
            // first step, and the first product above dd wins, which relies on factors and ladders
            // rising with their index.
            double dd = 0.0;
            int imax = -1;
            int jmax = -1;
            bool findflag = false;

            // Example: voltage, symbol 2 (mV), divvalue 5 gives dd 0.005. nV and uV top out at
            // 5e-7 and 0.0005, and mV 5 equals dd and is not larger, so mV 10 is picked.
            dd = UnitConfig[ugrp, unit].SymbolValue[symbol] * divvalue;

            imax = -1;
            jmax = -1;
            findflag = false;
            for (int i = 0; i < SYMBOL_MAX; i++)
            {
                // A zero factor ends the symbol list; entries after it are never read.
                if (UnitConfig[ugrp, unit].SymbolValue[i] == 0.0)
                {
                    break;                 // シンボル名が無い
                }
                // imax and jmax track the last entry visited. When no scale is larger they end on
                // the largest step of the last symbol, and the call returns that scale with true;
                // from GV 500 it returns GV 500 again.
                imax = i;
                for (int j = 0; j < INDEXVALUE_MAX; j++)
                {
                    if (UnitConfig[ugrp, unit].IndexValue[i, j] == 0.0)
                    {
                        break;           //変動値基準が無い
                    }
                    jmax = j;
                    // Strictly greater, so a scale of the same size as the current one, the
                    // current pair included, is passed over.
                    if ((UnitConfig[ugrp, unit].SymbolValue[i] * UnitConfig[ugrp, unit].IndexValue[i, j]) > dd)
                    {
                        imax = i;                      // 記号番号の取得
                        jmax = j;                      // 変動値基準番号の取得
                        findflag = true;
                        break;
                    }
                }
                if (findflag)
                {
                    break;
                }
            }
            // Both are still -1 only when symbol 0 has a zero factor, that is, when the slot has
            // no symbols.
            if (imax == -1 && jmax == -1)
            {
                return false;
            }

            // The ref arguments change only on the true path; on false they keep the caller's
            // values.
            symbol = imax;
            // divvalue becomes the ladder value, not the product; the new size in base units is
            // SymbolValue[symbol] times divvalue.
            divvalue = UnitConfig[ugrp, unit].IndexValue[imax, jmax];

            return true;
        }

        // 記号を減らすとき単位記号current,数値/10の単位に、単位記号を減らし、数値を増減させる
        public static bool DecUnitSymbolValue(int ugrp, int unit, ref int symbol, ref double divvalue)
        {
            // Counterpart of IncUnitSymbolValue. It walks symbols from the highest index down and
            // each ladder from its last column down, and takes the first scale whose base-unit
            // size is strictly below the current one.
            double dd;
            int imax = -1;
            int jmax = -1;
            bool findflag = false;


            // Example: voltage, symbol 3 (V), divvalue 1 gives dd 1.0. No V step is below 1, so
            // the scan drops to mV and picks 500 (0.5 V).
            dd = (double)UnitConfig[ugrp, unit].SymbolValue[symbol] * (double)divvalue;

            imax = -1;
            jmax = -1;
            findflag = false;
            for (int i = SYMBOL_MAX - 1; i >= 0; i--)
            {
                // Zero factors and zero ladder steps are skipped, not treated as an end, because
                // the scan starts in the unused top part of both arrays.
                if (UnitConfig[ugrp, unit].SymbolValue[i] != 0.0)
                {
                    for (int j = INDEXVALUE_MAX - 1; j >= 0; j--)
                    {
                        if (UnitConfig[ugrp, unit].IndexValue[i, j] == 0.0)
                        {
                            continue;           //変動値基準が無い
                        }
                        // Strictly less, so the current scale itself is never returned.
                        if ((UnitConfig[ugrp, unit].SymbolValue[i] * UnitConfig[ugrp, unit].IndexValue[i, j]) < dd)
                        {
                            imax = i;                      // 記号番号の取得
                            jmax = j;                      // 変動値基準番号の取得
                            findflag = true;
                            break;
                        }
                    }
                }
                if (findflag)
                {
                    break;
                }
            }
            // Unlike the Inc scan, no entry is kept when no scale is smaller. At the bottom (nV 1
            // for voltage) the result is false, and symbol and divvalue keep the caller's values.
            if (imax == -1 && jmax == -1)
            {
                return false;
            }

            symbol = imax;
            divvalue = UnitConfig[ugrp, unit].IndexValue[imax, jmax];

            return true;
        }

        // 最小値から同じ物理単位系で、value以上になるまでの最小値を取得する
        public static bool GetUnitSymbolOverMin(int ugrp, int unit, double value, ref int symbol, ref double divvalue)
        {
            // Picks the smallest scale whose base-unit size is at least value, with the same
            // ascending walk as IncUnitSymbolValue but using >=; value is in base units. For
            // voltage, 0.003 skips nV and uV (top 0.0005), finds mV 1 and 2 too small, and picks
            // mV 5. A value of 0 or less gives the first entry, nV 1.
            double dd = value;
            int imax = -1;
            int jmax = -1;
            bool findflag = false;

            imax = -1;
            jmax = -1;
            findflag = false;
            for (int i = 0; i < SYMBOL_MAX; i++)
            {
                if (UnitConfig[ugrp, unit].SymbolValue[i] == 0.0)
                {
                    break;              // 記号が無いと終了
                }
                // As in the Inc scan, when value exceeds every scale the last visited entry
                // remains, so the largest scale comes back with true.
                imax = i;
                for (int j = 0; j < INDEXVALUE_MAX; j++)
                {
                    if (UnitConfig[ugrp, unit].IndexValue[i, j] == 0.0)
                    {
                        break;          // 単位変化値が無いと終了
                    }
                    jmax = j;
                    // >= lets a scale be picked whose product equals value exactly.
                    if ((UnitConfig[ugrp, unit].SymbolValue[i] * UnitConfig[ugrp, unit].IndexValue[i, j]) >= dd)
                    {
                        imax = i;                      // 記号番号の取得
                        jmax = j;                      // 変動値基準番号の取得
                        findflag = true;
                        break;
                    }
                }
                if (findflag)
                {
                    break;
                }
            }
            // With ||, the result is false whenever no ladder step was visited at all, even if a
            // symbol exists, so IndexValue is never read with an index of -1.
            if (imax == -1 || jmax == -1)
            {
                return false;    // 探しきれなかったことを返す
            }

            symbol = imax;
            divvalue = UnitConfig[ugrp, unit].IndexValue[imax, jmax];

            return true;
        }

    }
}
