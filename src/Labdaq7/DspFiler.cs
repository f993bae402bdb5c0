/*
 * Keeps FIR and IIR filter settings in static state, checks new settings against the sampling
 * frequency, and runs single samples, generated test waves and stored measurement channels through
 * DSP filter objects. Settings flow from the SetConfig and Initial*Config methods into FirConf or
 * IirConf. They are tried on the Check filter objects, whose reported order and normalised widths
 * are written back, and StartLabFilter later copies them into the Exe objects. InitialLabFilter
 * must run first because it creates those objects and the response buffers, and StartLabFilter
 * must run before FilteringLabFilter. The frequency-response path filters impulse, step and chirp
 * waves, windows and transforms input and output, and reports the impulse gain in dB; separate
 * helpers integrate channel data by running sums.
 */
using System;
using System.Windows.Forms;

namespace Labdaq7
{
	/// <summary>
	/// Every member is static, so the class behaves as one shared module: all methods read and
	/// write the same FirConf, IirConf, MainConfig, work arrays and filter instances, and nothing
	/// here locks them against concurrent callers.
	/// </summary>
	class DspFiler
	{
		// ============================ 定数 ============================
		
		// FIR/IIRフィルタ用 極/零表示係数最大本数
		public const int FLTCMP_NUM_MAX = 100;
		
		// フィルタの方式
		public const int FLT_CONFIG_FIR = 0;
		/// <summary>
		/// FLT_CONFIG_FIR and FLT_CONFIG_IIR are the FilterMode values accepted by StartLabFilter
		/// and stored in CurStartedFilter; StartLabFilter takes the IIR path for any value other
		/// than FLT_CONFIG_FIR.
		/// </summary>
		public const int FLT_CONFIG_IIR = 1;
		
		// フィルタの種類
		public const int FLT_TYPE_FLPF = 0;
		/// <summary>
		/// Combined numbering across both modes: FIR kinds are 0–4, IIR kinds are 5–8 and 9 means
		/// none. Only InitialLabFilter uses it here, for MainConfig.CurFilterType; the per-mode
		/// FIR_TYPE_* and IIR_TYPE_* values below are what index the configuration arrays.
		/// </summary>
		public const int FLT_TYPE_FHPF = 1;
		public const int FLT_TYPE_FBPF = 2;
		public const int FLT_TYPE_FBRF = 3;
		public const int FLT_TYPE_FCMB = 4;
		public const int FLT_TYPE_ILPF = 5;
		public const int FLT_TYPE_IHPF = 6;
		public const int FLT_TYPE_IBPF = 7;
		public const int FLT_TYPE_IBRF = 8;
		public const int FLT_TYPE_NONE = 9;
		
		/// <summary>
		/// These values index FirConf directly and select the switch cases in the FIR methods, so
		/// they must stay 0–4 to match the five array slots.
		/// </summary>
		public const int FIR_TYPE_LPF = 0;
		public const int FIR_TYPE_HPF = 1;
		public const int FIR_TYPE_BPF = 2;
		public const int FIR_TYPE_BRF = 3;
		public const int FIR_TYPE_CMB = 4;
		
		/// <summary>
		/// These values index IirConf's four slots; IIR has no convolution kind, so an IIR index of
		/// 4 is out of range for IirConf.
		/// </summary>
		public const int IIR_TYPE_LPF = 0;
		public const int IIR_TYPE_HPF = 1;
		public const int IIR_TYPE_BPF = 2;
		public const int IIR_TYPE_BRF = 3;
		
		// フィルタ次数モード
		public const int FLT_DIM_OFF = 0;
		/// <summary>
		/// With OFF the filter object picks the order from attenuation and transition width
		/// (AutoDimension true for FIR, FilterDimPreferred false for IIR); with ON the stored
		/// Dimension is used. SetConfigFirFilter and SetConfigIirFilter reject any other value with
		/// "Dimension Mode Error".
		/// </summary>
		public const int FLT_DIM_ON = 1;
		
		// フィルタ特性
		public const int FLT_SHAPE_BATER = 0;
		/// <summary>
		/// These numbers reach the IIR object through a plain cast to DspIir.TFilterShape, so the
		/// integer itself is what the filter receives; SetConfigIirFilter accepts only 0 to 2.
		/// </summary>
		public const int FLT_SHAPE_CHEBI = 1;
		public const int FLT_SHAPE_RCHEBI = 2;
		
		// 接続タイプ
		public const int FLT_CON_B2D = 0;
		/// <summary>
		/// Like the shape, the connection number is cast straight to DspCommon.TFilterConfig;
		/// SetConfigIirFilter accepts only 0 and 1.
		/// </summary>
		public const int FLT_CON_B2P = 1;
		
		// FFTのデータ数の限度値
		public const int FFT_NUM_MAX = 9;
		/// <summary>
		/// Nine is the number of sizes SetMainConfigDataNum tries, though that loop uses the
		/// literal 9. Starting at 128 and doubling eight times gives 32768 as the largest size it
		/// accepts.
		/// </summary>
		public const int FFT_NUM_START = 128;
		public const int FFT_NUM_END = 65536;
		
		// ============================ 構造体 ============================
		public struct TFirFilterConfig
		{
			/// <summary>
			/// The Norm fields are ratios to BaseFreq, not frequencies. For LP and HP,
			/// ElimWidthNorm = ElimWidthFreq / BaseFreq. For band kinds, BandWidthNorm =
			/// BandWidthFreq / 2 / BaseFreq and ElimWidthNorm = (BandWidthFreq / 2 + ElimWidthFreq)
			/// / BaseFreq. Example: BaseFreq 50, bandwidth 20, transition 10 gives 0.2 and 0.4.
			/// </summary>
			public int FilterType; // FIRフィルタの種類
			public double BaseFreq; // 基本周波数
			public double BandWidthFreq; // 帯域幅（正規化用）
			public double BandWidthNorm; // 帯域幅（正規化済み）
			public int Attenuation; // 減衰量
			public int DimensionMode; // 次数指定モード（0:自動, 1:指定）
			public int Dimension; // フィルタ次数
			public double ElimWidthFreq; // 遷移域幅
			public double ElimWidthNorm;
		}
		
		/// <summary>
		/// Same layout as the FIR settings plus shape, connection and ripple. FilterShape and
		/// FilterConnect hold raw FLT_SHAPE_* and FLT_CON_* numbers, and the integer Ripple is
		/// copied into the filter's BandRipple.
		/// </summary>
		public struct TIirFilterConfig
		{
			public int FilterType; // IIRフィルタの種類
			public int FilterShape;
			public int FilterConnect;
			public double BaseFreq;
			public int Ripple;
			public int DimensionMode;
			public int Dimension;
			public double BandWidthFreq;
			public double BandWidthNorm;
			public int Attenuation;
			public double ElimWidthFreq;
			public double ElimWidthNorm;
		}
		
		/// <summary>
		/// DataNum, ValidDataNum and FreqDf are kept consistent only by SetMainConfigDataNum and
		/// SetMainConfigSamplingFreq. Writing these fields directly would leave FreqDf or
		/// ValidDataNum out of step with DataNum.
		/// </summary>
		public struct TMainConfig
		{
			public double SamplingFreq; //*< サンプリング周波数（単位：kHz）
			public double FreqDf; //*< 周波数刻み幅（単位：Hz）
			public int DataNum; //*< データ数
			/// <summary>
			/// SetMainConfigDataNum stores DataNum / 2 + 1 here; for 8192 that is 4097, the same
			/// count GetResponseLabFilter hands back.
			/// </summary>
			public int ValidDataNum; //*< フーリエ変換してのスペクトルデータ数（DATA_NUM_MAX/2+1）
			public int WindowFunc; //*< 窓関数    0:Force 1:Taper 2:Triangle 3:Hamming 4:Hanning 5:Blackman 6:BmHarris 7:Rosenfield
			public double CharpStartFreq; //*< チャープ波開始周波数（単位：kHz）
			/// <summary>
			/// These two fields inside MainConfig are distinct from the class-level CurFilterMode
			/// and CurFilterType declared further down; in this class only InitialLabFilter writes
			/// them.
			/// </summary>
			public int CurFilterMode; // 0:FIR 1:IIR
			public int CurFilterType; // 0以上の値を使用
			public int InputDsHandle; // 畳み込み演算入力データセット
			public int InputChannel; // 畳み込み演算入力データチャンネル
			public string OutputDsTitle; // 畳み込み演算出力データセットのタイトル
			public int OutputOverWrite; // オーバーライトフラグ 0:追加 １：上書き
		}
		
		public struct TIntegralConfig
		{
			/// <summary>
			/// IntegralChannelGroup switches on this value; any value other than 0, 1 or 2 writes
			/// no output yet still returns true.
			/// </summary>
			public int IntegralMode; // 積分モード 0:加速度系から速度系 1:速度系から変位系 2:加速度系から変位系
			public int InputDsHandle; // 入力データセット
			public int InputChannel; // 入力データチャンネル
			public string OutputDsTitle; // 出力データセットのタイトル
			public int OutputOverWrite; // オーバーライトフラグ 0:追加 １：上書き
		}
		
		// ============================ 変数 ============================
		// フィルタの設定値
		public static TFirFilterConfig[] FirConf = new TFirFilterConfig[5];
		/// <summary>
		/// IirConf is indexed by IIR_TYPE_* and FirConf by FIR_TYPE_*. The elements are structs
		/// held inside the arrays, so InitialLabFilter passes each element by ref to fill it in
		/// place rather than filling a copy.
		/// </summary>
		public static TIirFilterConfig[] IirConf = new TIirFilterConfig[4];
		
		// メインの設定値
		public static TMainConfig MainConfig;
		
		// 積分の設定値
		public static TIntegralConfig IntegralConfig;
		
		// 各フェーズで使用されるフィルタインスタンス
		public static DspFir CheckFirFilter;
		/// <summary>
		/// The Check objects are scratch instances: configuration and order-calculation methods set
		/// their properties and read back the results. The Exe objects are the ones StartLabFilter
		/// configures and FilteringLabFilter runs, so checking new settings does not reconfigure
		/// the running filter.
		/// </summary>
		public static DspIir CheckIirFilter;
		public static DspFir ExeFirFilter;
		public static DspIir ExeIirFilter;
		
		/// <summary>
		/// InitialLabFilter sets this to -1, meaning no filter has been started, and
		/// FilteringLabFilter then returns -1 without producing output.
		/// </summary>
		public static int CurStartedFilter; // フィルタ演算開始したフィルタのモード（0:FIR 1:IIR）
		
		//===========================================================================
		//  周波数レスポンス用
		//
		//===========================================================================
		
		// 周波数応答の元となるデータの配列（ループ回していちいち動的確保するの面倒なのでStaticで確保）
		public static double[][] InputWave = new double[5][]; // 0:Impulse 1:Step 2:Chirp 10のnSec単位 数
		/// <summary>
		/// CreateFilterResponseBuff replaces every slot with a fresh array of DataNum elements. All
		/// five slots are run through the filter, but CreateInputWave fills only slots 0 to 2.
		/// </summary>
		public static double[][] OutputWave = new double[5][]; // 0:Impulse 1:Step 2:Chirp 10のnSec単位 数
		public static double[][] InputSpct = new double[5][]; // 0:Impulse 1:Step 2:Chirp 10のnSec単位 数
		public static double[][] OutputSpct = new double[5][]; // 0:Impulse 1:Step 2:Chirp 10のnSec単位 数
		// 周波数応答結果
		public static double[] ResponseAmp;
		// FFT用ワーク
		public static double[] FftReal;
		/// <summary>
		/// Both spectrum methods share these work arrays and overwrite them on every wave, so they
		/// must hold at least DataNum elements; CreateFilterResponseBuff sizes them to exactly
		/// DataNum.
		/// </summary>
		public static double[] FftImage;
		
