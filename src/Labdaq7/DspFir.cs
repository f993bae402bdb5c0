/*
 * Designs and runs a finite impulse response filter: low-pass, high-pass, band-pass and
 * band-reject types are built as windowed sinc kernels, the PDF type as a plain sinc, and the comb
 * type as a pure sample delay. Every property setter that changes a design value calls
 * FilterSetup, which checks the parameters, derives either the tap count or the normalized
 * elimination width from the ripple and attenuation figures, fills HsArray, applies the chosen
 * window and records the delay. Filtering runs either over a whole block (BuffFiltering) or one
 * sample at a time through a ring buffer (ThruFiltering). The comb type goes to the odd-symmetric
 * routines and every other type to the even-symmetric ones. FilterCharacter transforms the current
 * coefficients and returns magnitude in dB, unwrapped phase or group delay for 256 points.
 */
using System;

namespace Labdaq7
{
    // implementation of DspFir

    internal class DspFir
    {
        /// <summary>
        /// Size shared by HsArray, RingArray and each BuffArray row; manual designs must stay below
        /// it, automatic designs are capped at it.
        /// </summary>
        private const int FIRHsArrayDimMax  =   125;        // filter coeffient array size

        // filter conditions preset (example) 1KHz sampling, 40 Hz cut-off
        private const double FIRFilterFreqSampling = 1000;    // sampling frequency   [Hz]
        /// <summary>
        /// Fallback cut-off when a non-positive one is set, and also the lowest pass-band edge
        /// FilterSetup will use.
        /// </summary>
        private const double FIRFilterFreqLowCutOff = 1;      // cut-off freqnency    [Hz]
        private const double FIRFilterFreqCutOff    = 40;      // cut-off freqnency    [Hz]
        /// <summary>
        /// Also the floor that ValidateFilterConfigParameter applies to the band ripple.
        /// </summary>
        private const int FIRFilterDbBandRipple     = 6;      // bandpass ripple      [dB]
        private const int FIRFilterDbAttenation     = 26;      // attenation           [dB]
        /// <summary>
        /// Tap count used at start and whenever validation finds the dimension out of range.
        /// </summary>
        private const int FIRFilterHsArrayDim       = 63;     // filter dimension
        private const double FIRFilterNrmlBandWidth = 0.06;   // noralized bandwidth  [1] / 1st  cut-off
        /// <summary>
        /// Starting elimination width as a fraction of the cut-off; CalcFilterConfigParameter
        /// recomputes it in manual mode.
        /// </summary>
        private const double FIRFilterNrmlElimWidth = 0.51;   // noralized elimwidth  [2] / for [1], [6]

        //char dimension for filter characteristic
        private const int CHAR_ARRAYMAX = 256;

        // functional properties
        // control flag functional properties (new version)
        private bool FSetupDone;
        /// <summary>
        /// When false, every filtering method returns without writing any output.
        /// </summary>
        private bool FEnabled;
        /// <summary>
        /// Chooses which value CalcFilterConfigParameter derives: the tap count (true) or the
        /// elimination width from a fixed tap count (false).
        /// </summary>
        private bool AutoCalcHsDim;    // 0: manual, 1:automatic

        private DspCommon.TFilterType FIRFilterType;                    // filter type
        private double FrqSampling;                                       // freqnency sampling
        private double FrqCutOff;                                        // freqnency cutoff
        private int DbBandRipple;                                      // band ripple dB
        private int DbAttenation;                                      // attenation dB
        private double NrmlBandWidth;                                    // norlized band width
        private double NrmlElimWidth;                                    // norlized elim width
        private int DbKsrAlpha;                                        // the alpha value of kaiser window
        /// <summary>
        /// Delay in samples reported by SamplingDelay, set at the end of FilterSetup.
        /// </summary>
        private double NSamplingDelay;                                   // filter delay time
        /// <summary>
        /// Comb delay D in samples, written only by CalcHsCMB and read by the odd-symmetric filters
        /// and FilterCharacter.
        /// </summary>
        private int NCombDelay;                                        // comb delay samples
        /// <summary>
        /// Number of taps used from HsArray; in automatic mode CalcFilterConfigParameter overwrites
        /// whatever was set.
        /// </summary>
        private int HsArrayDim;                                        // impuse response dimension
        private DspCommon.THsWindowType HsWindowType;        // lag window

        /// <summary>
        /// Slot that the next incoming sample will be written to; it moves one slot per
        /// ThruFiltering call.
        /// </summary>
        private int RingIdxPtr;                                        // ring array index
        /// <summary>
        /// Lower and upper bounds of the ring, set to 0 and FIRHsArrayDimMax by BeginThruFiltering.
        /// </summary>
        private int RingLoPtr;                                         // ring array range
        private int RingHiPtr;                                         // ring array range

        /*
            public properties
        */
        public bool IsReady                                 // ready flag read only
        {
            get { return FSetupDone; }
        }

        public bool Enabled
        {
            get { return FEnabled; }
            set { FEnabled = value; }
        }

        /// <summary>
        /// Changing this flag does not rebuild the filter; it takes effect at the next FilterSetup.
        /// </summary>
        public bool AutoDimension                            // the flag of automatic dimension calcuration
        {
            get { return AutoCalcHsDim; }
            set { AutoCalcHsDim = value; }
        }

        /// <summary>
        /// Like the setters below, it rebuilds only when the value actually changes and keeps the
        /// rebuild result in FSetupDone.
        /// </summary>
        public DspCommon.TFilterType FilterType     // filter type
        {
            get { return FIRFilterType; }
            set { if (value != FIRFilterType)
                  {
                  FIRFilterType = value;
                  FSetupDone = FilterSetup();
                  }
                }
        }

        public double FreqSampling                           // freqnency sampling
        {
            get { return FrqSampling; }
            set { if (value != FrqSampling)
                  {
                  FrqSampling = value;
                  FSetupDone = FilterSetup();
                  }
                }
        }