		// フィルタの動作モードを出力する
		public static int SelectFilterMode;
		/// <summary>
		/// FilteringChannelGroup reads SelectFilterMode 0 as IIR and any other value as FIR, the
		/// reverse of FLT_CONFIG_FIR = 0. SelectIirType and SelectFirType are then used as IirConf
		/// and FirConf indexes.
		/// </summary>
		public static int SelectIirType;
		public static int SelectFirType;
		
		//
		// フィルタ処理対象 (CurFilterMode, CurFilterType)
		//
		public static int CurFilterMode = 0;
		public static int CurFilterType = 0;
		
		//
		// フィルタ機能初期化
		//
		public static int InitialLabFilter()
		{
			// DataNum is set before the sampling frequency on purpose. SetMainConfigSamplingFreq
			// returns false while DataNum is 0, whereas SetMainConfigDataNum(8192) works from the
			// zeroed state (FreqDf becomes 0 / 8192). Setting 1000 next then gives FreqDf = 1000 /
			// 8192, about 0.122.
			SetMainConfigDataNum(8192); // データ数
			SetMainConfigSamplingFreq(1000.0); // サンプリング周波数
			MainConfig.WindowFunc = 3; // 窓関数:Hamming窓
			MainConfig.CharpStartFreq = 0.09; // チャープ開始周波数:90Hz
			//
			MainConfig.CurFilterMode = FLT_CONFIG_FIR;
			MainConfig.CurFilterType = FLT_TYPE_FLPF;
			MainConfig.InputDsHandle = 0;
			MainConfig.InputChannel = 0;
			MainConfig.OutputDsTitle = "Filter";
			MainConfig.OutputOverWrite = 0;
			//
			IntegralConfig.IntegralMode = 0;
			IntegralConfig.InputDsHandle = 0;
			IntegralConfig.InputChannel = 0;
			IntegralConfig.OutputDsTitle = "Integral";
			IntegralConfig.OutputOverWrite = 0;
			//
			CheckFirFilter = new DspFir();
			// The filter objects have to exist before the Initial*Config calls below, because
			// GetFirFilterDimension and GetIirFilterDimension configure CheckFirFilter and
			// CheckIirFilter to obtain each default order.
			CheckIirFilter = new DspIir();
			ExeFirFilter = new DspFir();
			ExeIirFilter = new DspIir();
			// FIRフィルタ設定
			InitialFirConfig(ref FirConf[FIR_TYPE_LPF], MainConfig.SamplingFreq, FIR_TYPE_LPF); // FIR_TYPE_LPF:ローパス 初期値
			// With the sampling frequency of 1000 set above, LP and HP default to BaseFreq 20 and
			// ElimWidthFreq 10 (ratio 0.5). BP and BR default to BaseFreq 50 with bandwidth 20 and
			// transition 10 (ratios 0.2 and 0.4). The FIR convolution slot gets only its
			// FilterType.
			InitialFirConfig(ref FirConf[FIR_TYPE_HPF], MainConfig.SamplingFreq, FIR_TYPE_HPF); // FIR_TYPE_HPF:ハイパス 初期値
			InitialFirConfig(ref FirConf[FIR_TYPE_BPF], MainConfig.SamplingFreq, FIR_TYPE_BPF); // FIR_TYPE_BPF:バンドパス 初期値
			InitialFirConfig(ref FirConf[FIR_TYPE_BRF], MainConfig.SamplingFreq, FIR_TYPE_BRF); // FIR_TYPE_BRF:バンド落とし 初期値
			InitialFirConfig(ref FirConf[FIR_TYPE_CMB], MainConfig.SamplingFreq, FIR_TYPE_CMB); // FIR_TYPE_CMB:畳み込み 初期値
			// IIRフィルタ設定
			InitialIirConfig(ref IirConf[IIR_TYPE_LPF], MainConfig.SamplingFreq, IIR_TYPE_LPF); // IIR_TYPE_ILPF:ローパス 初期値
			InitialIirConfig(ref IirConf[IIR_TYPE_HPF], MainConfig.SamplingFreq, IIR_TYPE_HPF); // IIR_TYPE_IHPF:ハイパス 初期値
			InitialIirConfig(ref IirConf[IIR_TYPE_BPF], MainConfig.SamplingFreq, IIR_TYPE_BPF); // IIR_TYPE_IBPF:バンドパス 初期値
			InitialIirConfig(ref IirConf[IIR_TYPE_BRF], MainConfig.SamplingFreq, IIR_TYPE_BRF); // IIR_TYPE_IBRF:バンド落とし 初期値
			// フィルタ応答用データセットを作成する
			CreateFilterResponseBuff();
			// -1 marks that buffers and settings are ready but no filter has been started.
			CurStartedFilter = -1;
			return 0;
		}
		
		//
		// フィルタ機能終了
		//
		public static int TerminateLabFilter()
		{
			// Dropping these references means any later call that touches a filter object throws
			// NullReferenceException until InitialLabFilter runs again.
			CheckFirFilter = null;
			CheckIirFilter = null;
			ExeFirFilter = null;
			ExeIirFilter = null;
			// フィルタ応答用データセットを削除する
			FreeFilterResponseBuff();
			return 0;
		}
		
		//
		// グローバルパラメータを設定する
		//
		public static int SetParamsLabFilter(double SampFreq, int fftnum, int WindowFunc, double CharpStartFreq, ref string retstatus)
		{
			// The sampling frequency is stored before fftnum is validated, so a call that fails
			// with "Fft DataNum Error" still leaves the new sampling frequency in place.
			// SetMainConfigSamplingFreq itself fails only while DataNum is 0.
			int retcode = -1;
			retstatus = "";
			
			if (SampFreq <= 0)
			{
				retstatus = "Sampling Freq Error";
				return retcode;
			}
			if (!SetMainConfigSamplingFreq(SampFreq))
			{
				retstatus = "Sampling Freq Error";
				return retcode;
			}
			if (!SetMainConfigDataNum(fftnum))
			{
				retstatus = "Fft DataNum Error";
				return retcode;
			}
			// WindowFunc and CharpStartFreq are stored without range checks. A WindowFunc outside
			// 0 to 7 makes the spectrum methods skip windowing.
			MainConfig.WindowFunc = WindowFunc;
			MainConfig.CharpStartFreq = CharpStartFreq;
			// 成功
			retcode = 0;
			retstatus = "OK";
			return retcode;
		}
		
		//
		// グローバルパラメータを取得する
		//
		public static int GetParamsLabFilter(ref double SampFreq, ref int fftnum, ref int WindowFunc, ref double CharpStartFreq, ref string retstatus)
		{
			// Always returns 0 and "OK"; each value is read straight from MainConfig.
			retstatus = "";
			SampFreq = MainConfig.SamplingFreq;
			fftnum = MainConfig.DataNum;
			WindowFunc = MainConfig.WindowFunc;
			CharpStartFreq = MainConfig.CharpStartFreq;
			int retcode = 0;
			retstatus = "OK";
			return retcode;
		}
		
		//
		// FIRフィルタの設定
		//
		public static int SetConfigFirFilter(int FilterType, double BaseFreq, double BandWidthFreq, int Attenuation, int DimensionMode, int Dimension, double ElimWidthFreq, ref string retstatus)
		{
			// Checks the arguments, stores them in FirConf[FilterType], applies them to
			// CheckFirFilter and writes back what that object reports, so the stored cutoff, order
			// and normalised widths are the filter's own values. Every error path returns -1 with
			// a message before anything is stored.
			int retcode = -1;
			retstatus = "";
			if (BaseFreq <= 0)
			{
				retstatus = "CutOff Freq > 0 Error";
				return retcode;
			}
			// BaseFreq must lie strictly between 0 and half the sampling frequency; with a
			// sampling frequency of 1000 the cutoff must be below 500.
			if (BaseFreq >= MainConfig.SamplingFreq / 2.0)
			{
				retstatus = "CutOff Over SampFreq/2 Error";
				return retcode;
			}
			double ElimWidthNorm = 0;
			double BandWidthNorm = 0;
			// The switch has no default, so an unrecognised FilterType stores nothing and still
			// reaches the success return with 0 and "OK".
			switch (FilterType)
			{
				
				// ローパス
				case FIR_TYPE_LPF:
					// For FIR the attenuation must be positive even in fixed-order mode, where the
					// IIR branches skip this check.
					if (Attenuation <= 0)
					{
						retstatus = "Attenuation Error";
						return retcode;
					}
					if (DimensionMode == FLT_DIM_OFF)
					{
						// GetLPNorm accepts any positive ratio. For example, BaseFreq 20 with
						// ElimWidthFreq 10 gives 0.5, and ElimWidthFreq 25 gives 1.25, which is
						// also accepted.
						if (!GetLPNorm(BaseFreq, ElimWidthFreq, ref ElimWidthNorm))
						{
							retstatus = "ElimWidthFreq Error";
							return retcode;
						}
					}
					else if (DimensionMode == FLT_DIM_ON)
					{
						// Fixed FIR orders must be odd and within 1 to 125: 31 passes while 30 and
						// 127 fail. In this mode ElimWidthNorm is not computed and stays 0.
						if (Dimension % 2 != 1 || 1 > Dimension || Dimension > 125)
						{
							retstatus = "Dimension Error";
							return retcode;
						}
					}
					else
					{
						retstatus = "Dimension Mode Error";
						return retcode;
					}
					FirConf[FIR_TYPE_LPF].BaseFreq = BaseFreq;
					FirConf[FIR_TYPE_LPF].Attenuation = Attenuation;
					FirConf[FIR_TYPE_LPF].DimensionMode = DimensionMode;
					FirConf[FIR_TYPE_LPF].Dimension = Dimension;
					FirConf[FIR_TYPE_LPF].ElimWidthFreq = ElimWidthFreq;
					FirConf[FIR_TYPE_LPF].ElimWidthNorm = ElimWidthNorm;
					//
					CheckFirFilter.FilterType = DspCommon.TFilterType.ftLPF;
					CheckFirFilter.FreqSampling = MainConfig.SamplingFreq;
					CheckFirFilter.FreqCutOff = FirConf[FIR_TYPE_LPF].BaseFreq;
					if (FirConf[FIR_TYPE_LPF].DimensionMode == FLT_DIM_OFF)
					{
						CheckFirFilter.AutoDimension = true;
						CheckFirFilter.Attenation = FirConf[FIR_TYPE_LPF].Attenuation;
						CheckFirFilter.ElimWidth = FirConf[FIR_TYPE_LPF].ElimWidthNorm;
					}
					else
					{
						CheckFirFilter.AutoDimension = false;
						CheckFirFilter.Attenation = FirConf[FIR_TYPE_LPF].Attenuation;
						CheckFirFilter.FilterDim = FirConf[FIR_TYPE_LPF].Dimension;
					}
					// The values reported by the check filter overwrite the stored ones; in auto
					// mode this is how FirConf gets the computed order.
					FirConf[FIR_TYPE_LPF].BaseFreq = CheckFirFilter.FreqCutOff;
					FirConf[FIR_TYPE_LPF].Attenuation = CheckFirFilter.Attenation;
					FirConf[FIR_TYPE_LPF].Dimension = CheckFirFilter.FilterDim;
					FirConf[FIR_TYPE_LPF].ElimWidthNorm = CheckFirFilter.ElimWidth;
					break;
					
				// ハイパス
				case FIR_TYPE_HPF:
					if (Attenuation <= 0)
					{
						retstatus = "Attenuation Error";
						return retcode;
					}
					if (DimensionMode == FLT_DIM_OFF)
					{
						// Unlike the low-pass check, the high-pass ratio must be below 1: BaseFreq
						// 20 with ElimWidthFreq 25 gives 1.25 and is rejected here.
						if (!GetHPNorm(BaseFreq, ElimWidthFreq, ref ElimWidthNorm))
						{
							retstatus = "ElimWidthFreq Error";
							return retcode;
						}
					}
					else if (DimensionMode == FLT_DIM_ON)
					{
						if (Dimension % 2 != 1 || 1 > Dimension || Dimension > 125)
						{
							retstatus = "Dimension Error";
							return retcode;
						}
					}
					else
					{
						retstatus = "Dimension Mode Error";
						return retcode;
					}
					FirConf[FIR_TYPE_HPF].BaseFreq = BaseFreq;
					FirConf[FIR_TYPE_HPF].Attenuation = Attenuation;
					FirConf[FIR_TYPE_HPF].DimensionMode = DimensionMode;
					FirConf[FIR_TYPE_HPF].Dimension = Dimension;
					FirConf[FIR_TYPE_HPF].ElimWidthFreq = ElimWidthFreq;
					FirConf[FIR_TYPE_HPF].ElimWidthNorm = ElimWidthNorm;
					//
					CheckFirFilter.FilterType = DspCommon.TFilterType.ftHPF;
					CheckFirFilter.FreqSampling = MainConfig.SamplingFreq;
					CheckFirFilter.FreqCutOff = FirConf[FIR_TYPE_HPF].BaseFreq;
					if (FirConf[FIR_TYPE_HPF].DimensionMode == FLT_DIM_OFF)
					{
						CheckFirFilter.AutoDimension = true;
						CheckFirFilter.Attenation = FirConf[FIR_TYPE_HPF].Attenuation;
						CheckFirFilter.ElimWidth = FirConf[FIR_TYPE_HPF].ElimWidthNorm;
					}
					else
					{
						CheckFirFilter.AutoDimension = false;
						CheckFirFilter.Attenation = FirConf[FIR_TYPE_HPF].Attenuation;
						CheckFirFilter.FilterDim = FirConf[FIR_TYPE_HPF].Dimension;
					}
					FirConf[FIR_TYPE_HPF].BaseFreq = CheckFirFilter.FreqCutOff;
					FirConf[FIR_TYPE_HPF].Attenuation = CheckFirFilter.Attenation;
					FirConf[FIR_TYPE_HPF].Dimension = CheckFirFilter.FilterDim;
					FirConf[FIR_TYPE_HPF].ElimWidthNorm = CheckFirFilter.ElimWidth;
					break;
					
				// バンドパス
				case FIR_TYPE_BPF:
				// Band-pass and band-reject share one branch; FilterType itself is the FirConf
				// index, so both kinds are stored by the same code.
				case FIR_TYPE_BRF:
					if (Attenuation <= 0)
					{
						retstatus = "Attenuation Error";
						return retcode;
					}
					// The half-bandwidth ratio must be in (0, 1). With BaseFreq 50, bandwidth 20
					// gives 0.2 and passes, while bandwidth 100 gives 1.0 and fails.
					double BandWidthMin = BandWidthFreq / 2 / BaseFreq;
					if (BandWidthMin <= 0 || BandWidthMin >= 1)
					{
						retstatus = "BandWidthFreq Error";
						return retcode;
					}
					if (DimensionMode == FLT_DIM_OFF)
					{
						// In auto mode the outer edge ratio must also be in (0, 1): with BaseFreq
						// 50, bandwidth 20 and transition 10 it is (10 + 10) / 50 = 0.4.
						BandWidthMin = (BandWidthFreq / 2 + ElimWidthFreq) / BaseFreq;
						if (BandWidthMin <= 0 || BandWidthMin >= 1)
						{
							retstatus = "ElimWidthFreq Error";
							return retcode;
						}
					}
					else if (DimensionMode == FLT_DIM_ON)
					{
						if (((Dimension % 2) != 1) || (1 > Dimension) || (Dimension > 125))
						{
							retstatus = "Dimension Error";
							return retcode;
						}
					}
					else
					{
						retstatus = "Dimension Mode Error";
						return retcode;
					}
					FirConf[FilterType].BaseFreq = BaseFreq;
					FirConf[FilterType].BandWidthFreq = BandWidthFreq;
					FirConf[FilterType].Attenuation = Attenuation;
					FirConf[FilterType].DimensionMode = DimensionMode;
					FirConf[FilterType].Dimension = Dimension;
					FirConf[FilterType].ElimWidthFreq = ElimWidthFreq;
					// In fixed-order mode the edge ratio is not checked above, so on failure the
					// half-bandwidth ratio checked above is used.
					if (!GetBANDNorm(BaseFreq, BandWidthFreq, ElimWidthFreq, ref BandWidthNorm, ref ElimWidthNorm))
					{
						BandWidthNorm = BandWidthFreq / 2 / BaseFreq;
					}
					FirConf[FilterType].BandWidthNorm = BandWidthNorm;
					FirConf[FilterType].ElimWidthNorm = ElimWidthNorm;
					//
					if (FilterType == FIR_TYPE_BPF)
					{
						CheckFirFilter.FilterType = DspCommon.TFilterType.ftBPF;
					}
					else
					{
						CheckFirFilter.FilterType = DspCommon.TFilterType.ftBRF;
					}
					CheckFirFilter.FreqSampling = MainConfig.SamplingFreq;
					CheckFirFilter.FreqCutOff = FirConf[FilterType].BaseFreq;
					// The band ratio is passed in both modes; only auto mode also passes the
					// transition ratio, and only fixed mode passes the order.
					if (FirConf[FilterType].DimensionMode == FLT_DIM_OFF)
					{
						CheckFirFilter.AutoDimension = true;
						CheckFirFilter.Attenation = FirConf[FilterType].Attenuation;
						CheckFirFilter.ElimWidth = FirConf[FilterType].ElimWidthNorm;
						CheckFirFilter.BandWidth = FirConf[FilterType].BandWidthNorm;
					}
					else
					{
						CheckFirFilter.AutoDimension = false;
						CheckFirFilter.Attenation = FirConf[FilterType].Attenuation;
						CheckFirFilter.BandWidth = FirConf[FilterType].BandWidthNorm;
						CheckFirFilter.FilterDim = FirConf[FilterType].Dimension;
					}
					// Write-back includes BandWidthNorm, so FirConf keeps whatever band ratio the
					// check filter reports.
					FirConf[FilterType].BaseFreq = CheckFirFilter.FreqCutOff;
					FirConf[FilterType].Attenuation = CheckFirFilter.Attenation;
					FirConf[FilterType].Dimension = CheckFirFilter.FilterDim;
					FirConf[FilterType].ElimWidthNorm = CheckFirFilter.ElimWidth;
					FirConf[FilterType].BandWidthNorm = CheckFirFilter.BandWidth;
					break;
					
				// 畳み込み
				case FIR_TYPE_CMB:
					// The convolution kind is only checked for BaseFreq range. Just the cutoff and
					// the order reported by the check filter are stored, and all other fields keep
					// their previous values.
					FirConf[FIR_TYPE_CMB].BaseFreq = BaseFreq;
					CheckFirFilter.FilterType = DspCommon.TFilterType.ftCMB;
					CheckFirFilter.FreqSampling = MainConfig.SamplingFreq;
					CheckFirFilter.FreqCutOff = FirConf[FIR_TYPE_CMB].BaseFreq;
					FirConf[FIR_TYPE_CMB].BaseFreq = CheckFirFilter.FreqCutOff;
					FirConf[FIR_TYPE_CMB].Dimension = CheckFirFilter.FilterDim;
					break;
					
			}
			// 成功
			retcode = 0;
			retstatus = "OK";
			return retcode;
		}
		