        public double FreqCutOff                            // freqnency cutoff (1dB cut-off freuency)
        {
            get { return FrqCutOff; }
            set { if (value != FrqCutOff)
                  {
                  FrqCutOff = value;
                  FSetupDone = FilterSetup();
                  }
                }
        }

        /// <summary>
        /// In automatic mode the next rebuild replaces this value; in manual mode anything outside
        /// 1..124 becomes 63.
        /// </summary>
        public int FilterDim
        {
            get { return HsArrayDim; }
            set { if (value != HsArrayDim) 
                  { 
                  HsArrayDim = value;
                  FSetupDone = FilterSetup();
                  }
                }
        }

        public int BandRipple
        {
            get { return DbBandRipple; }
            set { if (value != DbBandRipple)
                  {
                  DbBandRipple = value;
                  FSetupDone = FilterSetup();
                  }
                }
        }

        public int Attenation
        {
            get { return DbAttenation; }
            set { if (value != DbAttenation)
                  {
                  DbAttenation = value;
                  FSetupDone=FilterSetup();
                  }
                }
        }

        /// <summary>
        /// The value is always stored, but a rebuild happens only for band-pass and band-reject;
        /// other types pick it up at their next rebuild.
        /// </summary>
        public double BandWidth                 // normalized 1st cut-off freuency
        {
            get { return NrmlBandWidth; }
            set { if (value != NrmlBandWidth)
                  { 
                  NrmlBandWidth = value;
                  switch (FIRFilterType)
	              {
                  case(DspCommon.TFilterType.ftBPF):
		          case(DspCommon.TFilterType.ftBRF):
                     FSetupDone = FilterSetup();
                     break;
	               }
                  }
                }
        }

        public double ElimWidth             // newly defined parameter;
        {
            get { return NrmlElimWidth; }
            set { if (value != NrmlElimWidth)
                  { 
                  NrmlElimWidth = value;
                  FSetupDone = FilterSetup();
                  }
                }
        }

        /// <summary>
        /// The range check relies on the declared order of THsWindowType; values outside
        /// hwNone..hwBartlett are ignored without a rebuild.
        /// </summary>
        public DspCommon.THsWindowType WindowType       // Impulse response rag window type
        {
            get { return HsWindowType; }
            set { if ( value >= DspCommon.THsWindowType.hwNone
                        && value <= DspCommon.THsWindowType.hwBartlett
                        && value != HsWindowType )
                 {
                   HsWindowType = value;
                   FSetupDone = FilterSetup();
                 }
              }
        }

        /// <summary>
        /// Equals (taps-1)/2 for kernel filters, e.g. 31 for 63 taps, and D/2 for the comb, e.g.
        /// 12.5 for D = 25.
        /// </summary>
        public double SamplingDelay                        // filter delay [sample]
        {
            get { return NSamplingDelay; }
        }

        /// <summary>
        /// Only the first HsArrayDim entries are used; entries above that keep values from an
        /// earlier, longer design, except after a comb design, which zeroes all of them.
        /// </summary>
        public double[] HsArray = new double[FIRHsArrayDimMax];          // impuse response

        /// <summary>
        /// Row 0 supplies the zeros read for samples before the start of a block.
        /// </summary>
        private double[,] BuffArray = new double[2, FIRHsArrayDimMax];   // buffered data for OddSym Filtering
        /// <summary>
        /// History for sample-by-sample filtering; it is cleared only by BeginThruFiltering, not by
        /// FilterSetup.
        /// </summary>
        private double[] RingArray = new double[FIRHsArrayDimMax];      // ring array used EvnSym Thru filtering
        private double[] TFCharArray = new double[CHAR_ARRAYMAX];        // charctarictic character

        /**********************
          public method
        ***********************/


        public DspFir()         //  constructor
        {
            // The ring is cleared first, then the defaults are loaded: PDF type, 1000 Hz sampling,
            // 40 Hz cut-off, 63 taps, manual dimension, no window.
            FEnabled = true;
            BeginThruFiltering();

           AutoCalcHsDim = false;

           FIRFilterType = DspCommon.TFilterType.ftPDF;
           FrqSampling = FIRFilterFreqSampling;
           FrqCutOff = FIRFilterFreqCutOff;
           HsArrayDim = FIRFilterHsArrayDim;
           
           DbBandRipple = FIRFilterDbBandRipple;
           DbAttenation = FIRFilterDbAttenation;
           NrmlBandWidth = FIRFilterNrmlBandWidth;

           if (AutoCalcHsDim == true)
              NrmlElimWidth = FIRFilterNrmlElimWidth;
           else
              NrmlElimWidth = FIRFilterNrmlElimWidth;

           HsWindowType = DspCommon.THsWindowType.hwNone;

           // One full design runs here, so IsReady is true as soon as construction ends.
           FSetupDone = FilterSetup();

        }

        /// <summary>
        /// Repairs out-of-range parameters in place instead of rejecting them; FilterSetup calls it
        /// first, and manual-mode CalcFilterConfigParameter calls it again at its end.
        /// </summary>
        public void ValidateFilterConfigParameter()         // validate filter configration
        {
            double freq_nyquist;

            // denominator judgement
            if (FrqSampling <= 0)
                FrqSampling = FIRFilterFreqSampling;

            // Nyquist frequency: the cut-off is held at or below it.
            freq_nyquist = FrqSampling / 2;

            if (FrqCutOff <= 0)
                FrqCutOff = FIRFilterFreqLowCutOff;

            // Example: Fs = 1000 and a 600 Hz cut-off give a cut-off of 500 Hz.
            if (FrqCutOff >= freq_nyquist)
                FrqCutOff = freq_nyquist;

            DbBandRipple = Math.Abs(DbBandRipple);

            // Ripple is forced to at least 6 dB, so 2 becomes 6 and -10 becomes 10.
            if (DbBandRipple < FIRFilterDbBandRipple)
                DbBandRipple = FIRFilterDbBandRipple;

            DbAttenation = Math.Abs(DbAttenation);
            NrmlElimWidth = Math.Abs(NrmlElimWidth);

            // A band width outside (0, E) is reset to half of E, e.g. E = 0.51 gives 0.255.
            if (NrmlBandWidth <= 0)
                NrmlBandWidth = NrmlElimWidth / 2;

            if (NrmlBandWidth >= NrmlElimWidth)
                NrmlBandWidth = NrmlElimWidth / 2;

            if (HsArrayDim <= 0 ) 
                HsArrayDim = FIRFilterHsArrayDim;

            // A dimension at or above the array size falls back to 63 rather than being clamped to
            // the maximum.
            if (HsArrayDim >= FIRHsArrayDimMax)
                HsArrayDim = FIRFilterHsArrayDim;

        }