		//
		// IIRフィルタの設定
		//
		public static int SetConfigIirFilter(int FilterType, int FilterShape, int FilterConnect, double BaseFreq, int Ripple, int DimensionMode, int Dimension, int Attenuation, double ElimWidthFreq, double BandWidthFreq, ref string retstatus)
		{
			// Same flow as the FIR version: checks, stores into IirConf[FilterType], applies to
			// CheckIirFilter and writes back what it reports. Every error returns -1 before
			// anything is stored, and an unrecognised FilterType returns 0 with "OK" without
			// storing anything.
			int retcode = -1;
			retstatus = "";
			// Shape and connection are range-checked first, so a bad shape is reported even if the
			// frequency is also wrong.
			if (FilterShape < FLT_SHAPE_BATER || FLT_SHAPE_RCHEBI < FilterShape)
			{
				retstatus = "FilterShape Error";
				return retcode;
			}
			if (FilterConnect < FLT_CON_B2D || FLT_CON_B2P < FilterConnect)
			{
				retstatus = "FilterConnect Error";
				return retcode;
			}
			if (BaseFreq <= 0)
			{
				retstatus = "CutOff Freq > 0 Error";
				return retcode;
			}
			if (BaseFreq >= MainConfig.SamplingFreq / 2.0)
			{
				retstatus = "CutOff Over SampFreq/2 Error";
				return retcode;
			}
			double ElimWidthNorm = 0;
			double BandWidthNorm = 0;
			switch (FilterType)
			{
				
				// ローパス
				case IIR_TYPE_LPF:
					// For IIR the attenuation and transition width are checked only in auto-order
					// mode; fixed-order mode checks only the order.
					if (DimensionMode == FLT_DIM_OFF)
					{
						if (Attenuation <= 0)
						{
							retstatus = "Attenuation Error";
							return retcode;
						}
						if (!GetLPNorm(BaseFreq, ElimWidthFreq, ref ElimWidthNorm))
						{
							retstatus = "ElimWidthFreq Error";
							return retcode;
						}
					}
					else if (DimensionMode == FLT_DIM_ON)
					{
						// Fixed IIR low-pass and high-pass orders may be any integer from 1 to 30,
						// odd or even.
						if (1 > Dimension || Dimension > 30)
						{
							retstatus = "Dimension Error";
							return retcode;
						}
					}
					else
					{
						retstatus = "Dimension Mode Error";
						return retcode;
					}
					IirConf[IIR_TYPE_LPF].FilterShape = FilterShape;
					IirConf[IIR_TYPE_LPF].FilterConnect = FilterConnect;
					IirConf[IIR_TYPE_LPF].BaseFreq = BaseFreq;
					IirConf[IIR_TYPE_LPF].Ripple = Ripple;
					IirConf[IIR_TYPE_LPF].DimensionMode = DimensionMode;
					IirConf[IIR_TYPE_LPF].Dimension = Dimension;
					IirConf[IIR_TYPE_LPF].Attenuation = Attenuation;
					IirConf[IIR_TYPE_LPF].ElimWidthFreq = ElimWidthFreq;
					IirConf[IIR_TYPE_LPF].ElimWidthNorm = ElimWidthNorm;
					//
					CheckIirFilter.FilterType = DspCommon.TFilterType.ftLPF;
					// Shape and connection are cast from the stored integers; the ranges checked
					// at the top keep these casts to the known values.
					CheckIirFilter.FilterConfig = (DspCommon.TFilterConfig) IirConf[IIR_TYPE_LPF].FilterConnect;
					CheckIirFilter.FilterShape = (DspIir.TFilterShape) IirConf[IIR_TYPE_LPF].FilterShape;
					CheckIirFilter.FreqSampling = MainConfig.SamplingFreq;
					CheckIirFilter.FreqCutOff = IirConf[IIR_TYPE_LPF].BaseFreq;
					CheckIirFilter.BandRipple = IirConf[IIR_TYPE_LPF].Ripple;
					// FilterDimPreferred false lets the object derive the order from attenuation
					// and transition ratio; true makes it use FilterDim.
					if (IirConf[IIR_TYPE_LPF].DimensionMode == FLT_DIM_OFF)
					{
						CheckIirFilter.FilterDimPreferred = false;
						CheckIirFilter.Attenation = IirConf[IIR_TYPE_LPF].Attenuation;
						CheckIirFilter.ElimWidth = IirConf[IIR_TYPE_LPF].ElimWidthNorm;
					}
					else
					{
						CheckIirFilter.FilterDimPreferred = true;
						CheckIirFilter.FilterDim = IirConf[IIR_TYPE_LPF].Dimension;
					}
					// Ripple, order, attenuation and transition ratio are replaced with the values
					// the check filter reports.
					IirConf[IIR_TYPE_LPF].BaseFreq = CheckIirFilter.FreqCutOff;
					IirConf[IIR_TYPE_LPF].Ripple = CheckIirFilter.BandRipple;
					IirConf[IIR_TYPE_LPF].Dimension = CheckIirFilter.FilterDim;
					IirConf[IIR_TYPE_LPF].Attenuation = CheckIirFilter.Attenation;
					IirConf[IIR_TYPE_LPF].ElimWidthNorm = CheckIirFilter.ElimWidth;
					break;
					
				// ハイパス
				case IIR_TYPE_HPF:
					if (DimensionMode == FLT_DIM_OFF)
					{
						if (Attenuation <= 0)
						{
							retstatus = "Attenuation Error";
							return retcode;
						}
						if (!GetHPNorm(BaseFreq, ElimWidthFreq, ref ElimWidthNorm))
						{
							retstatus = "ElimWidthFreq Error";
							return retcode;
						}
					}
					else if (DimensionMode == FLT_DIM_ON)
					{
						if (1 > Dimension || Dimension > 30)
						{
							retstatus = "Dimension Error";
							return retcode;
						}
					}
					else
					{
						retstatus = "Dimension Mode Error";
						return retcode;
					}
					IirConf[IIR_TYPE_HPF].FilterShape = FilterShape;
					IirConf[IIR_TYPE_HPF].FilterConnect = FilterConnect;
					IirConf[IIR_TYPE_HPF].BaseFreq = BaseFreq;
					IirConf[IIR_TYPE_HPF].Ripple = Ripple;
					IirConf[IIR_TYPE_HPF].DimensionMode = DimensionMode;
					IirConf[IIR_TYPE_HPF].Dimension = Dimension;
					IirConf[IIR_TYPE_HPF].Attenuation = Attenuation;
					IirConf[IIR_TYPE_HPF].ElimWidthFreq = ElimWidthFreq;
					IirConf[IIR_TYPE_HPF].ElimWidthNorm = ElimWidthNorm;
					//
					CheckIirFilter.FilterType = DspCommon.TFilterType.ftHPF;
					CheckIirFilter.FilterConfig = (DspCommon.TFilterConfig) IirConf[IIR_TYPE_HPF].FilterConnect;
					CheckIirFilter.FilterShape = (DspIir.TFilterShape) IirConf[IIR_TYPE_HPF].FilterShape;
					CheckIirFilter.FreqSampling = MainConfig.SamplingFreq;
					CheckIirFilter.FreqCutOff = IirConf[IIR_TYPE_HPF].BaseFreq;
					CheckIirFilter.BandRipple = IirConf[IIR_TYPE_HPF].Ripple;
					if (IirConf[IIR_TYPE_HPF].DimensionMode == FLT_DIM_OFF)
					{
						CheckIirFilter.FilterDimPreferred = false;
						CheckIirFilter.Attenation = IirConf[IIR_TYPE_HPF].Attenuation;
						CheckIirFilter.ElimWidth = IirConf[IIR_TYPE_HPF].ElimWidthNorm;
					}
					else
					{
						CheckIirFilter.FilterDimPreferred = true;
						CheckIirFilter.FilterDim = IirConf[IIR_TYPE_HPF].Dimension;
					}
					IirConf[IIR_TYPE_HPF].BaseFreq = CheckIirFilter.FreqCutOff;
					IirConf[IIR_TYPE_HPF].Ripple = CheckIirFilter.BandRipple;
					IirConf[IIR_TYPE_HPF].Dimension = CheckIirFilter.FilterDim;
					IirConf[IIR_TYPE_HPF].Attenuation = CheckIirFilter.Attenation;
					IirConf[IIR_TYPE_HPF].ElimWidthNorm = CheckIirFilter.ElimWidth;
					break;
					
				// バンドパス
				case IIR_TYPE_BPF:
				case IIR_TYPE_BRF:
					// In auto mode both band ratios must pass GetBANDNorm, so a failure of either
					// is reported with one combined message.
					if (DimensionMode == FLT_DIM_OFF)
					{
						if (Attenuation <= 0)
						{
							retstatus = "Attenuation Error";
							return retcode;
						}
						if (!GetBANDNorm(BaseFreq, BandWidthFreq, ElimWidthFreq, ref BandWidthNorm, ref ElimWidthNorm))
						{
							retstatus = "ElimWidthFreq or BandWidthFreq Error";
							return retcode;
						}
					}
					else if (DimensionMode == FLT_DIM_ON)
					{
						// Fixed band orders must be even and within 2 to 30: 8 passes and 7 fails.
						// The band ratio is taken directly as bandwidth / 2 / BaseFreq, and
						// ElimWidthNorm stays 0.
						if (((Dimension % 2) != 0) || (2 > Dimension) || (Dimension > 30))
						{
							retstatus = "Dimension Error";
							return retcode;
						}
						BandWidthNorm = BandWidthFreq / 2 / BaseFreq;
					}
					else
					{
						retstatus = "Dimension Mode Error";
						return retcode;
					}
					IirConf[FilterType].FilterShape = FilterShape;
					IirConf[FilterType].FilterConnect = FilterConnect;
					IirConf[FilterType].BaseFreq = BaseFreq;
					IirConf[FilterType].Ripple = Ripple;
					IirConf[FilterType].DimensionMode = DimensionMode;
					IirConf[FilterType].Dimension = Dimension;
					IirConf[FilterType].Attenuation = Attenuation;
					IirConf[FilterType].ElimWidthFreq = ElimWidthFreq;
					IirConf[FilterType].ElimWidthNorm = ElimWidthNorm;
					IirConf[FilterType].BandWidthFreq = BandWidthFreq;
					IirConf[FilterType].BandWidthNorm = BandWidthNorm;
					//
					if (FilterType == IIR_TYPE_BPF)
					{
						CheckIirFilter.FilterType = DspCommon.TFilterType.ftBPF;
					}
					else
					{
						CheckIirFilter.FilterType = DspCommon.TFilterType.ftBRF;
					}
					CheckIirFilter.FilterShape = (DspIir.TFilterShape) IirConf[FilterType].FilterShape;
					CheckIirFilter.FilterConfig = (DspCommon.TFilterConfig) IirConf[FilterType].FilterConnect;
					CheckIirFilter.FreqSampling = MainConfig.SamplingFreq;
					CheckIirFilter.FreqCutOff = IirConf[FilterType].BaseFreq;
					CheckIirFilter.BandRipple = IirConf[FilterType].Ripple;
					if (IirConf[FilterType].DimensionMode == FLT_DIM_OFF)
					{
						CheckIirFilter.FilterDimPreferred = false;
						CheckIirFilter.Attenation = IirConf[FilterType].Attenuation;
						CheckIirFilter.ElimWidth = IirConf[FilterType].ElimWidthNorm;
						CheckIirFilter.BandWidth = IirConf[FilterType].BandWidthNorm;
					}
					else
					{
						CheckIirFilter.FilterDimPreferred = true;
						CheckIirFilter.FilterDim = IirConf[FilterType].Dimension;
						CheckIirFilter.BandWidth = IirConf[FilterType].BandWidthNorm;
					}
					// As in the other branches, the stored values are replaced by what
					// CheckIirFilter reports, including the band ratio.
					IirConf[FilterType].BaseFreq = CheckIirFilter.FreqCutOff;
					IirConf[FilterType].Ripple = CheckIirFilter.BandRipple;
					IirConf[FilterType].Dimension = CheckIirFilter.FilterDim;
					IirConf[FilterType].Attenuation = CheckIirFilter.Attenation;
					IirConf[FilterType].ElimWidthNorm = CheckIirFilter.ElimWidth;
					IirConf[FilterType].BandWidthNorm = CheckIirFilter.BandWidth;
					break;
					
			}
			// 成功
			retcode = 0;
			retstatus = "OK";
			return retcode;
		}
		
		//
		// FIRフィルタの設定取得
		//
		public static int GetConfigFirFilter(int FilterType, ref double BaseFreq, ref double BandWidthFreq, ref double BandWidthNorm, ref int Attenuation, ref int DimensionMode, ref int Dimension, ref double ElimWidthFreq, ref double ElimWidthNorm, ref string retstatus)
		{
			// FilterType is used directly as the index, so a value outside 0 to 4 throws
			// IndexOutOfRangeException. The band fields of the LP and HP slots read back 0 from
			// initialisation.
			BaseFreq = FirConf[FilterType].BaseFreq;
			BandWidthFreq = FirConf[FilterType].BandWidthFreq;
			BandWidthNorm = FirConf[FilterType].BandWidthNorm;
			Attenuation = FirConf[FilterType].Attenuation;
			DimensionMode = FirConf[FilterType].DimensionMode;
			Dimension = FirConf[FilterType].Dimension;
			ElimWidthFreq = FirConf[FilterType].ElimWidthFreq;
			ElimWidthNorm = FirConf[FilterType].ElimWidthNorm;
			int retcode = 0;
			retstatus = "OK";
			return retcode;
		}
		
		//
		// IIRフィルタの設定取得
		//
		public static int GetConfigIirFilter(int FilterType, ref int FilterShape, ref int FilterConnect, ref double BaseFreq, ref int Ripple, ref int DimensionMode, ref int Dimension, ref int Attenuation, ref double ElimWidthFreq, ref double ElimWidthNorm, ref double BandWidthFreq, ref double BandWidthNorm, ref string retstatus)
		{
			// Valid indexes are 0 to 3; 4 or more throws IndexOutOfRangeException because IirConf
			// has four slots.
			FilterShape = IirConf[FilterType].FilterShape;
			FilterConnect = IirConf[FilterType].FilterConnect;
			BaseFreq = IirConf[FilterType].BaseFreq;
			Ripple = IirConf[FilterType].Ripple;
			DimensionMode = IirConf[FilterType].DimensionMode;
			Dimension = IirConf[FilterType].Dimension;
			Attenuation = IirConf[FilterType].Attenuation;
			ElimWidthFreq = IirConf[FilterType].ElimWidthFreq;
			ElimWidthNorm = IirConf[FilterType].ElimWidthNorm;
			BandWidthFreq = IirConf[FilterType].BandWidthFreq;
			BandWidthNorm = IirConf[FilterType].BandWidthNorm;
			int retcode = 0;
			retstatus = "OK";
			return retcode;
		}
		
		//
		// フィルタ演算開始する
		//
		public static int StartLabFilter(int FilterMode, int FilterType)
		{
			// Copies the stored settings for the requested kind into the Exe filter and starts
			// streaming. It must be called after the settings are stored and before
			// FilteringLabFilter, and calling it again restarts streaming with the current
			// settings.
			if (FilterMode == FLT_CONFIG_FIR)
			{
				switch (FilterType)
				{
					case FIR_TYPE_LPF:
						ExeFirFilter.FilterType = DspCommon.TFilterType.ftLPF;
						break;
						
					case FIR_TYPE_HPF:
						ExeFirFilter.FilterType = DspCommon.TFilterType.ftHPF;
						break;
						
					case FIR_TYPE_BPF:
						ExeFirFilter.FilterType = DspCommon.TFilterType.ftBPF;
						break;
						
					case FIR_TYPE_BRF:
						ExeFirFilter.FilterType = DspCommon.TFilterType.ftBRF;
						break;
						
					case FIR_TYPE_CMB:
						ExeFirFilter.FilterType = DspCommon.TFilterType.ftCMB;
						break;
				}
				// The convolution kind needs only sampling frequency and cutoff; attenuation,
				// order and widths are not passed.
				if (FilterType == FIR_TYPE_CMB)
				{
					ExeFirFilter.FreqSampling = MainConfig.SamplingFreq;
					ExeFirFilter.FreqCutOff = FirConf[FilterType].BaseFreq;
				}
				else
				{
					// In auto mode the object derives the order, and in fixed mode FilterDim is
					// set from the stored Dimension; the transition ratio and attenuation are
					// passed either way.
					if (FirConf[FilterType].DimensionMode == FLT_DIM_OFF)
					{
						ExeFirFilter.AutoDimension = true;
					}
					else
					{
						ExeFirFilter.AutoDimension = false;
						ExeFirFilter.FilterDim = FirConf[FilterType].Dimension;
					}
					ExeFirFilter.FreqSampling = MainConfig.SamplingFreq;
					ExeFirFilter.FreqCutOff = FirConf[FilterType].BaseFreq;
					ExeFirFilter.Attenation = FirConf[FilterType].Attenuation;
					ExeFirFilter.ElimWidth = FirConf[FilterType].ElimWidthNorm;
					if (FilterType == FIR_TYPE_BPF || FilterType == FIR_TYPE_BRF)
					{
						ExeFirFilter.BandWidth = FirConf[FilterType].BandWidthNorm;
					}
				}
				// BeginThruFiltering runs only after every property is set. CurStartedFilter is
				// updated afterwards, and it is what routes later samples.
				ExeFirFilter.BeginThruFiltering();
				CurStartedFilter = FLT_CONFIG_FIR;
			}
			else
			{
				// IIRフィルタ
				switch (FilterType)
				{
					case IIR_TYPE_LPF:
						ExeIirFilter.FilterType = DspCommon.TFilterType.ftLPF;
						break;
						
					case IIR_TYPE_HPF:
						ExeIirFilter.FilterType = DspCommon.TFilterType.ftHPF;
						break;
						
					case IIR_TYPE_BPF:
						ExeIirFilter.FilterType = DspCommon.TFilterType.ftBPF;
						break;
						
					case IIR_TYPE_BRF:
						ExeIirFilter.FilterType = DspCommon.TFilterType.ftBRF;
						break;
				}
				// Unlike the FIR switch, the IIR switch has no convolution case; an IIR FilterType
				// of 4 reaches the IirConf lookup below and throws IndexOutOfRangeException.
				ExeIirFilter.FilterConfig = (DspCommon.TFilterConfig) IirConf[FilterType].FilterConnect;
				ExeIirFilter.FilterShape = (DspIir.TFilterShape) IirConf[FilterType].FilterShape;
				if (IirConf[FilterType].DimensionMode == FLT_DIM_OFF)
				{
					ExeIirFilter.FilterDimPreferred = false;
				}
				else
				{
					ExeIirFilter.FilterDimPreferred = true;
					ExeIirFilter.FilterDim = IirConf[FilterType].Dimension;
				}
				ExeIirFilter.FreqSampling = MainConfig.SamplingFreq;
				ExeIirFilter.FreqCutOff = IirConf[FilterType].BaseFreq;
				ExeIirFilter.BandRipple = IirConf[FilterType].Ripple;
				ExeIirFilter.Attenation = IirConf[FilterType].Attenuation;
				ExeIirFilter.ElimWidth = IirConf[FilterType].ElimWidthNorm;
				if (FilterType == IIR_TYPE_BPF || FilterType == IIR_TYPE_BRF)
				{
					ExeIirFilter.BandWidth = IirConf[FilterType].BandWidthNorm;
				}
				// The IIR path ends the same way: streaming begins, then CurStartedFilter records
				// IIR.
				ExeIirFilter.BeginThruFiltering();
				CurStartedFilter = FLT_CONFIG_IIR;
			}
			return 0;
		}
		
		//
		// フィルタ結果取得
		//
		public static int FilteringLabFilter(double inputdata, ref double outputdata)
		{
			// Processes one sample through whichever filter StartLabFilter last started; before
			// any start (CurStartedFilter -1) it returns -1 and leaves outputdata untouched.
			int retcode = -1;
			if (CurStartedFilter == FLT_CONFIG_FIR)
			{
				ExeFirFilter.ThruFiltering(inputdata, ref outputdata);
			}
			else if (CurStartedFilter == FLT_CONFIG_IIR)
			{
				ExeIirFilter.ThruFiltering(inputdata, ref outputdata);
			}
			else
			{
				return retcode;
			}
			retcode = 0;
			return retcode;
		}
		
		//
		// ARXCに周波数レスポンスを要求する
		//
		public unsafe static int GetResponseLabFilter(int FilterMode, int FilterType, ref int datanum, double * resdata)
		{
			// Builds fresh buffers and test waves, filters each wave, takes spectra of inputs and
			// outputs, and copies the impulse gain in dB to the caller's buffer. This replaces any
			// earlier response data.
			int retcode = -1;
			CreateFilterResponseBuff();
			CreateInputWave();
			// StartLabFilter is called again before each of the five waves, so every slot is
			// filtered from its own BeginThruFiltering call with the current settings.
			for (int i = 0; i < 5; i++)
			{
				StartLabFilter(FilterMode, FilterType);
				for (int j = 0; j < MainConfig.DataNum; j++)
				{
					if (FilteringLabFilter(InputWave[i][j], ref OutputWave[i][j]) != 0)
					{
						return retcode;
					}
				}
			}
			// The order matters: both spectra must exist before GetSpectrumResponse divides output
			// by input.
			GetSpectrumInputWave();
			GetSpectrumOutputWave();
			GetSpectrumResponse();
			// ARXから配列操作できないのでやり方かえる
			double * ptr;
			// Writes through the raw pointer with no bounds check. The caller must supply room for
			// DataNum / 2 + 1 doubles, which is 4097 for DataNum 8192.
			ptr = resdata;
			int nSamplingPoint = MainConfig.DataNum / 2 + 1;
			for (int i = 0; i < nSamplingPoint; i++)
			{
				*ptr = ResponseAmp[i];
				ptr++;
			}
			// ARXに投げるデータサイズを設定する
			datanum = MainConfig.DataNum / 2 + 1;
			retcode = 0;
			return retcode;
		}
		
		//
		// ARXCにフィルタ係数を要求する
		//
		public unsafe static int GetCoeffsLabFilter(int FilterMode, int FilterType, ref int datanum, double * coa0, double * coa1, double * coa2, double * cob0, double * cob1, double * cob2)
		{
			// Starts the requested filter so its coefficients reflect the stored settings, then
			// writes them to caller-supplied raw buffers and reports the count in datanum. The
			// return value is always 0.
			int retcode = 0;
			//
			// 各操作を開始する
			//
			StartLabFilter(FilterMode, FilterType);
			//
			// フィルタ係数を収集する
			//
			datanum = 0;
			int i, j, k;
			// FIR output uses only coa0, one HsArray entry per order step, so coa0 must hold at
			// least FilterDim doubles.
			if (FilterMode == FLT_CONFIG_FIR)
			{
				double * tcoa0;
				tcoa0 = coa0;
				// フィルタ係数の数とIIRフィルタに切り替えてから
				// FIRフィルタ操作オブジェクトの係数数が変わる可能性があるので気を付けろ！
				for (i = 0; i < ExeFirFilter.FilterDim; i++)
				{
					*tcoa0 = ExeFirFilter.HsArray[i];
					tcoa0++;
					datanum++;
				}
			}
			else
			{
				// IIR coefficients come out as sections with six values each (a0..a2, b0..b2), one
				// entry per section in each of the six buffers; i indexes HsTransArray.
				double * tcoa0, tcoa1, tcoa2;
				double * tcob0, tcob1, tcob2;
				tcoa0 = coa0;
				tcoa1 = coa1;
				tcoa2 = coa2;
				tcob0 = cob0;
				tcob1 = cob1;
				tcob2 = cob2;
				// フィルタ係数の数とIIRフィルタに切り替えてから
				// IIRフィルタ操作オブジェクトの係数数が変わる可能性があるので気を付けろ！
				// FIRとは係数の意味が違うので上と無理矢理シンクロできない。
				// サンプルの値としては、減衰＋次数＋遮断周波数で24125.0/24/5/6
				i = 0;
				// An odd order writes one leading section and reduces k by one. The loop then
				// writes one section per two remaining orders, so the count is (order + 1) / 2:
				// order 5 gives 1 + 2 = 3 sections, and order 6 gives 3.
				j = 1;
				k = ExeIirFilter.FilterDim;
				// 一つ目
				if (k % 2 == 1)
				{
					*tcoa0 = ExeIirFilter.HsTransArray[i].a0;
					*tcoa1 = ExeIirFilter.HsTransArray[i].a1;
					*tcoa2 = ExeIirFilter.HsTransArray[i].a2;
					*tcob0 = ExeIirFilter.HsTransArray[i].b0;
					*tcob1 = ExeIirFilter.HsTransArray[i].b1;
					*tcob2 = ExeIirFilter.HsTransArray[i].b2;
					tcoa0++;
					tcoa1++;
					tcoa2++;
					tcob0++;
					tcob1++;
					tcob2++;
					datanum++;
					k--;
					i++;
				}
				for (; j < k; j += 2)
				{
					// 二つ目
					*tcoa0 = ExeIirFilter.HsTransArray[i].a0;
					*tcoa1 = ExeIirFilter.HsTransArray[i].a1;
					*tcoa2 = ExeIirFilter.HsTransArray[i].a2;
					*tcob0 = ExeIirFilter.HsTransArray[i].b0;
					*tcob1 = ExeIirFilter.HsTransArray[i].b1;
					*tcob2 = ExeIirFilter.HsTransArray[i].b2;
					tcoa0++;
					tcoa1++;
					tcoa2++;
					tcob0++;
					tcob1++;
					tcob2++;
					datanum++;
					i++;
				}
			}
			return retcode;
		}
		