        /// <summary>
        /// Turns the ripple and attenuation into a single width factor M, then uses M·Fs /
        /// (transition width in Hz) ≈ taps to derive the tap count from E (automatic) or E from the
        /// tap count (manual). With the defaults (6 dB, 26 dB), M ≈ 1.257.
        /// </summary>
        public void CalcFilterConfigParameter()             // calculate filter parameter
        {
            double wBandRipple;
            double wMetric;
            double wTheta;

            double wObsRipple;
            double wObsAttenation;

            double wNrmlElimWidth;

            int wHsArrayDim;

            // calcution of Two metrix PI parameter (Rabiner et.al. 1975)

            // initial ripple setting

            wBandRipple = Math.Abs(6) / 20.0;  // entity value rather than DB

            // Dividing dB by 20 gives log10 of the amplitude ratio, e.g. 6 dB becomes 0.3 and 26
            // dB becomes 1.3.
            wObsRipple = Math.Abs(DbBandRipple) / 20.0;
            wObsAttenation = Math.Abs(DbAttenation) / 20.0;

            // default ripple judge
            if (wObsRipple < wBandRipple)
            {
                wObsRipple = wBandRipple;
            }

            // Half of the ripple is used; 0.3 becomes 0.15.
            wObsRipple = wObsRipple / 2;  // according to Rabina 

            // calculation of metrix PI parameter
            double ripple_pow_val = (Math.Pow(10, wObsRipple) - 1) / (Math.Pow(10, wObsRipple) + 1);
            // Worked defaults: (10^0.15-1)/(10^0.15+1) ≈ 0.171 and 10^-1.3 ≈ 0.0501; the smaller
            // of the two, 0.0501, becomes the deviation.
            double atten_pow_val = Math.Pow(10, -wObsAttenation);

            if (ripple_pow_val < atten_pow_val)
                wMetric = ripple_pow_val;
            else
                wMetric = atten_pow_val;

            // The deviation converted back to dB: 0.0501 gives θ ≈ 26.0.
            wTheta = -20.0 * Math.Log10(wMetric);

            // Above 21 dB, M = (θ-7.95)/14.36, e.g. (26-7.95)/14.36 ≈ 1.257; at or below 21 dB, M
            // stays fixed at 0.9222.
            if (wTheta > 21.0)
                wMetric = (wTheta - 7.95) / 14.36;
            else
                wMetric = 0.9222;
                       

            // DSP formula with modified tau decision
            if (AutoCalcHsDim)
            {
                // Single-edge types use a transition of E·Fc Hz; band types subtract the band
                // width first and use (E-B)·Fc.
                if (FIRFilterType == DspCommon.TFilterType.ftCMB
                    || FIRFilterType == DspCommon.TFilterType.ftLPF
                    || FIRFilterType == DspCommon.TFilterType.ftHPF
                    || FIRFilterType == DspCommon.TFilterType.ftPDF)
                {
                    wNrmlElimWidth = NrmlElimWidth * FrqCutOff;
                }
                else
                {
                    wNrmlElimWidth = (NrmlElimWidth - NrmlBandWidth) * FrqCutOff;
                }

                // Example with the defaults in automatic mode: 0.51·40 = 20.4 Hz, 1.257·1000/20.4
                // + 1 ≈ 62.6, which truncates to 62.
                wHsArrayDim = (int)Math.Truncate(wMetric * FrqSampling / (wNrmlElimWidth) + 1.0);

                // An even count is raised to odd, e.g. 62 becomes 63.
                if (wHsArrayDim % 2 == 0)
                    wHsArrayDim = wHsArrayDim + 1;

                // Longer results are cut to the array size of 125.
                if (FIRHsArrayDimMax < wHsArrayDim)
                    wHsArrayDim = FIRHsArrayDimMax;

                HsArrayDim = wHsArrayDim;
            }
            else
            {
                // Manual example: 1.257·1000/63 ≈ 19.95 Hz, and dividing by Fc = 40 gives E ≈
                // 0.499.
                wNrmlElimWidth = wMetric * FrqSampling / HsArrayDim;

                if (FIRFilterType == DspCommon.TFilterType.ftCMB
                    || FIRFilterType == DspCommon.TFilterType.ftLPF
                    || FIRFilterType == DspCommon.TFilterType.ftHPF
                    || FIRFilterType == DspCommon.TFilterType.ftPDF)
                {
                    wNrmlElimWidth = (wNrmlElimWidth / FrqCutOff);
                }
                else
                {
                    wNrmlElimWidth = (wNrmlElimWidth / FrqCutOff + NrmlBandWidth);
                }

                NrmlElimWidth = wNrmlElimWidth;

                // Re-checks the parameters so that a band width that now reaches the new E is
                // reset to E/2.
                ValidateFilterConfigParameter();
            }


        }