		//
		// DataNumを設定する
		// （注意）
		// 設定する前に、周波数応答用のデータセットを破棄しておくこと。
		//
		public static bool SetMainConfigDataNum(int value)
		{
			// Accepts only the powers of two from 128 to 32768 and updates the derived fields
			// together. It returns false and changes nothing for any other value.
			bool retcode;
			// Setting the current size again succeeds at once without recomputing anything.
			if (value == MainConfig.DataNum)
			{
				retcode = true;
				return retcode;
			}
			retcode = false;
			int val = FFT_NUM_START; // 128
			int FftEnum = -1;
			// The loop doubles from 128 up to nine times: 8192 is found at i = 6, while 100 or
			// 65536 never matches and leaves FftEnum at -1.
			for (int i = 0; i < 9; i++)
			{
				if (val == value)
				{
					FftEnum = i;
					break;
				}
				val *= 2;
			}
			// 異常終了
			if (FftEnum == -1)
			{
				return retcode;
			}
			// Example: with sampling frequency 1000 and value 4096, ValidDataNum becomes 2049 and
			// FreqDf 1000 / 4096, about 0.244.
			MainConfig.DataNum = value;
			MainConfig.ValidDataNum = value / 2 + 1;
			MainConfig.FreqDf = MainConfig.SamplingFreq / MainConfig.DataNum;
			retcode = true;
			return retcode;
		}
		
		//
		// SamplingFreqを設定する
		//
		public static bool SetMainConfigSamplingFreq(double value)
		{
			// An unchanged value returns true even when DataNum is 0. A new value is stored before
			// the DataNum check, so a false result still leaves SamplingFreq changed and FreqDf
			// not recomputed.
			if (value == MainConfig.SamplingFreq)
			{
				return true;
			}
			MainConfig.SamplingFreq = value;
			if (MainConfig.DataNum == 0)
			{
				return false;
			}
			MainConfig.FreqDf = MainConfig.SamplingFreq / MainConfig.DataNum;
			return true;
		}
		
		//
		// FIRフィルタ機能設定を初期化する
		//
		public static void InitialFirConfig(ref TFirFilterConfig FirConf, double SamplingFreq, int firtype)
		{
			// 設定する
			FirConf.FilterType = firtype;
			// 各項目を設定して行く
			double ElimWidthNorm;
			// Fills one FIR slot with defaults scaled from the sampling frequency and computes the
			// default order through CheckFirFilter. The convolution kind has no case, so that slot
			// only gets its FilterType.
			double BandWidthNorm;
			
			switch (FirConf.FilterType)
			{
				// ローパス
				case FIR_TYPE_LPF:
					FirConf.FilterType = firtype;
					FirConf.BaseFreq = SamplingFreq / 50;
					FirConf.BandWidthFreq = 0;
					FirConf.BandWidthNorm = 0;
					FirConf.Attenuation = 24;
					FirConf.DimensionMode = FLT_DIM_OFF;
					FirConf.Dimension = 0;
					FirConf.ElimWidthFreq = SamplingFreq / 50 / 2;
					ElimWidthNorm = 0;
					// If GetLPNorm fails, for example with a BaseFreq of 0 from a sampling
					// frequency of 0, ElimWidthNorm keeps its existing value.
					if (GetLPNorm(FirConf.BaseFreq, FirConf.ElimWidthFreq, ref ElimWidthNorm))
					{
						FirConf.ElimWidthNorm = ElimWidthNorm;
					}
					// The order is computed from the slot just filled, using CheckFirFilter, so
					// InitialLabFilter must create that object first.
					FirConf.Dimension = GetFirFilterDimension(SamplingFreq, FirConf);
					break;
					
				// ハイパス
				case FIR_TYPE_HPF:
					FirConf.FilterType = firtype;
					FirConf.BaseFreq = SamplingFreq / 50;
					FirConf.BandWidthFreq = 0;
					FirConf.BandWidthNorm = 0;
					FirConf.Attenuation = 24;
					FirConf.DimensionMode = FLT_DIM_OFF;
					FirConf.Dimension = 0;
					FirConf.ElimWidthFreq = SamplingFreq / 50 / 2;
					ElimWidthNorm = 0;
					if (GetHPNorm(FirConf.BaseFreq, FirConf.ElimWidthFreq, ref ElimWidthNorm))
					{
						FirConf.ElimWidthNorm = ElimWidthNorm;
					}
					FirConf.Dimension = GetFirFilterDimension(SamplingFreq, FirConf);
					break;
					
				// バンドパス
				case FIR_TYPE_BPF:
				case FIR_TYPE_BRF:
					FirConf.FilterType = firtype;
					FirConf.BaseFreq = SamplingFreq / 20;
					FirConf.BandWidthFreq = 20;
					FirConf.ElimWidthFreq = 10;
					ElimWidthNorm = 0;
					BandWidthNorm = 0;
					// The result of GetBANDNorm is not checked; when it fails, both ratios come
					// back as 0 and are stored as such.
					GetBANDNorm(FirConf.BaseFreq, FirConf.BandWidthFreq, FirConf.ElimWidthFreq, ref BandWidthNorm, ref ElimWidthNorm);
					FirConf.BandWidthNorm = BandWidthNorm;
					FirConf.Attenuation = 24;
					FirConf.DimensionMode = FLT_DIM_OFF;
					FirConf.Dimension = 0;
					FirConf.ElimWidthNorm = ElimWidthNorm;
					FirConf.Dimension = GetFirFilterDimension(SamplingFreq, FirConf);
					break;
			}
		}
		
		//
		// IIRフィルタ機能設定を初期化する
		//
		public static void InitialIirConfig(ref TIirFilterConfig IirConf, double SamplingFreq, int Iirtype)
		{
			// 設定する
			IirConf.FilterType = Iirtype;
			// 各項目を設定して行く
			double ElimWidthNorm;
			double BandWidthNorm;
			
			switch (IirConf.FilterType)
			{
				// ローパス
				case IIR_TYPE_LPF:
					// IIR defaults are Butterworth shape (0) and connection 0 with ripple 1, plus
					// the same cutoff and transition scaling as the FIR defaults.
					IirConf.FilterShape = FLT_SHAPE_BATER;
					IirConf.FilterConnect = FLT_CON_B2D;
					IirConf.FilterType = Iirtype;
					IirConf.BaseFreq = SamplingFreq / 50;
					IirConf.Ripple = 1;
					IirConf.DimensionMode = FLT_DIM_OFF;
					IirConf.Dimension = 0;
					IirConf.BandWidthFreq = 0;
					IirConf.BandWidthNorm = 0;
					IirConf.Attenuation = 24;
					IirConf.ElimWidthFreq = SamplingFreq / 50 / 2;
					ElimWidthNorm = 0;
					// Here the ratio is stored unconditionally, so a failed GetLPNorm stores 0.
					GetLPNorm(IirConf.BaseFreq, IirConf.ElimWidthFreq, ref ElimWidthNorm);
					IirConf.ElimWidthNorm = ElimWidthNorm;
					IirConf.Dimension = GetIirFilterDimension(SamplingFreq, IirConf);
					break;
					
				// ハイパス
				case IIR_TYPE_HPF:
					IirConf.FilterShape = FLT_SHAPE_BATER;
					IirConf.FilterConnect = FLT_CON_B2D;
					IirConf.FilterType = Iirtype;
					IirConf.BaseFreq = SamplingFreq / 50;
					IirConf.Ripple = 1;
					IirConf.DimensionMode = FLT_DIM_OFF;
					IirConf.Dimension = 0;
					IirConf.BandWidthFreq = 0;
					IirConf.BandWidthNorm = 0;
					IirConf.Attenuation = 24;
					IirConf.ElimWidthFreq = SamplingFreq / 50 / 2;
					ElimWidthNorm = 0;
					GetHPNorm(IirConf.BaseFreq, IirConf.ElimWidthFreq, ref ElimWidthNorm);
					IirConf.ElimWidthNorm = ElimWidthNorm;
					IirConf.Dimension = GetIirFilterDimension(SamplingFreq, IirConf);
					break;
					
				// バンドパス
				case IIR_TYPE_BPF:
				case IIR_TYPE_BRF:
					IirConf.FilterShape = FLT_SHAPE_BATER;
					IirConf.FilterConnect = FLT_CON_B2D;
					IirConf.FilterType = Iirtype;
					IirConf.BaseFreq = SamplingFreq / 20;
					IirConf.Ripple = 1;
					IirConf.DimensionMode = FLT_DIM_OFF;
					IirConf.Dimension = 0;
					IirConf.BandWidthFreq = 20;
					IirConf.ElimWidthFreq = 10;
					ElimWidthNorm = 0;
					BandWidthNorm = 0;
					// Band defaults at sampling frequency 1000 give BaseFreq 50, and GetBANDNorm
					// yields ratios 0.2 and 0.4; a failure would store 0 for both.
					GetBANDNorm(IirConf.BaseFreq, IirConf.BandWidthFreq, IirConf.ElimWidthFreq, ref BandWidthNorm, ref ElimWidthNorm);
					IirConf.BandWidthNorm = BandWidthNorm;
					IirConf.Attenuation = 24;
					IirConf.ElimWidthNorm = ElimWidthNorm;
					IirConf.Dimension = GetIirFilterDimension(SamplingFreq, IirConf);
					break;
			}
		}
		
		//
		// ローパス設定最小周波数をチェック
		//
		public static bool GetLPNorm(double BaseFreq, double ElimWidthFreq, ref double ElimWidthNorm)
		{
			// Returns ElimWidthFreq / BaseFreq when it is positive. A zero BaseFreq or a
			// non-positive ratio gives false with ElimWidthNorm 0, and there is no upper limit on
			// the ratio.
			bool retcode = false;
			ElimWidthNorm = 0;
			if (BaseFreq == 0)
			{
				return retcode;
			}
			double max_freq = ElimWidthFreq / BaseFreq;
			if (max_freq <= 0)
			{
				return retcode;
			}
			ElimWidthNorm = max_freq;
			retcode = true;
			return retcode;
		}
		
		//
		// ハイパス設定最小周波数をチェック
		//
		public static bool GetHPNorm(double BaseFreq, double ElimWidthFreq, ref double ElimWidthNorm)
		{
			// Same as GetLPNorm but also rejects ratios of 1 or more: BaseFreq 20 with
			// ElimWidthFreq 10 gives 0.5 and succeeds, while ElimWidthFreq 20 gives 1.0 and fails.
			bool retcode = false;
			ElimWidthNorm = 0;
			if (BaseFreq == 0)
			{
				return retcode;
			}
			double max_freq = ElimWidthFreq / BaseFreq;
			if (max_freq <= 0)
			{
				return retcode;
			}
			if (max_freq >= 1)
			{
				return retcode;
			}
			ElimWidthNorm = max_freq;
			retcode = true;
			return retcode;
		}
		
		//
		// バンドパス設定最小周波をチェック
		//
		public static bool GetBANDNorm(double BaseFreq, double BandWidthFreq, double ElimWidthFreq, ref double BandWidthNorm, ref double ElimWidthNorm)
		{
			// Both ratios must be strictly between 0 and 1, checking the half bandwidth first. On
			// any failure both outputs stay 0, and they are only written together on success.
			bool retcode = false;
			BandWidthNorm = 0;
			ElimWidthNorm = 0;
			if (BaseFreq == 0)
			{
				return retcode;
			}
			double mid_freq = BandWidthFreq / 2 / BaseFreq;
			if (mid_freq <= 0)
			{
				return retcode;
			}
			if (mid_freq >= 1)
			{
				return retcode;
			}
			double max_freq = (BandWidthFreq / 2 + ElimWidthFreq) / BaseFreq;
			if (max_freq <= 0)
			{
				return retcode;
			}
			if (max_freq >= 1)
			{
				return retcode;
			}
			BandWidthNorm = mid_freq;
			ElimWidthNorm = max_freq;
			retcode = true;
			return retcode;
		}
		
		//
		// FIRフィルタの必要次数を計算する
		//
		public static int GetFirFilterDimension(double SamplingFreq, TFirFilterConfig FirCon)
		{
			// Configures CheckFirFilter for auto order and reads FilterDim back, so as a side
			// effect it leaves the check object set to this slot's values. The config struct is
			// taken by value and not changed; the convolution kind returns 0.
			int Dimension = 0;
			switch (FirCon.FilterType)
			{
				// ローパス
				case FIR_TYPE_LPF:
					CheckFirFilter.AutoDimension = true;
					CheckFirFilter.FilterType = DspCommon.TFilterType.ftLPF;
					CheckFirFilter.FreqSampling = SamplingFreq;
					CheckFirFilter.FreqCutOff = FirCon.BaseFreq;
					CheckFirFilter.Attenation = FirCon.Attenuation;
					CheckFirFilter.ElimWidth = FirCon.ElimWidthNorm;
					Dimension = CheckFirFilter.FilterDim;
					break;
					
				// ハイパス
				case FIR_TYPE_HPF:
					CheckFirFilter.AutoDimension = true;
					CheckFirFilter.FilterType = DspCommon.TFilterType.ftHPF;
					CheckFirFilter.FreqSampling = SamplingFreq;
					CheckFirFilter.FreqCutOff = FirCon.BaseFreq;
					CheckFirFilter.Attenation = FirCon.Attenuation;
					CheckFirFilter.ElimWidth = FirCon.ElimWidthNorm;
					Dimension = CheckFirFilter.FilterDim;
					break;
					
				// バンドパス
				case FIR_TYPE_BPF:
					CheckFirFilter.AutoDimension = true;
					CheckFirFilter.FilterType = DspCommon.TFilterType.ftBPF;
					CheckFirFilter.FreqSampling = SamplingFreq;
					CheckFirFilter.FreqCutOff = FirCon.BaseFreq;
					CheckFirFilter.Attenation = FirCon.Attenuation;
					CheckFirFilter.ElimWidth = FirCon.ElimWidthNorm;
					CheckFirFilter.BandWidth = FirCon.BandWidthNorm;
					Dimension = CheckFirFilter.FilterDim;
					break;
					
				// バンド落とし
				case FIR_TYPE_BRF:
					CheckFirFilter.AutoDimension = true;
					CheckFirFilter.FilterType = DspCommon.TFilterType.ftBRF;
					CheckFirFilter.FreqSampling = SamplingFreq;
					CheckFirFilter.FreqCutOff = FirCon.BaseFreq;
					CheckFirFilter.Attenation = FirCon.Attenuation;
					CheckFirFilter.ElimWidth = FirCon.ElimWidthNorm;
					CheckFirFilter.BandWidth = FirCon.BandWidthNorm;
					Dimension = CheckFirFilter.FilterDim;
					break;
					
				// 畳み込み
				case FIR_TYPE_CMB:
					break;
					
			}
			return Dimension;
		}
		
		//
		// IIRフィルタの必要次数を計算する
		//
		public static int GetIirFilterDimension(double SamplingFreq, TIirFilterConfig IirCon)
		{
			// Same approach for IIR with FilterDimPreferred false, leaving CheckIirFilter
			// reconfigured. An unknown FilterType returns 0.
			switch (IirCon.FilterType)
			{
				// ローパス
				case IIR_TYPE_LPF:
					CheckIirFilter.FilterDimPreferred = false;
					CheckIirFilter.FilterConfig = (DspCommon.TFilterConfig) IirCon.FilterConnect;
					CheckIirFilter.FilterShape = (DspIir.TFilterShape) IirCon.FilterShape;
					CheckIirFilter.FilterType = DspCommon.TFilterType.ftLPF;
					CheckIirFilter.FreqSampling = SamplingFreq;
					CheckIirFilter.FreqCutOff = IirCon.BaseFreq;
					CheckIirFilter.BandRipple = IirCon.Ripple;
					CheckIirFilter.Attenation = IirCon.Attenuation;
					CheckIirFilter.ElimWidth = IirCon.ElimWidthNorm;
					int retval = CheckIirFilter.FilterDim;
					return retval;
					
				// ハイパス
				case IIR_TYPE_HPF:
					CheckIirFilter.FilterDimPreferred = false;
					CheckIirFilter.FilterConfig = (DspCommon.TFilterConfig) IirCon.FilterConnect;
					CheckIirFilter.FilterShape = (DspIir.TFilterShape) IirCon.FilterShape;
					CheckIirFilter.FilterType = DspCommon.TFilterType.ftHPF;
					CheckIirFilter.FreqSampling = SamplingFreq;
					CheckIirFilter.FreqCutOff = IirCon.BaseFreq;
					CheckIirFilter.BandRipple = IirCon.Ripple;
					CheckIirFilter.Attenation = IirCon.Attenuation;
					CheckIirFilter.ElimWidth = IirCon.ElimWidthNorm;
					retval = CheckIirFilter.FilterDim;
					return retval;
					
				// バンドパス
				case IIR_TYPE_BPF:
					CheckIirFilter.FilterDimPreferred = false;
					CheckIirFilter.FilterConfig = (DspCommon.TFilterConfig) IirCon.FilterConnect;
					CheckIirFilter.FilterShape = (DspIir.TFilterShape) IirCon.FilterShape;
					CheckIirFilter.FilterType = DspCommon.TFilterType.ftBPF;
					CheckIirFilter.FreqSampling = SamplingFreq;
					CheckIirFilter.FreqCutOff = IirCon.BaseFreq;
					CheckIirFilter.BandRipple = IirCon.Ripple;
					CheckIirFilter.Attenation = IirCon.Attenuation;
					CheckIirFilter.ElimWidth = IirCon.ElimWidthNorm;
					CheckIirFilter.BandWidth = IirCon.BandWidthNorm;
					retval = CheckIirFilter.FilterDim;
					return retval;
					
				// バンド落とし
				case IIR_TYPE_BRF:
					CheckIirFilter.FilterDimPreferred = false;
					CheckIirFilter.FilterConfig = (DspCommon.TFilterConfig) IirCon.FilterConnect;
					CheckIirFilter.FilterShape = (DspIir.TFilterShape) IirCon.FilterShape;
					CheckIirFilter.FilterType = DspCommon.TFilterType.ftBRF;
					CheckIirFilter.FreqSampling = SamplingFreq;
					CheckIirFilter.FreqCutOff = IirCon.BaseFreq;
					CheckIirFilter.BandRipple = IirCon.Ripple;
					CheckIirFilter.Attenation = IirCon.Attenuation;
					CheckIirFilter.ElimWidth = IirCon.ElimWidthNorm;
					CheckIirFilter.BandWidth = IirCon.BandWidthNorm;
					retval = CheckIirFilter.FilterDim;
					return retval;
			}
			return 0;
		}
		
		//
		// フィルタ応答結果用DBを生成する
		//
		public static void CreateFilterResponseBuff()
		{
			// Allocates new arrays sized to the current DataNum on every call and drops the old
			// ones. That is 23 arrays in all, for example 23 × 8192 doubles when DataNum is 8192.
			for (int i = 0; i < 5; i++)
			{
				InputWave[i] = new double[MainConfig.DataNum]; // 波形
				OutputWave[i] = new double[MainConfig.DataNum]; // 波形
				InputSpct[i] = new double[MainConfig.DataNum]; // 波形
				OutputSpct[i] = new double[MainConfig.DataNum]; // 波形
			}
			ResponseAmp = new double[MainConfig.DataNum];
			FftReal = new double[MainConfig.DataNum];
			FftImage = new double[MainConfig.DataNum];
		}
		
		//
		// フィルタ応答結果用DBを削除する
		//
		public static void FreeFilterResponseBuff()
		{
			// After this, the response and spectrum methods throw NullReferenceException until
			// CreateFilterResponseBuff runs again.
			for (int i = 0; i < 5; i++)
			{
				InputWave[i] = null; // 波形
				OutputWave[i] = null; // 波形
				InputSpct[i] = null; // 波形
				OutputSpct[i] = null; // 波形
			}
			ResponseAmp = null;
			FftReal = null;
			FftImage = null;
		}
		
		//
		// レスポンス用の入力波形を作成する
		//
		public static bool CreateInputWave()
		{
			// インパルス波形 0
			clsDataset.CurFuncGen.GenerateImpulseWave(ref InputWave[0], MainConfig.DataNum);
			// ステップ波形 1
			clsDataset.CurFuncGen.GenerateStepWave(ref InputWave[1], MainConfig.DataNum);
			// チャープ波形 2
			double pickup_freq = MainConfig.CharpStartFreq * 1000;
			// CharpStartFreq is scaled by 1000 before being passed, so the default 0.09 becomes
			// 90. Only the chirp generator's result is returned.
			return clsDataset.CurFuncGen.GenerateChirpWave(pickup_freq, MainConfig.SamplingFreq, ref InputWave[2], MainConfig.DataNum);
		}
		
		//
		// 入力波形のスペクトル解析を行い、結果を出力波形に入れる
		//
		public static bool GetSpectrumInputWave()
		{
			// For each of the five input waves: copy it into the real work array with zero
			// imaginary part, apply the selected window, transform, take the amplitude spectrum,
			// scale it by W and apply a floor.
			int i = 0;
			int j = 0;
			double W = 0;
			for (i = 0; i <= 4; i++)
			{
				for (j = 0; j < MainConfig.DataNum; j++)
				{
					FftReal[j] = InputWave[i][j]; // 実数部
					FftImage[j] = 0; // 虚数部
				}
				// W is filled by the window routine and scales the spectrum afterwards. With a
				// WindowFunc outside 0 to 7 no case runs, so W stays 0 and every bin ends at the
				// floor.
				switch (MainConfig.WindowFunc)
				{
					case 0:
						Dspfft.GetWindowFunctionData(DspCommon.TWindowFunction.wfForce, MainConfig.DataNum, ref FftReal, ref W);
						break;
					case 1:
						Dspfft.GetWindowFunctionData(DspCommon.TWindowFunction.wfTaper, MainConfig.DataNum, ref FftReal, ref W);
						break;
					case 2:
						Dspfft.GetWindowFunctionData(DspCommon.TWindowFunction.wfTriangle, MainConfig.DataNum, ref FftReal, ref W);
						break;
					case 3:
						Dspfft.GetWindowFunctionData(DspCommon.TWindowFunction.wfHamming, MainConfig.DataNum, ref FftReal, ref W);
						break;
					case 4:
						Dspfft.GetWindowFunctionData(DspCommon.TWindowFunction.wfHanning, MainConfig.DataNum, ref FftReal, ref W);
						break;
					case 5:
						Dspfft.GetWindowFunctionData(DspCommon.TWindowFunction.wfBlackman, MainConfig.DataNum, ref FftReal, ref W);
						break;
					case 6:
						Dspfft.GetWindowFunctionData(DspCommon.TWindowFunction.wfBmHarris, MainConfig.DataNum, ref FftReal, ref W);
						break;
					case 7:
						Dspfft.GetWindowFunctionData(DspCommon.TWindowFunction.wfRosenfield, MainConfig.DataNum, ref FftReal, ref W);
						break;
				}
				// The transform works in place on FftReal and FftImage, which is why they are
				// refilled from the wave at the start of each pass.
				Dspfft.Nfft(ref FftReal, ref FftImage, MainConfig.DataNum);
				Dspfft.AmpRmsSpectrum(FftReal, FftImage, ref InputSpct[i], MainConfig.DataNum);
				for (j = 0; j < MainConfig.DataNum; j++)
				{
					// The 1e-8 floor keeps every bin positive, so the later ratio and log10 never
					// see zero. When both input and output bins are floored, the response there is
					// 0 dB.
					InputSpct[i][j] = InputSpct[i][j] * W;
					if (InputSpct[i][j] < 1 / 100000000.0)
					{
						InputSpct[i][j] = 1 / 100000000.0;
					}
				}
			}
			return true;
		}
		