        /// <summary>
        /// Rebuild order matters: validate, derive the dimension or E, compute the edges, fill
        /// HsArray, window it, then set the delay. Returns true on every path.
        /// </summary>
        public bool FilterSetup()         // filter setup main-routine
        {
            double wFreqCutOffStop;
            double wFreqCutOffPass;

            ValidateFilterConfigParameter();         // validate parameter if it is not
            CalcFilterConfigParameter();             // calculate filter dimension

            // Pass edge is Fc·(1-E/2) and stop edge is Fc·(1+E/2); with E ≈ 0.499 and Fc = 40 they
            // are about 30.0 Hz and 50.0 Hz.
            wFreqCutOffPass = (2 - NrmlElimWidth) * FrqCutOff / 2;
            wFreqCutOffStop = (1 + (1 + NrmlElimWidth)) * FrqCutOff / 2;

            // Keeps the pass edge, which the high-pass and band types use as their lower cut-off,
            // at 1 Hz or above.
            if (wFreqCutOffPass < FIRFilterFreqLowCutOff)
            {
                wFreqCutOffPass = FIRFilterFreqLowCutOff;
            }

            // Low-pass cuts at the stop edge and high-pass at the pass edge; the band types span
            // pass edge to stop edge; the comb uses the cut-off itself as the notch spacing.
            switch (FIRFilterType)
            {
                case (DspCommon.TFilterType.ftPDF):
                    CalcHsPDF(HsArrayDim);
                    break;
                case (DspCommon.TFilterType.ftLPF):
                    CalcHsLPF(HsArrayDim, FrqSampling, wFreqCutOffStop);
                    break;
                case (DspCommon.TFilterType.ftHPF):
                    CalcHsHPF(HsArrayDim, FrqSampling, wFreqCutOffPass);
                    break;
                case (DspCommon.TFilterType.ftBPF):
                    CalcHsBPF(HsArrayDim, FrqSampling, wFreqCutOffPass, wFreqCutOffStop);
                    break;
                case (DspCommon.TFilterType.ftBRF):
                    CalcHsBRF(HsArrayDim, FrqSampling, wFreqCutOffPass, wFreqCutOffStop);
                    break;
                case (DspCommon.TFilterType.ftCMB):
                    CalcHsCMB(HsArrayDim, FrqSampling, FrqCutOff);
                    break;
            }

            // The Kaiser branch of AdjustHsWindow does nothing, so a Kaiser choice leaves the
            // coefficients unchanged.
            DbKsrAlpha = DbAttenation;
            AdjustHsWindow(HsWindowType, HsArrayDim);

            // The comb's delay is half its D; a symmetric kernel's delay is its centre tap index.
            if (FIRFilterType == DspCommon.TFilterType.ftCMB)
            {
                NSamplingDelay = NCombDelay / 2.0;

            }
            else
            {
                NSamplingDelay = (double)(HsArrayDim - 1) / 2.0;
            }

            return true;
        }

        /// <summary>
        /// Fills sin(πn)/(πn) around the centre. For an odd tap count every offset n is a whole
        /// number, so all taps except the centre 1 are practically zero and the output is the input
        /// delayed by (taps-1)/2.
        /// </summary>
        public bool CalcHsPDF(int HsDim)           // simple peak hold filter which probabbly be used 
        {
            double wOmega;

            for (int i = 0; i < HsDim; i++)
            {
                // Offset from the centre: for 63 taps it runs from -31 to 31; for an even count it
                // runs over half-integers such as -0.5 and 0.5.
                wOmega = i - (HsDim - 1) / 2.0;
                if (wOmega != 0)
                {
                    wOmega = Math.PI * wOmega;

                    HsArray[i] = Math.Sin(wOmega) / wOmega;
                    
                }
                else
                    HsArray[i] = 1;
            }

            return true;
        }

        /// <summary>
        /// Ideal low-pass kernel m·sinc(m·n) with m = 2·Fc/Fs; the centre tap takes the limit value
        /// m.
        /// </summary>
        public bool CalcHsLPF(int HsDim, double FSampling, double FCutOff)      // low pass filter coeffient computation
        {
            int i;

            double wOmega;
            double wMetric;

            // Example: a 50 Hz edge at 1000 Hz sampling gives m = 0.1, which is also the centre
            // tap and the DC gain before windowing.
            wMetric = (2.0 * FCutOff) / FSampling;

            for (i = 0; i < HsDim; i++ )
            {
                wOmega = i - (HsDim - 1) / 2.0;            // readjustment for linear phaseshift

                if ( wOmega != 0 )
                {
                   wOmega = Math.PI * wOmega * wMetric;  // metrix => theta
                   HsArray[i] = wMetric * (Math.Sin(wOmega) / wOmega);
                }
                else
                    HsArray[i] = wMetric;
            }

            return true;
        }

        /// <summary>
        /// A unit impulse minus the low-pass kernel at the same edge, so the centre tap is 1-m and
        /// every other tap is the negated low-pass value.
        /// </summary>
        public bool CalcHsHPF(int HsDim, double FSampling, double FCutOff)      // high pass filter coeffient computation 
        {
            int i;
            double wOmega;
            double wOmega2;

            double wMetric;

            wMetric = (2.0 * FCutOff) / FSampling;

            for (i = 0; i < HsDim; i++)
            {
                wOmega = i - (HsDim - 1) / 2.0;

                if (wOmega != 0)
                {
                    wOmega = Math.PI * wOmega;
                    wOmega2 = wOmega * wMetric;

                    HsArray[i] = (Math.Sin(wOmega) / wOmega) - (wMetric * (Math.Sin(wOmega2) / wOmega2));
                }
                else
                    HsArray[i] = 1 - wMetric;
            }

            return true;

        }

        /// <summary>
        /// Difference of two low-pass kernels, one at the high edge and one at the low edge; the
        /// centre tap is mHi-mLo.
        /// </summary>
        public bool CalcHsBPF(int HsDim, double FSampling, double FCutOffLow, double FCutOffHigh)  // band pass filter coeffient computation 
        {
            int i;
            double wOmega;
            double wOmegaLowCut;
            double wOmegaHighCut;
            double wMetricLo;
            double wMetricHi;

            wMetricLo = (2.0 * FCutOffLow) / FSampling;
            wMetricHi = (2.0 * FCutOffHigh) / FSampling;

            for (i = 0; i < HsDim; i++)
            {
                wOmega = i - (HsDim - 1) / 2.0;

                if (wOmega != 0)
                {
                    wOmega = Math.PI * wOmega;
                    wOmegaLowCut = wOmega * wMetricLo;
                    wOmegaHighCut = wOmega *  wMetricHi;

                    HsArray[i] = (wMetricHi * (Math.Sin(wOmegaHighCut) / wOmegaHighCut))
                               - (wMetricLo * (Math.Sin(wOmegaLowCut) / wOmegaLowCut));
                }
                else
                {
                    HsArray[i] = wMetricHi - wMetricLo;
                }

            }

            return true;

        }
        /// <summary>
        /// A unit impulse minus the band-pass kernel, so the centre tap is 1-mHi+mLo.
        /// </summary>
        public bool CalcHsBRF(int HsDim, double FSampling, double FCutOffLow, double FCutOffHigh)    // band reject filter coeffient computation 
        {
            int i;
            double wOmega;
            double wOmegaLowCut;
            double wOmegaHighCut;
            double wMetricLo;
            double wMetricHi;

            wMetricLo = (2.0 * FCutOffLow) / FSampling;
            wMetricHi = (2.0 * FCutOffHigh) / FSampling;

            for (i = 0; i < HsDim; i++)
            {
                wOmega = i - (HsDim - 1) / 2.0;

                if (wOmega != 0)
                {
                    wOmega = Math.PI * wOmega;
                    wOmegaLowCut = wOmega * wMetricLo;
                    wOmegaHighCut = wOmega *  wMetricHi;

                    HsArray[i] = (Math.Sin(wOmega) / wOmega)
                                    - (wMetricHi * (Math.Sin(wOmegaHighCut) / wOmegaHighCut))
                                    + (wMetricLo * (Math.Sin(wOmegaLowCut) / wOmegaLowCut));
                }
                else
                {

                    HsArray[i] = 1 - wMetricHi + wMetricLo;
                }

            }

            return true;
        }

        /// <summary>
        /// Builds no kernel: all 125 coefficients are zeroed and only the delay D is kept, so the
        /// kernel filters would give zero output for this type.
        /// </summary>
        public bool CalcHsCMB(int HsDim, double FSampling, double FNotch)                     // comb fulter  coeffient computation
        {
            int i;
            int wDataCnt;

            for (i=0; i < FIRHsArrayDimMax ; i++)
            {
                HsArray[i] = 0;
            }

            // transform value obtained by comb notch

            wDataCnt = (int)Math.Truncate(FSampling / FNotch);

            // D = trunc(Fs/Fnotch), e.g. 1000/40 = 25. Validation keeps Fnotch at or below Fs/2,
            // so D is at least 2.
            NCombDelay = wDataCnt;

            return true;
        }

        /// <summary>
        /// Multiplies the first HsDimension coefficients by a window taken over i = 0..N-1. Because
        /// it scales in place, it must run once after each fresh kernel.
        /// </summary>
        public bool AdjustHsWindow(DspCommon.THsWindowType WindowType, int HsDimension)    // Weighting by window function
        {
            int i;
            int wDimension;

            wDimension = HsDimension - 1;

            double argument;
            double ii_aa;

            // With one tap or fewer the window span would be zero, so nothing is changed.
            if ( wDimension > 0 )
            {
                switch (WindowType)
                {
                    case (DspCommon.THsWindowType.hwKaiser):

                        break;

                    case (DspCommon.THsWindowType.hwHamming):

                        for (i = 0; i <= wDimension; i++)
                        {
                            // The argument runs from 0 to 2π, so these windows are symmetric and
                            // reach their minimum at both ends.
                            argument = (2 * (Math.PI / wDimension) * i);
                            HsArray[i] = HsArray[i] * (0.54 - 0.46 * Math.Cos(argument));
                        }

                        break;

                    case (DspCommon.THsWindowType.hwHanning):

                        for (i = 0; i <= wDimension; i++)
                        {
                            argument = (2 * (Math.PI / wDimension) * i);
                            HsArray[i] = HsArray[i] * (0.50 - 0.50 * Math.Cos(argument));
                        }

                        break;

                    case (DspCommon.THsWindowType.hwBlackman):

                        for (i = 0; i <= wDimension; i++)
                        {
                            argument = (2 * (Math.PI / wDimension) * i);
                            HsArray[i] = HsArray[i] * (0.42 - 0.5 * (Math.Cos(argument))
                                                           + 0.08 * Math.Cos(2 * argument));
                        }

                        break;

                    case (DspCommon.THsWindowType.hwBartlett):

                        for (i = 0; i <= wDimension; i++)
                        {
                            // Triangle in whole-number steps: with 63 taps, D' = 62 and i = 31
                            // give 31 and a factor of 1, while i = 0 gives 0. For an odd D', the
                            // integer halving moves the peak.
                            ii_aa = wDimension / 2 - Math.Abs(wDimension / 2 - i);
                            HsArray[i] = HsArray[i] * ((2.0 * ii_aa) / wDimension); // 2 is the degree of sum of y coordination when slope is up and slope is down                           
                        }
                        
                        break;
                }
            }

            return true;
        }

        /// <summary>
        /// Whole-block entry point: the comb goes to the delay-difference routine and every other
        /// type to the symmetric kernel routine.
        /// </summary>
        public bool BuffFiltering(double[] InArray, ref double[] OutArray, int ArgCnt)   // buffer filtering
        {
            if (FIRFilterType == DspCommon.TFilterType.ftCMB)
                return OddSymBuffFiltering(InArray, ref OutArray, ArgCnt);
            else
                return EvnSymBuffFiltering(InArray, ref OutArray, ArgCnt);
        }