		//
		// 出力波形のスペクトル解析を行い、結果を出力波形に入れる
		//
		public static bool GetSpectrumOutputWave()
		{
			// Identical to GetSpectrumInputWave except that it reads OutputWave and writes
			// OutputSpct, so both spectra use the same window and scaling.
			int i = 0;
			int j = 0;
			double W = 0;
			for (i = 0; i <= 4; i++)
			{
				for (j = 0; j < MainConfig.DataNum; j++)
				{
					FftReal[j] = OutputWave[i][j]; // 実数部
					FftImage[j] = 0; // 虚数部
				}
				switch (MainConfig.WindowFunc)
				{
					case 0:
						Dspfft.GetWindowFunctionData(DspCommon.TWindowFunction.wfForce, MainConfig.DataNum, ref FftReal, ref W);
						break;
					case 1:
						Dspfft.GetWindowFunctionData(DspCommon.TWindowFunction.wfTaper, MainConfig.DataNum, ref FftReal, ref W);
						break;
					case 2:
						Dspfft.GetWindowFunctionData(DspCommon.TWindowFunction.wfTriangle, MainConfig.DataNum, ref FftReal, ref W);
						break;
					case 3:
						Dspfft.GetWindowFunctionData(DspCommon.TWindowFunction.wfHamming, MainConfig.DataNum, ref FftReal, ref W);
						break;
					case 4:
						Dspfft.GetWindowFunctionData(DspCommon.TWindowFunction.wfHanning, MainConfig.DataNum, ref FftReal, ref W);
						break;
					case 5:
						Dspfft.GetWindowFunctionData(DspCommon.TWindowFunction.wfBlackman, MainConfig.DataNum, ref FftReal, ref W);
						break;
					case 6:
						Dspfft.GetWindowFunctionData(DspCommon.TWindowFunction.wfBmHarris, MainConfig.DataNum, ref FftReal, ref W);
						break;
					case 7:
						Dspfft.GetWindowFunctionData(DspCommon.TWindowFunction.wfRosenfield, MainConfig.DataNum, ref FftReal, ref W);
						break;
				}
				Dspfft.Nfft(ref FftReal, ref FftImage, MainConfig.DataNum);
				Dspfft.AmpRmsSpectrum(FftReal, FftImage, ref OutputSpct[i], MainConfig.DataNum);
				for (j = 0; j < MainConfig.DataNum; j++)
				{
					OutputSpct[i][j] = OutputSpct[i][j] * W;
					if (OutputSpct[i][j] < 1 / 100000000.0)
					{
						OutputSpct[i][j] = 1 / 100000000.0;
					}
				}
			}
			return true;
		}
		
		//
		// 入力波形と出力波形から周波数応答を解析する
		//
		public static bool GetSpectrumResponse()
		{
			// Only slot 0, the impulse, feeds the result. Example: output 0.5 over input 1.0 gives
			// 20 × log10(0.5), about −6.02 dB.
			for (int i = 0; i < MainConfig.DataNum; i++)
			{
				ResponseAmp[i] = 20 * (Math.Log10(OutputSpct[0][i] / InputSpct[0][i]));
			}
			return true;
		}
		
		//
		// 波形データデータセットからフィルタ用データを作成して、指定データセットの指定チャンネルに入れる
		//
		public static bool FilteringChannelGroup(int inputCgHandle, int inputChannel, int outputCgHandle, int outputChannel)
		{
			// 対象データセットより対象データ数を取得
			int DataNum = MsrChannel.GDataChannel[inputCgHandle].DataNum;
			// The sample count comes from the input group, not the channel. With no data the
			// method shows a message and returns false before touching the output channel.
			if (DataNum <= 0)
			{
				MessageBox.Show("対象チャンネルにデータがありません");
				return false;
			}
			// 出力データセットにチャンネルを追加する
			MsrChannel.DataChannel[outputCgHandle, outputChannel].Name = "Filter-CH" + inputChannel.ToString();
			// The output channel gets a name built from the input channel number and copies of the
			// input's comment and decimal places.
			MsrChannel.DataChannel[outputCgHandle, outputChannel].Comment = MsrChannel.DataChannel[inputCgHandle, inputChannel].Comment;
			MsrChannel.DataChannel[outputCgHandle, outputChannel].DecmalPoint = MsrChannel.DataChannel[inputCgHandle, inputChannel].DecmalPoint;
			//
			// フィルタ処理
			double OutputData;
			double pos;
			double inputData;
			// 0 selects IIR here; every other value runs the FIR settings chosen by SelectFirType.
			if (SelectFilterMode == 0)
			{
				StartLabFilter(DspFiler.FLT_CONFIG_IIR, SelectIirType);
				for (int i = 0; i < DataNum; i++)
				{
					// Each sample is read by index, with its position discarded, filtered, and
					// appended with zero for the two trailing arguments.
					pos = 0;
					inputData = 0;
					OutputData = 0;
					MsrChannel.GetChannelData(inputCgHandle, inputChannel, i, ref pos, ref inputData);
					FilteringLabFilter(inputData, ref OutputData);
					MsrChannel.AppendChannelData(outputCgHandle, outputChannel, OutputData, 0, 0);
				}
			}
			else
			{
				StartLabFilter(DspFiler.FLT_CONFIG_FIR, SelectFirType);
				for (int i = 0; i < DataNum; i++)
				{
					pos = 0;
					inputData = 0;
					OutputData = 0;
					MsrChannel.GetChannelData(inputCgHandle, inputChannel, i, ref pos, ref inputData);
					FilteringLabFilter(inputData, ref OutputData);
					MsrChannel.AppendChannelData(outputCgHandle, outputChannel, OutputData, 0, 0);
				}
			}
			return true;
		}
		
		//
		// 波形データデータセットから積分データを作成して、指定データセットの指定チャンネルに入れる
		//
		public static bool IntegralChannelGroup(int inputCgHandle, int inputChannel, int outputCgHandle, int outputChannel)
		{
			// 対象データセットより対象データ数を取得
			int DataNum = MsrChannel.GDataChannel[inputCgHandle].DataNum;
			// Output is a running sum scaled by a factor built from the input group's sample
			// interval. With no data the method shows a message and returns false before naming
			// the output channel.
			if (DataNum <= 0)
			{
				MessageBox.Show("対象チャンネルにデータがありません");
				return false;
			}
			// 積分処理を行う
			double OutputData;
			double Vel;
			double inputData;
			double DataInterval = MsrChannel.GDataChannel[inputCgHandle].Interval;
			switch (IntegralConfig.IntegralMode)
			{
				case 0: // 加速度系から速度系
					//
					MsrChannel.DataChannel[outputCgHandle, outputChannel].Name = "速度-CH" + inputChannel.ToString();
					MsrChannel.DataChannel[outputCgHandle, outputChannel].Comment = "";
					MsrChannel.DataChannel[outputCgHandle, outputChannel].DecmalPoint = 3;
					//
					double ConvParam = 100.0 * DataInterval; // 百単位gで表された加速度をcmで表された速度に変換するための係数
					// Integration is a plain running sum, scaled at each step. With interval 0.01
					// the factor is 1.0, so inputs 2, 3, 1 produce 2, 5, 6.
					Vel = 0;
					for (int i = 0; i < DataNum; i++)
					{
						OutputData = 0;
						inputData = 0;
						// The position output of GetChannelData lands in OutputData and is
						// discarded; only inputData is summed.
						MsrChannel.GetChannelData(inputCgHandle, inputChannel, i, ref OutputData, ref inputData);
						Vel = Vel + inputData;
						MsrChannel.AppendChannelData(outputCgHandle, outputChannel, Vel * ConvParam, 0, 0);
					}
					break;
				case 1: // 速度系から変位系
					//
					MsrChannel.DataChannel[outputCgHandle, outputChannel].Name = "変位-CH" + inputChannel.ToString();
					MsrChannel.DataChannel[outputCgHandle, outputChannel].Comment = "";
					MsrChannel.DataChannel[outputCgHandle, outputChannel].DecmalPoint = 3;
					//
					ConvParam = 10.0 * DataInterval * 1000.0; // 10cm/sで表された速度をmmで表された変位に変換するための係数
					// The factor is 10 × interval × 1000, so an interval of 0.01 gives 100, and
					// the sum restarts from 0 for this mode.
					Vel = 0;
					for (int i = 0; i < DataNum; i++)
					{
						OutputData = 0;
						inputData = 0;
						MsrChannel.GetChannelData(inputCgHandle, inputChannel, i, ref OutputData, ref inputData);
						Vel = Vel + inputData;
						MsrChannel.AppendChannelData(outputCgHandle, outputChannel, Vel * ConvParam, 0, 0);
					}
					break;
				case 2: // 加速度系から変位系
					//
					MsrChannel.DataChannel[outputCgHandle, outputChannel].Name = "変位-CH" + inputChannel.ToString();
					MsrChannel.DataChannel[outputCgHandle, outputChannel].Comment = "";
					MsrChannel.DataChannel[outputCgHandle, outputChannel].DecmalPoint = 3;
					//
					double[] TmVel = new double[DataNum];
					// This mode integrates twice: the first pass stores scaled velocities in
					// TmVel, and the second sums those values with the displacement factor and
					// appends the results.
					ConvParam = 100.0 * DataInterval; // 百単位gで表された加速度をcmで表された速度に変換するための係数
					Vel = 0;
					for (int i = 0; i < DataNum; i++)
					{
						OutputData = 0;
						inputData = 0;
						MsrChannel.GetChannelData(inputCgHandle, inputChannel, i, ref OutputData, ref inputData);
						Vel = Vel + inputData;
						TmVel[i] = Vel * ConvParam;
					}
					// The second pass resets the sum to 0 and reads TmVel instead of the channel.
					// With interval 0.01, velocities 1, 2 give displacements 100, 300.
					ConvParam = 10.0 * DataInterval * 1000.0; // 10cm/sで表された速度をmmで表された変位に変換するための係数
					Vel = 0;
					for (int i = 0; i < DataNum; i++)
					{
						OutputData = 0;
						inputData = TmVel[i];
						Vel = Vel + inputData;
						MsrChannel.AppendChannelData(outputCgHandle, outputChannel, Vel * ConvParam, 0, 0);
					}
					break;
			}
			// Returns true for any IntegralMode once data exists, including values that matched no
			// case and appended nothing.
			return true;
		}
	}
}