        /// <summary>
        /// Applies y[i] = 0.5·(x[i]-x[i-D]) within one block, treating samples before the block as
        /// zero. Nothing is carried between calls, and it writes output only for the comb type.
        /// </summary>
        public bool OddSymBuffFiltering(double[] InArray, ref double[] OutArray, int ArgCnt)
        {
            int i;
            int wSampleCnt;

            bool wResult = FSetupDone;

            // A disabled filter leaves OutArray untouched and still reports the setup state.
            if (!FEnabled)  // by pass to filtering
                return wResult;

            if (wResult)   // ready to work
            {
                try
                {
                    if (FIRFilterType == DspCommon.TFilterType.ftCMB)
                    {
                        // Odd Sim implementation for CMB filter

                        if (NCombDelay <= ArgCnt)   // is valid number?
                        {
                            // The first min(D, count) outputs have no delayed partner and become
                            // half of the input.
                            wSampleCnt = NCombDelay;   // minimum sampleCnt or ArgCnt
                        }
                        else
                        {
                            wSampleCnt = ArgCnt;
                        }

                        for (i = 0; i < wSampleCnt; i++)          // initial value for smoothing digital filter echo
                        {
                            OutArray[i] = 0.5 * InArray[i];
                        }

                        // Example with D = 25: OutArray[30] = 0.5·(InArray[30]-InArray[5]).
                        for (i = wSampleCnt; i < ArgCnt; i++)
                        {
                            OutArray[i] = 0.5 * (InArray[i] - (InArray[i - NCombDelay]));
                        }
                    }

                }
                catch
                {
                    // An indexing fault, such as arrays shorter than ArgCnt, makes the call return
                    // false; output written before the fault stays.
                    wResult = false;
                }
                
            }

            return wResult;
        }

        /// <summary>
        /// Convolves one block with the symmetric kernel, starting from zero history on every call,
        /// so the first taps-1 outputs ramp up. Pairs of samples that share a coefficient are
        /// summed before multiplying.
        /// </summary>
        public bool EvnSymBuffFiltering(double[] InArray, ref double[] OutArray, int ArgCnt)
        {
            int i, j, k;
            int wDataCnt;

            int wDataCntMiddle;
            int wDataNearCnt;
            int wDataFarCnt;
            bool wIsOdd;

            bool wResult = FSetupDone;

            // Even Sym filter Kernel

            if (!FEnabled)  // by pass to filtering
                return wResult;

            if (wResult)
            {
                try
                {
                    wDataCnt = HsArrayDim - 1;

                    // With an odd tap count, the centre coefficient has no partner and is added
                    // once after the paired loop.
                    if ((HsArrayDim & 0x01) == 1)  // is (odd)
                        wIsOdd = true;
                    else
                        wIsOdd = false;

                    // Last pair index: 63 taps give 30, so 31 pairs plus the centre tap; 64 taps
                    // give 31, so 32 pairs.
                    wDataCntMiddle = (HsArrayDim / 2) - 1; // for loop max index

                    // Zeroes the tail of row 0, which BuffSample maps to indices -(taps-1)..-1;
                    // for 63 taps that is slots 63..124.
                    for (i = 0; i < (HsArrayDim - 1); i++)
                    {
                        BuffArray[0, FIRHsArrayDimMax - HsArrayDim + 1 + i] = 0; // initial value for smoothing digital filter begin
                    }

                    if (HsArrayDim < ArgCnt)    // valid number?
                        wDataCnt = HsArrayDim;   // minimum Hsdim or ArgCnt
                    else
                        wDataCnt = ArgCnt;

                    for (i = 0; i < wDataCnt; i++)   // initial value for smoothing digital filter begin
                    {
                        BuffArray[1, i] = InArray[i];
                    }

                    j = 0;


                    // j moves in step with i, so the newest sample used for output i is
                    // InArray[i].
                    for (i = 0; i < ArgCnt; i++)
                    {
                        OutArray[i] = 0;

                        // The output at index HsArrayDim-1 is the first with a full window of
                        // InArray; earlier outputs read the samples before InArray[0] from the
                        // zeroed history in row 0 of BuffArray. Near and far indices walk inward
                        // from both ends of the window, using coefficient symmetry to halve the
                        // multiplies: h[k]*(x[near]+x[far]).
                        if (i == HsArrayDim - 1)   // echo
                        {
                            wDataFarCnt = j;
                            wDataNearCnt = wDataFarCnt - (HsArrayDim - 1); // must be LE to index 'j'

                            for (k = 0; k <= wDataCntMiddle; k++)
                            {
                                OutArray[i] = OutArray[i] + (HsArray[k] * (InArray[wDataNearCnt] + InArray[wDataFarCnt]));
                                wDataNearCnt = wDataNearCnt + 1;
                                wDataFarCnt = wDataFarCnt - 1;
                            }

                            if (wIsOdd == true)
                            {
                                OutArray[i] = OutArray[i] + (HsArray[wDataCntMiddle + 1] * InArray[wDataNearCnt]);
                            }
                        }
                        else   // after echo
                        {
                            wDataFarCnt = j;
                            wDataNearCnt = wDataFarCnt - (HsArrayDim - 1); // must be LE to index 'j'

                            for (k = 0; k <= wDataCntMiddle; k++)
                            {
                                OutArray[i] = OutArray[i] + (HsArray[k] * (BuffSample(InArray, wDataNearCnt) + BuffSample(InArray, wDataFarCnt)));
                                wDataNearCnt = wDataNearCnt + 1;
                                wDataFarCnt = wDataFarCnt - 1;
                            }

                            if (wIsOdd == true)
                            {
                                OutArray[i] = OutArray[i] + (HsArray[wDataCntMiddle + 1] * BuffSample(InArray, wDataNearCnt));
                            }
                        }

                        j = j + 1;  // index of i=sampling
                    }
                }
                catch
                {
                    wResult = false;
                }

            }

            return wResult;
        }


        /// <summary>
        /// Maps a negative index onto the end of row 0, e.g. -1 becomes slot 124 and -62 becomes
        /// slot 63; non-negative indices read the block itself.
        /// </summary>
        private double BuffSample(double[] InArray, int Idx)   // history from row 0 for negative index
        {
            if (Idx < 0)
                return BuffArray[0, FIRHsArrayDimMax + Idx];
            return InArray[Idx];
        }

        /*********************
          thru filtering methods
        **********************/

        public bool BeginThruFiltering()                  // initialize thru filter
        {
            // Call before a new sample stream so that old samples do not leak into the first
            // outputs.
            for (var i=0; i < FIRHsArrayDimMax; i++)      // initial value for smoothing digital filter begin
            {
                RingArray[i] = 0;                         // clear ring array buffer
            }

            RingIdxPtr = 0;                              // ring array index
            RingLoPtr = 0;                               // ring array range
            RingHiPtr = 0;                               // ring array range

            // The upper bound is one past the last slot, so the ring always spans all 125 slots,
            // whatever the tap count.
            RingHiPtr = RingLoPtr + FIRHsArrayDimMax;    // ring array range

            return true;
        }

        /// <summary>
        /// Sample-by-sample entry point with the same type dispatch as BuffFiltering; both routines
        /// share RingArray and RingIdxPtr.
        /// </summary>
        public bool ThruFiltering(double InData, ref double OutData)      // thru filtering
        {
            if (FIRFilterType == DspCommon.TFilterType.ftCMB)
                return OddSymThruFiltering(InData, ref OutData);
            else
                return EvnSymThruFiltering(InData, ref OutData);
        }

        /// <summary>
        /// Stores the sample in the ring and outputs half the difference between it and the sample
        /// D calls back, wrapping once around the 125-slot ring.
        /// </summary>
        public bool OddSymThruFiltering(double InData, ref double OutData)
        {
            int k,delay_buff;
            bool wResult = FSetupDone;

            // odd sym filter kernel routine which is called by 'ThruFiltering'

            if (!FEnabled)  // by pass to filtering
                return wResult;

            if (wResult)
            {

                    RingArray[RingIdxPtr] = InData;

                    // Odd Filter for ftCMB
                    if (FIRFilterType == DspCommon.TFilterType.ftCMB)
                    {
                        k = RingIdxPtr;

                        // Example: k = 3 and D = 25 give -22, which wraps to slot 103.
                        delay_buff = k - NCombDelay;

                        if (delay_buff < RingLoPtr)                 // exceed hsdim::use same ring area as that of even sym filter
                            delay_buff = delay_buff + FIRHsArrayDimMax;

                        OutData = 0.5 * RingArray[k];            // initial value for smoothing digital filter

                        // If D exceeds the ring, the delayed sample cannot be held, so the output
                        // stays at half of the current input.
                        if (NCombDelay <= FIRHsArrayDimMax)   // is out-of range
                        {
                            OutData = 0.5 * (RingArray[k] - RingArray[delay_buff]);
                        }
                    }
                      
                    // addjust index pointer by ring buffer
                    RingIdxPtr = RingIdxPtr + 1;

                    // The write slot wraps from 124 back to 0.
                    if (RingHiPtr <= RingIdxPtr)   // is exceeded?
                        RingIdxPtr = 0;
            }

            return wResult;
        }

        /// <summary>
        /// Stores the new sample, then sums coefficient·(oldest+newest) pairs, moving inward from
        /// both ends of the last taps samples in the ring. Until taps-1 samples have arrived, the
        /// ring's cleared or stale slots fill the window.
        /// </summary>
        public bool EvnSymThruFiltering(double InData, ref double OutData)
        {
            int i, k, j;
            int DataCntMiddle;// limit of loop
            bool IsCntOdd;  // parity of Hsdim

            bool wResult = FSetupDone;

            // Even Sym filter Kernel

            if (!FEnabled)  // by pass to filtering
                return wResult;

            if (wResult)
            {
                if ((HsArrayDim & 1) == 1)  // parity decision
                    IsCntOdd =true;
                else
                    IsCntOdd = false;

                DataCntMiddle=(HsArrayDim/2)-1; // loop limit

                RingArray[RingIdxPtr] = InData;


                OutData = 0;
                k = RingIdxPtr;
                // Oldest sample in the window: with 63 taps and k = 5, j = -57, which wraps to
                // slot 68.
                j = k - (HsArrayDim - 1);

                if (j < RingLoPtr)     // exceed hsdim
                    j = j + FIRHsArrayDimMax;

                for (i = 0; i <= DataCntMiddle; i++)    // date assoc ing and sumation
                {
                    OutData = OutData + (HsArray[i] * (RingArray[j] + RingArray[k]));
                    j = j + 1;

                    // j moves forward and wraps from 125 to 0; k moves backward and wraps from 0
                    // to 124.
                    if (RingHiPtr <= j)    // ring array index is out_of_range
                        j = RingLoPtr;

                    if (k <= RingLoPtr)    // ring array index is out_of_range
                        k = RingHiPtr;

                    k = k - 1;
                }

                if (IsCntOdd == true)       // for odd data
                {
                    // After the loop, j has reached the centre sample of the window, which pairs
                    // with the centre coefficient.
                    OutData = OutData + (HsArray[DataCntMiddle + 1] * RingArray[j]);
                 }

                // offset the index
                RingIdxPtr = RingIdxPtr + 1;

                // Advances the write slot for the next call, wrapping back to the lower bound.
                if (RingHiPtr <= RingIdxPtr)      // round check
                    RingIdxPtr = RingLoPtr;
            }

            return wResult;

        }

        // filter application support

        public bool FilterCharacter(DspCommon.TFCharType FCharType, ref double[] DataArray)     // measurement of filter characteristic
        {

            // Copies the coefficients into a zero-padded 512-point frame and transforms it;
            // DataArray must hold at least 256 values, which are zeroed first.
            double[] wFFTReArray = new double[512];
            double[] wFFTImArray = new double[512];

            int wFFTCnt;

            int i;

            // initial value of char_array
            for (i = 0; i < CHAR_ARRAYMAX; i++)
                DataArray[i] = 0;

            // rearrange measurement point for maintaining some reasonable validity
            wFFTCnt = 512;         // FFT

            // The comb response is built straight from its difference equation y = 0.5*(x[n] -
            // x[n-D]): +0.5 at lag 0 and -0.5 at lag NCombDelay. HsArray is all zero for this
            // type. A lag of 512 or more wraps modulo the transform length, which gives the same
            // sampled response.
            if (FIRFilterType == DspCommon.TFilterType.ftCMB)
            {
                // FFT SIM
                wFFTReArray[0] = 0.5;                                  // odd sym
                wFFTReArray[NCombDelay % wFFTCnt] += -0.5;             // odd sym
            }
            else
            {
                // EVN SIM
                for (i = 0; i < HsArrayDim; i++)                       // even
                {
                    wFFTReArray[i] = HsArray[i];
                }
            }

            // Results are read back from the same two arrays as real and imaginary parts.
            Dspfft.Nfft(ref wFFTReArray, ref wFFTImArray, wFFTCnt);

            // Group delay is the phase curve differenced in place, so its phase must be computed
            // first.
            switch(FCharType)
            {
                case (DspCommon.TFCharType.fcAttenation):

                    CalcAttenation(wFFTReArray, wFFTImArray, ref DataArray);
                    break;

                case (DspCommon.TFCharType.fcPhaseShift):

                    CalcPhaseShift(wFFTReArray, wFFTImArray, ref DataArray);
                    break;

                case (DspCommon.TFCharType.fcGroupDelay):

                    CalcPhaseShift(wFFTReArray, wFFTImArray, ref DataArray);      // re. get phase shift
                    CalcGroupDelay(wFFTCnt, ref DataArray);
                    break;
            }
            return true;
        }

        /// <summary>
        /// Magnitude of each of the first 256 bins in dB; a magnitude of 0.5 gives about -6.02 dB.
        /// </summary>
        public void CalcAttenation(double[] FFTReArray, double[] FFTImArray, ref double[] AttnArray)     // dB chart of fitler attenuation
        {
            int i;
            double closed_lim;

            closed_lim = 1E-8;

            for (i = 0; i < CHAR_ARRAYMAX; i++)
            {
                AttnArray[i] = Math.Sqrt(Math.Pow(FFTReArray[i], 2) + Math.Pow(FFTImArray[i], 2));

                // Clipping at 1e-8 puts a floor of -160 dB on the result and avoids taking the
                // logarithm of zero.
                if (AttnArray[i] < closed_lim)
                    AttnArray[i] = closed_lim;                      //クリップ

                AttnArray[i] = 20 * Math.Log10(AttnArray[i]);
            }
        }

        /// <summary>
        /// Builds a running phase from 0 at bin 0 by adding each bin-to-bin change in atan2 after
        /// folding it by π.
        /// </summary>
        public void CalcPhaseShift(double[] FFTReArray, double[] FFTImArray, ref double[] PhaseArray)   // radized chart of phase chart
        {
            int i;
            double lOldvalStd;
            double lOldvalRad;
            double lNewvalStd;
            double lAdjusted;

            const double RadHalf = (Math.PI / 2.0);
            const double RadFull = (2.0 * Math.PI);

            // The reference for bin 1 is -π/2 when the DC real part is exactly zero, otherwise 0.
            if (FFTReArray[0] == 0)
                lOldvalRad = -RadHalf;
            else
                lOldvalRad = 0;

            PhaseArray[0] = 0;

            for (i = 1; i < CHAR_ARRAYMAX; i++)
            {
                lOldvalStd = lOldvalRad;
                lNewvalStd = Math.Atan2(FFTImArray[i], FFTReArray[i]);
                lOldvalRad = lNewvalStd;
                lAdjusted = lNewvalStd - lOldvalStd;

                // A step above π/2 loses π up to twice, e.g. 5.9 gives 2.76 and then -0.38; a step
                // below -π gains π once.
                if (lAdjusted > (RadHalf))
                    lAdjusted = lAdjusted - RadFull / 2;

                if (lAdjusted > (RadHalf))
                    lAdjusted = lAdjusted - RadFull / 2;

                if (lAdjusted < (-RadFull / 2))
                    lAdjusted = lAdjusted + RadFull / 2;

                // Accumulates the steps, so a linear-phase kernel gives a straight line through 0.
                PhaseArray[i] = PhaseArray[i-1] + lAdjusted;
            }

        }
        /// <summary>
        /// Turns each phase step into a delay in samples: (phase[i]-phase[i+1])·(512/2)/π. For 63
        /// taps, steps of about -0.38 rad give about 31 samples, matching SamplingDelay.
        /// </summary>
        public void CalcGroupDelay(int Sampling, ref double[] DelayArray)   // group delay chart of filter
        {
            int i;

            // differential attenuation(finite sampling)

            double wPhaseShift;

            wPhaseShift = 0;

            for (i = 0; i <= CHAR_ARRAYMAX - 2; i++)
            {
                wPhaseShift = DelayArray[i];
                DelayArray[i] = wPhaseShift - DelayArray[i + 1];
                DelayArray[i] = DelayArray[i] * (Sampling / 2) / Math.PI;
            }

            // wPhaseShift still holds the original phase of point 254, so the last point repeats
            // the delay computed for point 254.
            i = CHAR_ARRAYMAX - 1;

            DelayArray[i] = wPhaseShift - DelayArray[i];
            DelayArray[i] = DelayArray[i] * (Sampling / 2) / Math.PI;

        }

    }
}
