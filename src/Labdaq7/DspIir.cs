/*
 * Designs and runs a chain of up to fifteen first- and second-order IIR sections. A Butterworth,
 * Chebyshev-ripple or inverse-ripple low-pass prototype is built in s, rescaled into a low-pass,
 * high-pass, band-pass or band-reject response, and bilinear-transformed into digital
 * coefficients. For fcBiquad2P it is then split by partial fractions into a parallel bank. Most
 * design setters rerun FilterSetup when their value changes, and FilterSetup runs its stages in a
 * fixed order because each one rewrites HsTransArray in place. HsTransArray holds s coefficients
 * during design, z^-1 coefficients afterwards and the z1/z2 memory used by the filtering methods.
 * FilterCharacter samples the finished coefficients to report attenuation, unwrapped phase or
 * group delay.
 */
using System;

namespace Labdaq7
{
    /// <summary>
    /// One instance holds both the designed coefficients and the running filter memory, so
    /// sample-by-sample calls on one instance form one continuous stream.
    /// </summary>
    class DspIir
    {
        //XSystem constants
        public const int IIRHsArrayDimMin = 2;
        public const int IIRHsArrayDimMax = 30;
        /// <summary>
        /// Floor for magnitudes in CalcAttenation, where it gives a -160 dB minimum. It is also the
        /// near-zero test for denominators in CalcFractionalCoeff.
        /// </summary>
        public const double SysMinimumValue = 0.00000001;

        /// <summary>
        /// Design defaults loaded by the constructor. ValidateFilterConfigParameter also uses some
        /// as fallbacks: 1000 Hz replaces a non-positive sampling rate, 1 Hz a non-positive cutoff,
        /// and ripple is raised to at least 1 dB.
        /// </summary>
        public const double IIRFilterFreqSampling  =  1000.0;
        public const double IIRFilterFreqLowCutOff =     1.0;
        public const double IIRFilterFreqCutOff    =    40.0;
        public const int    IIRFilterDbBandRipple  =     1;
        public const int    IIRFilterDbAttenation  =    26;
        /// <summary>
        /// Widths are fractions of the cutoff frequency. With a 40 Hz cutoff, 0.250 puts edges at
        /// 30 and 50 Hz, and 0.510 puts them at 19.6 and 60.4 Hz.
        /// </summary>
        public const double IIRFilterNrmlBandWidth = 0.250;
        public const double IIRFilterNrmlElimWidth = 0.510;

        /// <summary>
        /// FSetupDone stores what the last FilterSetup returned; the filtering methods return it
        /// and skip work when it is false. When FEnabled is false those methods return at once
        /// without writing any output.
        /// </summary>
        private bool FSetupDone;
        private bool FEnabled;

        /// <summary>
        /// Design selections. A change to any of them through its property reruns FilterSetup.
        /// </summary>
        private DspCommon.TFilterConfig IIRFilterConfig;
        private DspIir.TFilterShape IIRFilterShape;
        private DspCommon.TFilterType IIRFilterType;

        private double FrqSampling;
        private double FrqCutOff;

        private int DbBandRipple;
        private int DbAttenation;

        private double NrmlBandWidth;
        private double NrmlElimWidth;

        /// <summary>
        /// When HsArrayDimPreferred is true, CalcFilterConfigParameter returns early and the order
        /// set through FilterDim is kept instead of being estimated. HsArrayDimension is the raw
        /// stored order; code reads it through HsArrayDim, which evens it for band filters.
        /// </summary>
        private bool HsArrayDimPreferred;
        private int HsArrayDimension;

        /// <summary>
        /// Per-section denominator roots (in z^-1), multiplicity counts and residues, filled only
        /// while converting to the parallel fcBiquad2P form.
        /// </summary>
        private TIIRComplex[] ComplexArray = new TIIRComplex[IIRHsArrayDimMax / 2];
        /// <summary>
        /// Section coefficients and filter memory. For an odd order, entry 0 is a first-order
        /// section and each later entry holds two orders.
        /// </summary>
        public TIIRHsTrans[] HsTransArray = new TIIRHsTrans[IIRHsArrayDimMax / 2];
        /// <summary>
        /// Scale applied to the input before the sections. In parallel form it becomes the constant
        /// (direct) term added to the section outputs.
        /// </summary>
        private double HsTransGain;

        public enum TFilterShape
        {
            fsButterworth,
            fsNChebyshev,
            fsIChebyshev
        }

        /// <summary>
        /// Scratch record for one section's partial-fraction split. So* are its two roots, SCnt*
        /// how many stored roots equal each one, and Co* the residues. Realize2PTransferFunction
        /// overwrites So* with residue-times-root products.
        /// </summary>
        public struct TIIRComplex
        {
            public int SCnt1;
            public int SCnt2;
            public double SoRe1;
            public double SoIm1;
            public double SoRe2;
            public double SoIm2;
            public double CoRe1;
            public double CoIm1;
            public double CoRe2;
            public double CoIm2;
        }

        /// <summary>
        /// During design, a_k and b_k multiply s^k of the numerator and denominator. After
        /// BiLinearSZTransform they multiply z^-k, with b0 normalized to 1. z1 and z2 are the two
        /// delay states used by the filtering methods.
        /// </summary>
        public struct TIIRHsTrans
        {
            public double a0;
            public double a1;
            public double a2;
            public double b0;
            public double b1;
            public double b2;
            public double z1;
            public double z2;
        }

        /// <summary>
        /// The getter clears bit 0 for band-pass and band-reject types, so a stored 9 reads as 8
        /// and their sections are all second order. The setter stores without clamping; the design
        /// steps use it internally.
        /// </summary>
        public int HsArrayDim
        {
            get
            {
                DspCommon.TFilterType FilterType = this.IIRFilterType;
                switch (FilterType)
                {
                    case DspCommon.TFilterType.ftBPF:
                    case DspCommon.TFilterType.ftBRF:
                        {
                            return (int)(HsArrayDimension & 0xFFFFFFFE);
                        }
                    default:
                        {
                            return HsArrayDimension;
                        }
                }
            }
            set
            {
                this.HsArrayDimension = value;
            }
        }

        /// <summary>
        /// Reports the last FilterSetup result. FilterSetup returns true on every path, so this
        /// reads true from construction onward; assignments are ignored.
        /// </summary>
        public bool IsReady// read-only
        {
            get
            {
                return FSetupDone;
            }
            set
            {
            }
        }

        /// <summary>
        /// Switching this does not redesign or clear memory. While it is false, filtering calls
        /// leave their outputs unchanged.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return FEnabled;
            }
            set
            {
                FEnabled = value;
            }
        }

        /// <summary>
        /// The redesign is needed because fcBiquad2P rewrites the coefficients into parallel form.
        /// FilterSetup starts from a cleared array, so switching back to fcBiquad2D rebuilds the
        /// cascade from scratch.
        /// </summary>
        public DspCommon.TFilterConfig FilterConfig
        {
            get
            {
                return IIRFilterConfig;
            }
            set
            {
                if (value != this.IIRFilterConfig)
                {
                    this.IIRFilterConfig = value;
                    this.FSetupDone = FilterSetup();
                }
            }
        }

        public DspIir.TFilterShape FilterShape
        {
            get
            {
                return this.IIRFilterShape;
            }
            set
            {
                if (value != this.IIRFilterShape)
                {
                    this.IIRFilterShape = value;
                    this.FSetupDone = FilterSetup();
                }
            }
        }

        public DspCommon.TFilterType FilterType
        {
            get
            {
                return this.IIRFilterType;
            }
            set
            {
                // Only the four listed types are accepted. Any other value is dropped silently and
                // the previous type and design stay in place.
                switch (value)
                {
                    case DspCommon.TFilterType.ftLPF:
                    case DspCommon.TFilterType.ftHPF:
                    case DspCommon.TFilterType.ftBPF:
                    case DspCommon.TFilterType.ftBRF:
                        {
                            if (value != this.IIRFilterType)
                            {
                                this.IIRFilterType = value;
                                this.FSetupDone = FilterSetup();
                            }

                            break;
                        }
                }
            }
        }

        public double FreqSampling
        {
            get { return this.FrqSampling; }
            set
            {
                if (value != this.FrqSampling)
                {
                    // ValidateFilterConfigParameter may change the field during the redesign, so
                    // reading the property back can differ from the assignment. For example, 0
                    // reads back as 1000.
                    this.FrqSampling = value;
                    this.FSetupDone = FilterSetup();
                }
            }
        }

        public double FreqCutOff
        {
            get
            {
                return this.FrqCutOff;
            }
            set
            {
                if (value != this.FrqCutOff)
                {
                    // The redesign clamps the stored cutoff to the Nyquist frequency. With 1000 Hz
                    // sampling, an assignment of 700 reads back as 500.
                    this.FrqCutOff = value;
                    this.FSetupDone = FilterSetup();
                }
            }

        }

        public bool FilterDimPreferred
        {
            get
            {
                return this.HsArrayDimPreferred;
            }
            set
            {
                if (value != this.HsArrayDimPreferred)
                {
                    // Turning this on reruns the design with whatever order is currently stored.
                    // That is the last estimate until FilterDim is assigned.
                    this.HsArrayDimPreferred = value;
                    this.FSetupDone = FilterSetup();
                }
            }
        }

        /// <summary>
        /// Same evening rule as HsArrayDim: a band filter stored at 7 runs as 6.
        /// </summary>
        public int FilterDim
        {
            get
            {
                DspCommon.TFilterType FilterType = this.IIRFilterType;
                switch (FilterType)
                {
                    case DspCommon.TFilterType.ftBPF:
                    case DspCommon.TFilterType.ftBRF:
                        {
                            return (int)(this.HsArrayDimension & 0xFFFFFFFE);
                        }
                    default:
                        {
                            return this.HsArrayDimension;
                        }
                }
            }
            set
            {
                // The assignment is ignored unless FilterDimPreferred is true, so set that flag
                // first. Values are clamped to 2..30, so 1 becomes 2 and 40 becomes 30.
                if (!this.HsArrayDimPreferred)
                {
                    return;
                }

                if (value < IIRHsArrayDimMin)
                {
                    value = IIRHsArrayDimMin;
                }

                if (value > IIRHsArrayDimMax)
                {
                    value = IIRHsArrayDimMax;
                }

                if (value != this.HsArrayDimension)
                {
                    this.HsArrayDimension = value;
                    this.FSetupDone = FilterSetup();
                }
            }
        }

        public int BandRipple
        {
            get
            {
                return this.DbBandRipple;
            }
            set
            {
                if (value != this.DbBandRipple)
                {
                    // Ripple feeds the order estimate and the Butterworth and ripple prototypes;
                    // validation makes it at least 1 dB.
                    this.DbBandRipple = value;
                    this.FSetupDone = FilterSetup();
                }
            }
        }

        public int Attenation
        {
            get
            {
                return this.DbAttenation;
            }
            set
            {
                if (value != this.DbAttenation)
                {
                    // Attenuation feeds the order estimate and the inverse-ripple prototype.
                    // Validation stores its absolute value.
                    this.DbAttenation = value;
                    this.FSetupDone = FilterSetup();
                }
            }
        }

        public double BandWidth
        {
            get
            {
                return this.NrmlBandWidth;
            }
            // A band-width change only triggers a redesign for band-pass and band-reject filters,
            // and for inverse-ripple designs. Other cases pick it up on the next redesign.
            set
            {
                if (value != this.NrmlBandWidth)
                {
                    this.NrmlBandWidth = value;
                    DspCommon.TFilterType FilterType = this.IIRFilterType;
                    switch (FilterType)
                    {
                        case DspCommon.TFilterType.ftBPF:
                        case DspCommon.TFilterType.ftBRF:
                            {
                                this.FSetupDone = FilterSetup();
                                break;
                            }
                        default:
                            {
                                if (this.IIRFilterShape == TFilterShape.fsIChebyshev)
                                {
                                    this.FSetupDone = FilterSetup();
                                }
                                break;
                            }
                    }
                }
            }
        }
        public double ElimWidth
        {
            get
            {
                return this.NrmlElimWidth;
            }
            set
            {
                if (value != this.NrmlElimWidth)
                {
                    // Unlike BandWidth, every change here reruns the design. Validation may shrink
                    // the value so the upper edge stays below Nyquist.
                    this.NrmlElimWidth = value;
                    this.FSetupDone = FilterSetup();
                }
            }
        }

        // Summary: object constructor

        public DspIir()
        {
            // Fields are set directly, not through the properties, so the design runs only once,
            // at the end. BeginThruFiltering runs while HsArrayDimension is still 0, so it clears
            // nothing; FilterSetup clears the memory anyway. The defaults estimate a 9th-order
            // Butterworth low-pass at 40 Hz.
            this.FEnabled = true;
            this.BeginThruFiltering();

            this.IIRFilterConfig = DspCommon.TFilterConfig.fcBiquad2D;
            this.IIRFilterShape = TFilterShape.fsButterworth;
            this.IIRFilterType = DspCommon.TFilterType.ftLPF;

            this.FrqSampling = IIRFilterFreqSampling;
            this.FrqCutOff = IIRFilterFreqCutOff;

            this.HsArrayDimPreferred = false;
            this.DbBandRipple = IIRFilterDbBandRipple;
            this.DbAttenation = IIRFilterDbAttenation;

            this.NrmlBandWidth = IIRFilterNrmlBandWidth;
            this.NrmlElimWidth = IIRFilterNrmlElimWidth;

            this.FSetupDone = FilterSetup();
        }

        //Summary: check and change correct value of FilterInfo variable

        public void ValidateFilterConfigParameter()
        {
            // Repairs the stored fields in place before each design. Later steps rely on a
            // positive sampling rate, a cutoff no higher than Nyquist, and a band width below the
            // elimination width.
            double lFilterMax;

            if (this.FrqSampling <= 0)
            {
                this.FrqSampling = DspIir.IIRFilterFreqSampling;
            }

            // Nyquist limit: 500 Hz at the default 1000 Hz sampling rate.
            lFilterMax = (double)this.FrqSampling / 2.0;

            if (this.FrqCutOff <= 0)
            {
                this.FrqCutOff = DspIir.IIRFilterFreqLowCutOff;
            }

            if (this.FrqCutOff >= lFilterMax)
            {
                this.FrqCutOff = lFilterMax;
            }

            // Negative ripple is flipped and values under 1 dB are raised: -3 becomes 3 and 0
            // becomes 1.
            this.DbBandRipple = Math.Abs(this.DbBandRipple);

            if (this.DbBandRipple < DspIir.IIRFilterDbBandRipple)
            {
                this.DbBandRipple = DspIir.IIRFilterDbBandRipple;
            }

            this.DbAttenation = Math.Abs(this.DbAttenation);

            this.NrmlElimWidth = Math.Abs(this.NrmlElimWidth);
            // Keeps the upper outer edge, cutoff*(1+width), at or below Nyquist. For example, fc
            // 400 Hz at 1000 Hz sampling gives 400*1.51 = 604, so the width becomes (500-400)/400
            // = 0.25.
            if (this.FrqCutOff * (1 + this.NrmlElimWidth) >= lFilterMax)
            {
                this.NrmlElimWidth = (lFilterMax - this.FrqCutOff) / this.FrqCutOff;
            }

            // The band width must lie strictly between 0 and the elimination width, otherwise it
            // is halved from it. In the example above, 0.25 is not below 0.25, so the band width
            // becomes 0.125.
            if ((this.NrmlBandWidth <= 0) || (this.NrmlBandWidth >= this.NrmlElimWidth))
            {
                this.NrmlBandWidth = this.NrmlElimWidth / 2;
            }
        }

        //Summary: calculate necessary parameters
        public void CalcFilterConfigParameter()
        {
            // Estimates the order from the edges, ripple and attenuation, then stores it through
            // HsArrayDim. A preferred dimension skips all of this.
            if (this.HsArrayDimPreferred)
            {
                return;
            }

            double lDbAttenation;
            double lDbBandRipple;
            double lRpChebyshev;
            double lFrqSampling;
            double lFrqCutOff;
            double lEmCutOff;
            double lEmInverse;
            double lTrCutOff;
            double lEmUpper;
            double lTrUpper;
            double lEmLower;
            double lTrLower;
            double lFilterMul;
            double lTransitionFactor;
            double lFilterRatio;

            // Converts hertz to half the digital angle, so tan of the result is the prewarped
            // frequency divided by 2*fs. That factor cancels in every ratio below. 40 Hz at 1000
            // Hz gives 0.1257 rad.
            lFrqSampling = (double)Math.PI / this.FrqSampling;
            lFrqCutOff = (double)lFrqSampling * (double)this.FrqCutOff;

            // For band-reject, the band width gives the stop edges and the elimination width gives
            // the pass edges; the other types use them the other way round. The defaults give pass
            // edges at 30/50 Hz and stop edges at 19.6/60.4 Hz.
            if (this.IIRFilterType == DspCommon.TFilterType.ftBRF)
            {
                lEmLower = lFrqSampling * (1 - this.NrmlBandWidth) * (double)this.FrqCutOff;
                lEmUpper = lFrqSampling * (1 + this.NrmlBandWidth) * (double)this.FrqCutOff;
                lTrLower = lFrqSampling * (1 - this.NrmlElimWidth) * (double)this.FrqCutOff;
                lTrUpper = lFrqSampling * (1 + this.NrmlElimWidth) * (double)this.FrqCutOff;
            }
            else
            {
                lTrLower = lFrqSampling * (1 - this.NrmlBandWidth) * (double)this.FrqCutOff;
                lTrUpper = lFrqSampling * (1 + this.NrmlBandWidth) * (double)this.FrqCutOff;
                lEmLower = lFrqSampling * (1 - this.NrmlElimWidth) * (double)this.FrqCutOff;
                lEmUpper = lFrqSampling * (1 + this.NrmlElimWidth) * (double)this.FrqCutOff;
            }

            // lTrCutOff is the squared geometric centre of the pass edges. lEmInverse mirrors the
            // upper stop edge through that centre. The swap keeps the larger value in lEmCutOff,
            // the stop edge nearer the centre. Defaults: 0.0945*0.1584 = 0.01497, lower stop tan
            // 0.0617, mirrored upper 0.0780, so they swap.
            lTrCutOff = Math.Tan(lTrLower) * Math.Tan(lTrUpper);
            lEmCutOff = Math.Tan(lEmLower);
            lEmInverse = lTrCutOff / Math.Tan(lEmUpper);

            if (lEmCutOff < lEmInverse)
            {
                lFilterMul = lEmCutOff;
                lEmCutOff = lEmInverse;
                lEmInverse = lFilterMul;
            }

            // The transition factor k is the pass-to-stop edge ratio of the equivalent low-pass,
            // below 1 for sensible edges. Default low-pass: tan(0.1257)/tan(0.1898) =
            // 0.1263/0.1921 = 0.658.
            switch (this.IIRFilterType)
            {
                case DspCommon.TFilterType.ftHPF:
                    {
                        lTransitionFactor = Math.Tan(lEmLower) / Math.Tan(lFrqCutOff);
                        break;
                    }
                case DspCommon.TFilterType.ftBPF:
                    {
                        lTransitionFactor = lEmCutOff * (Math.Tan(lTrUpper) - Math.Tan(lTrLower))
                            / (lTrCutOff - lEmCutOff * lEmCutOff);
                        break;
                    }
                case DspCommon.TFilterType.ftBRF:
                    {
                        lTransitionFactor = (lTrCutOff - lEmInverse * lEmInverse)
                            / (lEmInverse * (Math.Tan(lTrUpper) - Math.Tan(lTrLower)));
                        break;
                    }
                default:
                    {
                        lTransitionFactor = Math.Tan(lFrqCutOff) / Math.Tan(lEmUpper);
                        break;
                    }
            }

            lDbAttenation = Math.Abs(1) / 10;
            // Decibels are divided by 10 so that 10^x gives the power ratio; 1 dB ripple becomes
            // 0.1 and 26 dB attenuation becomes 2.6.
            lDbBandRipple = Math.Abs(this.DbBandRipple) / 10.0;
            lRpChebyshev = Math.Abs(this.DbAttenation) / 10.0;

            if (lDbBandRipple < lDbAttenation)
            {
                lDbBandRipple = lDbAttenation;
            }

            // The discrimination ratio is sqrt((10^(Rp/10)-1)/(10^(As/10)-1)). Defaults:
            // sqrt(0.2589/397.1) = 0.0255.
            lFilterRatio = Math.Sqrt((Math.Pow(10, lDbBandRipple) - 1) / (Math.Pow((double)10, lRpChebyshev) - 1))
;
            switch (this.IIRFilterShape)
            {
                case DspIir.TFilterShape.fsNChebyshev:
                case DspIir.TFilterShape.fsIChebyshev:
                    {
                        // Ripple shapes use n = acosh(1/ratio)/acosh(1/k), with acosh in its log
                        // form. Defaults: 4.361/0.980 = 4.45.
                        lFilterMul = Math.Log(1 / lFilterRatio + Math.Sqrt(1 / (lFilterRatio * lFilterRatio) - 1))
                            / Math.Log(1 / lTransitionFactor + Math.Sqrt(1 / (lTransitionFactor * lTransitionFactor) - 1));
                        break;
                    }
                default:
                    {
                        // Smooth response: n = log(ratio)/log(k). The ripple shapes use the
                        // inverse hyperbolic cosine form above.
                        lFilterMul = Math.Log10(lFilterRatio) / Math.Log10(lTransitionFactor);
                        break;
                    }
            }
            // The fractional order is rounded up: Butterworth defaults give 8.76 and become 9; the
            // ripple shapes give 4.45 and become 5.
            HsArrayDim = (int)Math.Ceiling(lFilterMul);

            switch (this.IIRFilterType)
            {
                case DspCommon.TFilterType.ftBPF:
                case DspCommon.TFilterType.ftBRF:
                    {
                        // Band filters need two orders per prototype order, so a prototype of 5
                        // becomes 10 and the getter keeps the result even.
                        this.HsArrayDim = 2 * this.HsArrayDim;
                        break;
                    }
            }

            // A non-positive estimate falls back to the maximum of 30. Anything above 30 is
            // capped, so a band prototype of 16 (32) becomes 30.
            if (this.HsArrayDim <= 0)
            {
                this.HsArrayDim = IIRHsArrayDimMax;
            }

            if (this.HsArrayDim > IIRHsArrayDimMax)
            {
                this.HsArrayDim = IIRHsArrayDimMax;
            }
        }

        // Summary: calculate primary LPF of Butterworth type
        public void CalcPrimaryLPFButterworth()
        {
            // Builds the normalized Butterworth low-pass in s, one section per entry. lFilterDim
            // is the prototype order, half the stored order for band filters. For them lHsBoostDim
            // is 2, leaving a free entry after each biquad for the band conversion to split into.
            int lctrl;
            int lIndex;
            int lFilterDim;
            int lHsBoostDim;
            double lDbBandRipple;
            double lRpParameter;
            double lFrqCutOff;

            switch (this.IIRFilterType)
            {
                case DspCommon.TFilterType.ftBPF:
                case DspCommon.TFilterType.ftBRF:
                    {
                        lFilterDim = this.HsArrayDim / 2;
                        lHsBoostDim = 2;
                        break;
                    }
                default:
                    {
                        lFilterDim = this.HsArrayDim;
                        lHsBoostDim = 1;
                        break;
                    }
            }

            // The radius is r = eps^(-1/N) with eps = sqrt(10^(R/10)-1), which puts the ripple
            // level at unit frequency. For 1 dB and N = 9, eps is 0.509 and r is 1.078. The pole
            // angle step is pi/(2N).
            lDbBandRipple = Math.Abs(this.DbBandRipple) / 10.0;
            lRpParameter =
                Math.Pow(Math.Sqrt(Math.Pow((double)10, lDbBandRipple) - 1), -1.0 / (double)lFilterDim);
            lFrqCutOff = (double)Math.PI / (2 * lFilterDim);
            this.HsTransGain = 1.0;
            lIndex = 0;

            // An odd order starts with r/(s + r) in entry 0; the remaining even count is handled
            // as pole pairs.
            if (lFilterDim % 2 == 1)
            {
                this.HsTransArray[lIndex].a0 = lRpParameter;
                this.HsTransArray[lIndex].a1 = 0.0;
                this.HsTransArray[lIndex].a2 = 0.0;
                this.HsTransArray[lIndex].b0 = this.HsTransArray[lIndex].a0;
                this.HsTransArray[lIndex].b1 = 1.0;
                this.HsTransArray[lIndex].b2 = 0.0;
                lFilterDim = lFilterDim - 1;
                lIndex = lIndex + 1;
            }

            // Angles k = 1, 3, ..., N-1 each give s^2 + 2 r sin(k*pi/2N) s + r^2, with numerator
            // r^2 so each section has unit DC gain. N = 9 gives k = 1, 3, 5, 7, four biquads after
            // the first-order entry.
            lctrl = 1;
            while (lctrl < lFilterDim)
            {
                this.HsTransArray[lIndex].a0 = lRpParameter * lRpParameter;
                this.HsTransArray[lIndex].a1 = 0.0;
                this.HsTransArray[lIndex].a2 = 0.0;
                this.HsTransArray[lIndex].b0 = this.HsTransArray[lIndex].a0;
                this.HsTransArray[lIndex].b1 = 2 * lRpParameter * Math.Sin(lFrqCutOff * lctrl);
                this.HsTransArray[lIndex].b2 = 1.0;
                lIndex = lIndex + lHsBoostDim;
                lctrl = lctrl + 2;
            }
        }


        // Summary: calculate primary LPF of Chebyshev type 1
        public void CalcPrimaryLPFNChebyshev()
        {
            // Builds the Chebyshev ripple low-pass prototype in s using the same entry layout and
            // boost spacing as the Butterworth builder.
            int lctrl;
            int lIndex;
            int lFilterDim;
            int lHsBoostDim;
            double lDbBandRipple;
            double lRpParameter;
            double lFrqCutOff;
            double lBbParameter;
            double lAaSinh;
            double lAaCosh;

            switch (this.IIRFilterType)
            {
                case DspCommon.TFilterType.ftBPF:
                case DspCommon.TFilterType.ftBRF:
                    {
                        lFilterDim = this.HsArrayDim / 2;
                        lHsBoostDim = 2;
                        break;
                    }
                default:
                    {
                        lFilterDim = this.HsArrayDim;
                        lHsBoostDim = 1;
                        break;
                    }
            }

            // With eps from the ripple, a = asinh(1/eps)/N in log form, and lAaCosh actually holds
            // sinh(a), the real pole of an odd order. For 1 dB and N = 5, 1/eps is 1.965, a is
            // 0.2856 and sinh(a) is 0.2895.
            lDbBandRipple = Math.Abs(this.DbBandRipple) / 10.0;
            lRpParameter = Math.Sqrt(Math.Pow((double)10, lDbBandRipple) - 1);
            lBbParameter = 1 / lRpParameter;
            lAaSinh = Math.Log(lBbParameter + Math.Sqrt(lBbParameter * lBbParameter + 1)) / lFilterDim;
            lAaCosh = Math.Sinh(lAaSinh);
            lFrqCutOff = (double)Math.PI / (2 * lFilterDim);
            // Even orders start at ripple depth, 1/sqrt(1+eps^2), which is 0.891 for 1 dB. An odd
            // order resets it to 1 below.
            this.HsTransGain = 1.0 / Math.Sqrt(1 + lRpParameter * lRpParameter);
            lIndex = 0;

            if (lFilterDim % 2 == 1)
            {
                this.HsTransGain = 1.0;
                this.HsTransArray[lIndex].a0 = lAaCosh;
                this.HsTransArray[lIndex].a1 = 0.0;
                this.HsTransArray[lIndex].a2 = 0.0;
                this.HsTransArray[lIndex].b0 = this.HsTransArray[lIndex].a0;
                this.HsTransArray[lIndex].b1 = 1.0;
                this.HsTransArray[lIndex].b2 = 0.0;
                lFilterDim = lFilterDim - 1;
                lIndex = lIndex + 1;
            }

            lctrl = 1;
            while (lctrl < lFilterDim)
            {
                // Pole pair sigma = -sinh(a) sin(theta_k), omega = cosh(a) cos(theta_k). The
                // section is s^2 - 2 sigma s + |p|^2 over |p|^2, so each section passes DC at unit
                // gain before HsTransGain.
                lBbParameter = -(Math.Sinh(lAaSinh) * Math.Sin(lFrqCutOff * lctrl));
                lRpParameter = Math.Cosh(lAaSinh) * Math.Cos(lFrqCutOff * lctrl);
                this.HsTransArray[lIndex].a0 = lBbParameter * lBbParameter + lRpParameter * lRpParameter;
                this.HsTransArray[lIndex].a1 = 0.0;
                this.HsTransArray[lIndex].a2 = 0.0;
                this.HsTransArray[lIndex].b0 = this.HsTransArray[lIndex].a0;
                this.HsTransArray[lIndex].b1 = -2.0 * lBbParameter;
                this.HsTransArray[lIndex].b2 = 1.0;
                lIndex = lIndex + lHsBoostDim;
                lctrl = lctrl + 2;
            }
        }


        // Summary: calculate primary LPF of Chebyshev type 3
        public void CalcPrimaryLPFIChebyshev()
        {
            // Builds the inverse-ripple prototype from the stopband attenuation; the ripple
            // setting does not enter here. lRpParameter ends equal to lRpInvSqrt after the double
            // reciprocal. The entry layout matches the other builders.
            int lctrl;
            int lIndex;
            int lFilterDim;
            int lHsBoostDim;
            double lDbAttenation;
            double lRpInvParam;
            double lRpInvSqrt;
            double lAaSinh;
            double lAaCosh;
            double lFrqCutOff;
            double lBbParameter;
            double lCcParameter;
            double lRpParameter;

            switch (this.IIRFilterType)
            {
                case DspCommon.TFilterType.ftBPF:
                case DspCommon.TFilterType.ftBRF:
                    {
                        lFilterDim = this.HsArrayDim / 2;
                        lHsBoostDim = 2;
                        break;
                    }
                default:
                    {
                        lFilterDim = this.HsArrayDim;
                        lHsBoostDim = 1;
                        break;
                    }
            }

            lDbAttenation = Math.Abs(this.DbAttenation) / 10.0;
            lRpInvSqrt = Math.Sqrt(Math.Pow((double)10, lDbAttenation) - 1);
            lRpInvParam = 1 / lRpInvSqrt;
            lRpParameter = 1 / lRpInvParam;
            // For 26 dB and N = 5: eps is sqrt(397.1) = 19.93, asinh is 3.686, a is 0.737 and
            // sinh(a) is 0.806.
            lAaSinh = Math.Log(lRpParameter + Math.Sqrt(lRpParameter * lRpParameter + 1)) / lFilterDim;
            lAaCosh = Math.Sinh(lAaSinh);
            lFrqCutOff = (double)Math.PI / (2 * lFilterDim);
            this.HsTransGain = 1.0;
            lIndex = 0;

            if (lFilterDim % 2 == 1)
            {
                // The real pole is the reciprocal of the ripple prototype's, 1/0.806 = 1.241 in
                // the example above.
                this.HsTransArray[lIndex].a0 = 1 / lAaCosh;
                this.HsTransArray[lIndex].a1 = 0.0;
                this.HsTransArray[lIndex].a2 = 0.0;
                this.HsTransArray[lIndex].b0 = this.HsTransArray[lIndex].a0;
                this.HsTransArray[lIndex].b1 = 1.0;
                this.HsTransArray[lIndex].b2 = 0.0;
                lFilterDim = lFilterDim - 1;
                lIndex = lIndex + 1;
            }

            lctrl = 1;
            while (lctrl < lFilterDim)
            {
                lBbParameter = -(Math.Sinh(lAaSinh) * Math.Sin(lFrqCutOff * lctrl));
                lRpParameter = Math.Cosh(lAaSinh) * Math.Cos(lFrqCutOff * lctrl);
                // Numerator s^2 + 1/cos^2(theta_k) puts zeros at +-j/cos(theta_k). The denominator
                // holds the reciprocal of the ripple pole pair: b0 = 1/|p|^2 and b1 = -2
                // sigma/|p|^2.
                lCcParameter = Math.Cos(lFrqCutOff * lctrl);
                this.HsTransArray[lIndex].a0 = Math.Pow(1 / lCcParameter, 2);
                this.HsTransArray[lIndex].a1 = 0.0;
                this.HsTransArray[lIndex].a2 = 1.0;
                this.HsTransArray[lIndex].b0 = 1 / (Math.Pow(lBbParameter, 2) + Math.Pow(lRpParameter, 2));
                this.HsTransArray[lIndex].b1 = -2.0 * lBbParameter * this.HsTransArray[lIndex].b0;
                this.HsTransArray[lIndex].b2 = 1.0;
                // Each section's DC gain is a0/b0, so multiplying the gain by b0/a0 for every
                // section brings the whole cascade to unit gain at DC.
                this.HsTransGain = this.HsTransGain * this.HsTransArray[lIndex].b0 / this.HsTransArray[lIndex].a0;
                lIndex = lIndex + lHsBoostDim;
                lctrl = lctrl + 2;
            }
        }

        // Summary: pre-warping of band-edges

        public double PreWarping(double FCutOff, double FSampling)
        {
            // Bilinear prewarp: 2*fs*tan(pi*f/fs) in rad/s. 40 Hz at 1000 Hz gives 252.7 instead
            // of the unwarped 251.3; the value grows without bound as f approaches fs/2.
            return
                (double)(2 * FSampling * Math.Tan(Math.PI * (double)FCutOff / (double)FSampling));
        }

        // Summary: filter frequency conversion : LPF ==> LPF

        public void FrequencyConvertLPF()
        {
            int lctrl;
            int lIndex;
            int lFilterDim;
            double lPreWarping;

            // Low-pass scaling s -> s/W, applied to the prototype entries in place.
            lFilterDim = this.HsArrayDim;

            if (this.IIRFilterShape == TFilterShape.fsIChebyshev)
            {
                // The inverse-ripple shape warps at (1+band width)*cutoff, 50 Hz by default; the
                // other shapes warp at the cutoff itself.
                lPreWarping = this.PreWarping((1 + this.NrmlBandWidth) * this.FrqCutOff, this.FrqSampling);
            }
            else
            {
                lPreWarping = this.PreWarping(this.FrqCutOff, this.FrqSampling);
            }

            lIndex = 0;
            if (lFilterDim % 2 == 1)
            {
                // First order: the pole constant is multiplied by W and the numerator is set equal
                // to it, so DC gain stays 1 for every shape.
                this.HsTransArray[lIndex].a0 = 1.0;
                this.HsTransArray[lIndex].a1 = 0.0;
                this.HsTransArray[lIndex].a2 = 0.0;
                this.HsTransArray[lIndex].b0 = this.HsTransArray[lIndex].b0 * lPreWarping;
                this.HsTransArray[lIndex].b1 = 1.0;
                this.HsTransArray[lIndex].b2 = 0.0;
                this.HsTransArray[lIndex].a0 = this.HsTransArray[lIndex].a0 * this.HsTransArray[lIndex].b0;
                lFilterDim = lFilterDim - 1;
                lIndex = lIndex + 1;
            }

            lctrl = 1;
            while (lctrl < lFilterDim)
            {
                if (this.IIRFilterShape == TFilterShape.fsIChebyshev)
                {
                    // The inverse shape scales its numerator constant by W^2 as well, so its zeros
                    // move with the poles; the numerator s^2 term stays 1.
                    this.HsTransArray[lIndex].a0 = this.HsTransArray[lIndex].a0 * Math.Pow(lPreWarping, 2);
                    this.HsTransArray[lIndex].a1 = 0.0;
                    this.HsTransArray[lIndex].a2 = 1.0;
                    this.HsTransArray[lIndex].b0 = this.HsTransArray[lIndex].b0 * (double)Math.Pow(lPreWarping, 2);
                    this.HsTransArray[lIndex].b1 = this.HsTransArray[lIndex].b1 * lPreWarping;
                    this.HsTransArray[lIndex].b2 = 1.0;
                }
                else
                {
                    // Non-inverse shapes have a constant numerator, reset to the new b0 to keep
                    // unit DC gain.
                    this.HsTransArray[lIndex].a0 = 1.0;
                    this.HsTransArray[lIndex].a1 = 0.0;
                    this.HsTransArray[lIndex].a2 = 0.0;
                    this.HsTransArray[lIndex].b0 = this.HsTransArray[lIndex].b0 * (lPreWarping * lPreWarping);
                    this.HsTransArray[lIndex].b1 = this.HsTransArray[lIndex].b1 * lPreWarping;
                    this.HsTransArray[lIndex].b2 = 1.0;
                    this.HsTransArray[lIndex].a0 = this.HsTransArray[lIndex].a0 * this.HsTransArray[lIndex].b0;
                }

                lIndex = lIndex + 1;
                lctrl = lctrl + 2;
            }
        }

        // Summary: filter frequency conversion : LPF ==> HPF

        public void FrequencyConvertHPF()
        {
            int lctrl;
            int lIndex;
            int lFilterDim;
            double lTmp_a0;
            double lTmp_b0;
            double lPreWarping;

            // High-pass mapping s -> W/s. Each denominator is renormalized so its top coefficient
            // is 1, as BiLinearSZTransform expects.
            lFilterDim = this.HsArrayDim;

            if (this.IIRFilterShape == TFilterShape.fsIChebyshev)
            {
                // The inverse-ripple shape warps at (1-band width)*cutoff, 30 Hz by default.
                lPreWarping = this.PreWarping((1.0 - this.NrmlBandWidth) * this.FrqCutOff, this.FrqSampling);
            }
            else
            {
                lPreWarping = this.PreWarping(this.FrqCutOff, this.FrqSampling);
            }

            lIndex = 0;

            if (lFilterDim % 2 == 1)
            {
                // First order becomes s/(s + W/b0): a zero at DC and unit gain at high frequency.
                this.HsTransArray[lIndex].a0 = 0.0;
                this.HsTransArray[lIndex].a1 = 1.0;
                this.HsTransArray[lIndex].a2 = 0.0;
                this.HsTransArray[lIndex].b0 = lPreWarping / this.HsTransArray[lIndex].b0;
                this.HsTransArray[lIndex].b1 = 1.0;
                this.HsTransArray[lIndex].b2 = 0.0;
                lFilterDim = lFilterDim - 1;
                lIndex = lIndex + 1;
            }

            lctrl = 1;
            while (lctrl < lFilterDim)
            {
                if (this.IIRFilterShape == TFilterShape.fsIChebyshev)
                {
                    // The original a0 and b0 are kept because all new values divide by them. The
                    // final scaling by a0/b0 gives the numerator's s^2 term the value a0/b0, so
                    // high-frequency gain equals the prototype's DC gain.
                    lTmp_a0 = this.HsTransArray[lIndex].a0;
                    lTmp_b0 = this.HsTransArray[lIndex].b0;
                    this.HsTransArray[lIndex].a0 = lPreWarping * lPreWarping / lTmp_a0;
                    this.HsTransArray[lIndex].a1 = 0.0;
                    this.HsTransArray[lIndex].a2 = 1.0;
                    this.HsTransArray[lIndex].b0 = lPreWarping * lPreWarping / lTmp_b0;
                    this.HsTransArray[lIndex].b1 = this.HsTransArray[lIndex].b1 * lPreWarping / lTmp_b0;
                    this.HsTransArray[lIndex].b2 = 1.0;
                    this.HsTransArray[lIndex].a0 = this.HsTransArray[lIndex].a0 * (lTmp_a0 / lTmp_b0);
                    this.HsTransArray[lIndex].a2 = this.HsTransArray[lIndex].a2 * (lTmp_a0 / lTmp_b0);
                }
                else
                {
                    // Non-inverse shapes get numerator s^2 (double zero at DC) over s^2 + (b1
                    // W/b0) s + W^2/b0.
                    lTmp_b0 = this.HsTransArray[lIndex].b0;
                    this.HsTransArray[lIndex].a0 = 0.0;
                    this.HsTransArray[lIndex].a1 = 0.0;
                    this.HsTransArray[lIndex].a2 = 1.0;
                    this.HsTransArray[lIndex].b0 = lPreWarping * lPreWarping / lTmp_b0;
                    this.HsTransArray[lIndex].b1 = this.HsTransArray[lIndex].b1 * lPreWarping / lTmp_b0;
                    this.HsTransArray[lIndex].b2 = 1.0;
                }
                lIndex = lIndex + 1;
                lctrl = lctrl + 2;
            }
        }

        // Summary: filter frequency conversion : LPF ==> BPF

        public void FrequencyConvertBPF()
        {
            int lIndex;
            int lFilterDim;
            double lTmp_a0;
            double lTmp_b0;
            double lTmp_b1;
            double lEm1Warping;
            double lEm2Warping;
            double lBandWidth;
            double lFreqCenter;
            double lWidthRatio;
            double lPoleRe;
            double lPoleIm;
            double lPoleSum;
            double lRootIm;
            double lRootRe;
            double lZeroInv;
            double lZeroSum;
            double lZeroUpper;
            double lZeroLower;
            double lNumScale;

            // Low-pass to band-pass: each prototype first order becomes one biquad and each
            // prototype biquad becomes two. The two are written into lIndex and lIndex+1, the gap
            // left by the boost spacing. lFilterDim counts prototype orders.
            lFilterDim = this.HsArrayDim / 2;

            if (this.IIRFilterShape == TFilterShape.fsIChebyshev)
            {
                // Edges come from the elimination width for the inverse shape and from the band
                // width otherwise. Defaults: 30/50 Hz prewarp to 189.1 and 316.8 rad/s, so B is
                // 127.7 and the centre W0 is 244.7.
                lEm1Warping = this.PreWarping((1 - this.NrmlElimWidth) * this.FrqCutOff, this.FrqSampling);
                lEm2Warping = this.PreWarping((1 + this.NrmlElimWidth) * this.FrqCutOff, this.FrqSampling);
            }
            else
            {
                lEm1Warping = this.PreWarping((1 - this.NrmlBandWidth) * this.FrqCutOff, this.FrqSampling);
                lEm2Warping = this.PreWarping((1 + this.NrmlBandWidth) * this.FrqCutOff, this.FrqSampling);
            }

            lBandWidth = (double)lEm2Warping - lEm1Warping;
            lFreqCenter = Math.Sqrt(lEm1Warping * lEm2Warping);

            lIndex = 0;

            if (lFilterDim % 2 == 1)
            {
                // The first order b0 + s with s -> (s^2+W0^2)/(B s) gives B b0 s / (s^2 + B b0 s +
                // W0^2). The old b0 is saved first because it is overwritten.
                lTmp_b1 = this.HsTransArray[lIndex].b0;
                this.HsTransArray[lIndex].a0 = 0;
                this.HsTransArray[lIndex].a1 = 1;
                this.HsTransArray[lIndex].a2 = 0;
                this.HsTransArray[lIndex].b0 = lFreqCenter * lFreqCenter;
                this.HsTransArray[lIndex].b1 = lTmp_b1 * lBandWidth;
                this.HsTransArray[lIndex].b2 = 1;
                this.HsTransArray[lIndex].a1 = this.HsTransArray[lIndex].a1 * (lTmp_b1 * lBandWidth);
                lFilterDim = lFilterDim - 1;
                lIndex = lIndex + 1;
            }

            while (lFilterDim > 0)
            {
                if (this.IIRFilterShape == TFilterShape.fsIChebyshev)
                {
                    lTmp_a0 = this.HsTransArray[lIndex].a0;
                    lTmp_b1 = this.HsTransArray[lIndex].b1;
                    lTmp_b0 = this.HsTransArray[lIndex].b0;
                    // P = r*(b1/2 + j*sqrt(4b0-b1^2)/2), with r = B/W0, is the prototype pole
                    // scaled and negated. lPoleSum is the real part of 4 - P^2; lRootIm and
                    // lRootRe are the parts of sqrt(P^2 - 4). The new pole pairs are (P +-
                    // root)/2, giving each section b1 = W0*Re and b0 = W0^2*|.|^2.
                    lWidthRatio = lBandWidth / lFreqCenter;
                    lPoleRe = lTmp_b1 * lWidthRatio / 2;
                    lPoleIm = lWidthRatio * Math.Sqrt(4 * lTmp_b0 - lTmp_b1 * lTmp_b1) / 2;

                    lPoleSum = 4 - lPoleRe * lPoleRe + lPoleIm * lPoleIm;
                    lRootIm = Math.Sqrt(lPoleSum / 2 + Math.Sqrt(lPoleSum * lPoleSum / 4 + lPoleRe * lPoleRe * (lPoleIm * lPoleIm)));
                    lRootRe = lPoleRe * lPoleIm / lRootIm;

                    // The zero of s^2 + a0 maps to two band zeros. lZeroUpper*lZeroLower = 1/r^2,
                    // so the squared zero frequencies W0^2*upper/lower and W0^2*lower/upper
                    // multiply to W0^4, placing them symmetrically about W0.
                    lZeroInv = (double)1 / (double)(lWidthRatio * lWidthRatio);
                    lZeroSum = (double)2 / (double)(lWidthRatio * lWidthRatio) + lTmp_a0;

                    lZeroUpper = (Math.Sqrt(lZeroSum + 2 * lZeroInv) + Math.Sqrt(lZeroSum - 2 * lZeroInv)) / 2;
                    lZeroLower = (Math.Sqrt(lZeroSum + 2 * lZeroInv) - Math.Sqrt(lZeroSum - 2 * lZeroInv)) / 2;

                    this.HsTransArray[lIndex].a0 = lFreqCenter * lFreqCenter * lZeroUpper / lZeroLower;
                    this.HsTransArray[lIndex].a1 = 0;
                    this.HsTransArray[lIndex].a2 = 1;
                    this.HsTransArray[lIndex].b0 = lFreqCenter * lFreqCenter * ((lPoleRe + lRootRe) * (lPoleRe + lRootRe) + (lPoleIm + lRootIm) * (lPoleIm + lRootIm)) / 4;
                    this.HsTransArray[lIndex].b1 = lFreqCenter * (lPoleRe + lRootRe);
                    this.HsTransArray[lIndex].b2 = 1;
                    lIndex = lIndex + 1;

                    this.HsTransArray[lIndex].a0 = lFreqCenter * lFreqCenter * lZeroLower / lZeroUpper;
                    this.HsTransArray[lIndex].a1 = 0;
                    this.HsTransArray[lIndex].a2 = 1;
                    this.HsTransArray[lIndex].b0 = lFreqCenter * lFreqCenter * ((lPoleRe - lRootRe) * (lPoleRe - lRootRe) + (lPoleIm - lRootIm) * (lPoleIm - lRootIm)) / 4;
                    this.HsTransArray[lIndex].b1 = lFreqCenter * (lPoleRe - lRootRe);
                    this.HsTransArray[lIndex].b2 = 1;
                }
                else
                {
                    lTmp_b1 = this.HsTransArray[lIndex].b1;
                    lTmp_b0 = this.HsTransArray[lIndex].b0;
                    lWidthRatio = lBandWidth / lFreqCenter;
                    lPoleRe = lTmp_b1 * lWidthRatio / 2;
                    lPoleIm = lWidthRatio * Math.Sqrt(4 * lTmp_b0 - lTmp_b1 * lTmp_b1) / 2;
                    lPoleSum = 4 - lPoleRe * lPoleRe + lPoleIm * lPoleIm;
                    lRootIm = Math.Sqrt(lPoleSum / 2 + Math.Sqrt(lPoleSum * lPoleSum / 4 + lPoleRe * lPoleRe * (lPoleIm * lPoleIm)));
                    lRootRe = lPoleRe * lPoleIm / lRootIm;

                    // Each of the two sections gets numerator B*sqrt(b0)*s. Their product, B^2 b0
                    // s^2, is the prototype's constant numerator (equal to b0 for these shapes)
                    // after substitution.
                    lNumScale = Math.Sqrt(lBandWidth * lBandWidth * lTmp_b0);

                    this.HsTransArray[lIndex].a0 = 0;
                    this.HsTransArray[lIndex].a1 = 1;
                    this.HsTransArray[lIndex].a2 = 0;
                    this.HsTransArray[lIndex].b0 = lFreqCenter * lFreqCenter * ((lPoleRe + lRootRe) * (lPoleRe + lRootRe) + (lPoleIm + lRootIm) * (lPoleIm + lRootIm)) / 4;
                    this.HsTransArray[lIndex].b1 = lFreqCenter * (lPoleRe + lRootRe);
                    this.HsTransArray[lIndex].b2 = 1;
                    this.HsTransArray[lIndex].a1 = this.HsTransArray[lIndex].a1 * lNumScale;
                    lIndex = lIndex + 1;

                    this.HsTransArray[lIndex].a0 = 0;
                    this.HsTransArray[lIndex].a1 = 1;
                    this.HsTransArray[lIndex].a2 = 0;
                    this.HsTransArray[lIndex].b0 = lFreqCenter * lFreqCenter * ((lPoleRe - lRootRe) * (lPoleRe - lRootRe) + (lPoleIm - lRootIm) * (lPoleIm - lRootIm)) / 4;
                    this.HsTransArray[lIndex].b1 = lFreqCenter * (lPoleRe - lRootRe);
                    this.HsTransArray[lIndex].b2 = 1;
                    this.HsTransArray[lIndex].a1 = this.HsTransArray[lIndex].a1 * lNumScale;
                }
                // Two entries are consumed per prototype biquad; the first advance is inside each
                // branch.
                lIndex = lIndex + 1;
                lFilterDim = lFilterDim - 2;
            }
        }

        // Summary: filter frequency conversion : LPF ==> BRF

        public void FrequencyConvertBRF()
        {
            int lIndex;
            int lFilterDim;
            double lTmp_a0;
            double lTmp_b0;
            double lTmp_b1;
            double lEm1Warping;
            double lEm2Warping;
            double lBandWidth;
            double lFreqCenter;
            double lWidthRatio;
            double lPoleRe;
            double lPoleIm;
            double lPoleSum;
            double lRootIm;
            double lRootRe;
            double lZeroInv;
            double lZeroSum;
            double lZeroUpper;
            double lZeroLower;
            double lNumScale;

            // Low-pass to band-reject, s -> B s/(s^2 + W0^2). Each denominator is first put into
            // its s -> 1/s form, then split with the same complex-root step as the band-pass
            // conversion.
            lFilterDim = this.HsArrayDim / 2;

            if (this.IIRFilterShape == TFilterShape.fsIChebyshev)
            {
                // The edge choice is the reverse of the band-pass conversion: the band width for
                // the inverse shape and the elimination width for the others.
                lEm1Warping = this.PreWarping((1 - this.NrmlBandWidth) * this.FrqCutOff, this.FrqSampling);
                lEm2Warping = this.PreWarping((1 + this.NrmlBandWidth) * this.FrqCutOff, this.FrqSampling);
            }
            else
            {
                lEm1Warping = this.PreWarping((1 - this.NrmlElimWidth) * this.FrqCutOff, this.FrqSampling);
                lEm2Warping = this.PreWarping((1 + this.NrmlElimWidth) * this.FrqCutOff, this.FrqSampling);
            }
            lBandWidth = lEm2Warping - lEm1Warping;
            lFreqCenter = Math.Sqrt(lEm1Warping * lEm2Warping);
            lIndex = 0;

            if (lFilterDim % 2 == 1)
            {
                // The first order becomes (s^2 + W0^2)/(s^2 + (B/b0) s + W0^2): a notch at W0 and
                // unit gain far from it.
                lTmp_b1 = this.HsTransArray[lIndex].b0;
                this.HsTransArray[lIndex].a0 = lFreqCenter * lFreqCenter;
                this.HsTransArray[lIndex].a1 = 0;
                this.HsTransArray[lIndex].a2 = 1;
                this.HsTransArray[lIndex].b0 = lFreqCenter * lFreqCenter;
                this.HsTransArray[lIndex].b1 = lBandWidth / lTmp_b1;
                this.HsTransArray[lIndex].b2 = 1;
                lFilterDim = lFilterDim - 1;
                lIndex = lIndex + 1;
            }

            while (lFilterDim > 0)
            {
                if (this.IIRFilterShape == TFilterShape.fsIChebyshev)
                {
                    lTmp_a0 = this.HsTransArray[lIndex].a0;
                    lTmp_b1 = this.HsTransArray[lIndex].b1;
                    lTmp_b0 = this.HsTransArray[lIndex].b0;
                    // Reciprocal coefficients (1/a0, b1/b0, 1/b0) describe the prototype section
                    // with s replaced by 1/s, which turns the band-pass split into a band-reject
                    // one.
                    lTmp_a0 = 1 / lTmp_a0;
                    lTmp_b1 = lTmp_b1 / lTmp_b0;
                    lTmp_b0 = 1 / lTmp_b0;
                    lWidthRatio = lBandWidth / lFreqCenter;
                    lPoleRe = lTmp_b1 * lWidthRatio / 2;
                    lPoleIm = lWidthRatio * Math.Sqrt(4 * lTmp_b0 - lTmp_b1 * lTmp_b1) / 2;

                    lPoleSum = 4 - lPoleRe * lPoleRe + lPoleIm * lPoleIm;
                    lRootIm = Math.Sqrt(lPoleSum / 2 + Math.Sqrt(lPoleSum * lPoleSum / 4 + lPoleRe * lPoleRe * (lPoleIm * lPoleIm)));
                    lRootRe = lPoleRe * lPoleIm / lRootIm;

                    lZeroInv = (double)1 / (double)(lWidthRatio * lWidthRatio);
                    lZeroSum = (double)2 / (double)(lWidthRatio * lWidthRatio) + lTmp_a0;

                    lZeroUpper = (Math.Sqrt(lZeroSum + 2 * lZeroInv) + Math.Sqrt(lZeroSum - 2 * lZeroInv)) / 2;
                    lZeroLower = (Math.Sqrt(lZeroSum + 2 * lZeroInv) - Math.Sqrt(lZeroSum - 2 * lZeroInv)) / 2;

                    // sqrt(a0/b0) of the original section scales both new numerators, so the
                    // pair's product carries the original a0/b0 factor.
                    lNumScale = Math.Sqrt(lTmp_b0 / lTmp_a0);

                    this.HsTransArray[lIndex].a0 = lFreqCenter * lFreqCenter * lZeroUpper / lZeroLower;
                    this.HsTransArray[lIndex].a1 = 0;
                    this.HsTransArray[lIndex].a2 = 1;
                    this.HsTransArray[lIndex].b0 = lFreqCenter * lFreqCenter * ((lPoleRe + lRootRe) * (lPoleRe + lRootRe) + (lPoleIm + lRootIm) * (lPoleIm + lRootIm)) / 4;
                    this.HsTransArray[lIndex].b1 = lFreqCenter * (lPoleRe + lRootRe);
                    this.HsTransArray[lIndex].b2 = 1;
                    this.HsTransArray[lIndex].a0 = this.HsTransArray[lIndex].a0 * lNumScale;
                    this.HsTransArray[lIndex].a2 = this.HsTransArray[lIndex].a2 * lNumScale;
                    lIndex = lIndex + 1;

                    this.HsTransArray[lIndex].a0 = lFreqCenter * lFreqCenter * lZeroLower / lZeroUpper;
                    this.HsTransArray[lIndex].a1 = 0;
                    this.HsTransArray[lIndex].a2 = 1;
                    this.HsTransArray[lIndex].b0 = lFreqCenter * lFreqCenter * ((lPoleRe - lRootRe) * (lPoleRe - lRootRe) + (lPoleIm - lRootIm) * (lPoleIm - lRootIm)) / 4;
                    this.HsTransArray[lIndex].b1 = lFreqCenter * (lPoleRe - lRootRe);
                    this.HsTransArray[lIndex].b2 = 1;
                    this.HsTransArray[lIndex].a0 = this.HsTransArray[lIndex].a0 * lNumScale;
                    this.HsTransArray[lIndex].a2 = this.HsTransArray[lIndex].a2 * lNumScale;
                }
                else
                {
                    lTmp_b1 = this.HsTransArray[lIndex].b1;
                    lTmp_b0 = this.HsTransArray[lIndex].b0;
                    lTmp_b1 = lTmp_b1 / lTmp_b0;
                    lTmp_b0 = 1 / lTmp_b0;
                    lWidthRatio = lBandWidth / lFreqCenter;
                    lPoleRe = lTmp_b1 * lWidthRatio / 2;
                    lPoleIm = lWidthRatio * Math.Sqrt(4 * lTmp_b0 - lTmp_b1 * lTmp_b1) / 2;
                    lPoleSum = 4 - lPoleRe * lPoleRe + lPoleIm * lPoleIm;
                    lRootIm = Math.Sqrt(lPoleSum / 2 + Math.Sqrt(lPoleSum * lPoleSum / 4 + lPoleRe * lPoleRe * (lPoleIm * lPoleIm)));
                    lRootRe = lPoleRe * lPoleIm / lRootIm;

                    // Non-inverse shapes put both numerator zeros of each pair at the centre, s^2
                    // + W0^2.
                    this.HsTransArray[lIndex].a0 = lFreqCenter * lFreqCenter;
                    this.HsTransArray[lIndex].a1 = 0;
                    this.HsTransArray[lIndex].a2 = 1;
                    this.HsTransArray[lIndex].b0 = lFreqCenter * lFreqCenter * ((lPoleRe + lRootRe) * (lPoleRe + lRootRe) + (lPoleIm + lRootIm) * (lPoleIm + lRootIm)) / 4;
                    this.HsTransArray[lIndex].b1 = lFreqCenter * (lPoleRe + lRootRe);
                    this.HsTransArray[lIndex].b2 = 1;
                    lIndex = lIndex + 1;

                    this.HsTransArray[lIndex].a0 = lFreqCenter * lFreqCenter;
                    this.HsTransArray[lIndex].a1 = 0;
                    this.HsTransArray[lIndex].a2 = 1;
                    this.HsTransArray[lIndex].b0 = lFreqCenter * lFreqCenter * ((lPoleRe - lRootRe) * (lPoleRe - lRootRe) + (lPoleIm - lRootIm) * (lPoleIm - lRootIm)) / 4;
                    this.HsTransArray[lIndex].b1 = lFreqCenter * (lPoleRe - lRootRe);
                    this.HsTransArray[lIndex].b2 = 1;
                }

                lIndex = lIndex + 1;
                lFilterDim = lFilterDim - 2;
            }
        }

        // Summary: apply bi-linear tranform using s-z transformation
        // 1.      s = 2 / T * (z -1) / (z + 1)
        // 2.      using {x^2/(a^2) + y^2/(b^2) =1}, s = x + j*y
        //              x = 2/T * (z^2 -1) / (z^2 + 2z + 1)
        //              y = 2/T * (-2z) / (z^2 + 2z + 1)

        public void BiLinearSZTransform()
        {
            int lctrl;
            int lIndex;
            int lFilterDim;
            double ltmpRe;
            double lValScale;
            double lDenom;
            double lTmp_a0;
            double lTmp_a1;
            double lTmp_a2;
            double lTmp_b0;
            double lTmp_b1;

            // Maps each section with s = K(z-1)/(z+1), K = 2*fs (2000 by default), then divides so
            // the z^0 denominator term is 1. The leading s coefficient (b1 for first order, b2 for
            // biquads) is taken as 1, the value every conversion above leaves.
            lFilterDim = this.HsArrayDim;
            lValScale = (double)2 * this.FrqSampling;
            lIndex = 0;

            if (lFilterDim % 2 == 1)
            {
                lTmp_b0 = this.HsTransArray[lIndex].b0;
                lTmp_a1 = this.HsTransArray[lIndex].a1;
                lTmp_a0 = this.HsTransArray[lIndex].a0;
                // First order (a0 + a1 s)/(b0 + s) becomes ((a0+a1K) + (a0-a1K)z^-1)/((b0+K) +
                // (b0-K)z^-1). For a0 = b0 = 252.7 and a1 = 0: a0 = a1 = 0.1122 and b1 = -0.7757,
                // so DC gain is 0.2244/0.2243, about 1.
                ltmpRe = (double)lTmp_b0 + lValScale;
                this.HsTransArray[lIndex].a0 = lTmp_a0 + (double)lTmp_a1 * lValScale;
                this.HsTransArray[lIndex].a1 = lTmp_a0 - (double)lTmp_a1 * lValScale;
                this.HsTransArray[lIndex].a2 = 0.0;
                this.HsTransArray[lIndex].b0 = 1.0;
                this.HsTransArray[lIndex].b1 = ((double)lTmp_b0 - lValScale) / ltmpRe;
                this.HsTransArray[lIndex].b2 = 0.0;
                this.HsTransArray[lIndex].a0 = this.HsTransArray[lIndex].a0 / ltmpRe;
                this.HsTransArray[lIndex].a1 = this.HsTransArray[lIndex].a1 / ltmpRe;
                lFilterDim = lFilterDim - 1;
                lIndex = lIndex + 1;
            }

            lctrl = 1;
            while (lctrl < lFilterDim)
            {
                lTmp_b1 = this.HsTransArray[lIndex].b1;
                lTmp_b0 = this.HsTransArray[lIndex].b0;
                lTmp_a2 = this.HsTransArray[lIndex].a2;
                lTmp_a1 = this.HsTransArray[lIndex].a1;
                lTmp_a0 = this.HsTransArray[lIndex].a0;
                // lDenom = K^2 + b1 K + b0 is the z^0 term of the denominator. Dividing every term
                // by it gives b0 = 1, matching the filtering methods that never multiply by b0.
                ltmpRe = lTmp_a2 * (lValScale * lValScale);
                lDenom = lValScale * lValScale + (double)lTmp_b1 * lValScale + (double)lTmp_b0;
                this.HsTransArray[lIndex].a0 = ltmpRe + (double)lTmp_a1 * lValScale + (double)lTmp_a0;
                this.HsTransArray[lIndex].a1 = 2 * ((double)lTmp_a0 - ltmpRe);
                this.HsTransArray[lIndex].a2 = ltmpRe - (double)lTmp_a1 * lValScale + (double)lTmp_a0;
                this.HsTransArray[lIndex].b0 = 1.0;
                this.HsTransArray[lIndex].b1 = 2 * ((double)lTmp_b0 - lValScale * lValScale) / lDenom;
                this.HsTransArray[lIndex].b2 = (lValScale * lValScale - (double)lTmp_b1 * lValScale + (double)lTmp_b0) / lDenom;
                this.HsTransArray[lIndex].a0 = this.HsTransArray[lIndex].a0 / lDenom;
                this.HsTransArray[lIndex].a1 = this.HsTransArray[lIndex].a1 / lDenom;
                this.HsTransArray[lIndex].a2 = this.HsTransArray[lIndex].a2 / lDenom;
                lIndex = lIndex + 1;
                lctrl = lctrl + 2;
            }
        }

        // Summary: complete the sample filter design
        public bool FilterSetup()
        {
            // Validate parameter
            ValidateFilterConfigParameter();

            // All fifteen entries are cleared, including filter memory, so entries beyond the new
            // order stay zero and filtering restarts from rest after any redesign.
            for (int i = 0; i < (IIRHsArrayDimMax / 2); i++)
            {
                this.HsTransArray[i].a0 = 0.0;
                this.HsTransArray[i].a1 = 0.0;
                this.HsTransArray[i].a2 = 0.0;
                this.HsTransArray[i].b0 = 0.0;
                this.HsTransArray[i].b1 = 0.0;
                this.HsTransArray[i].b2 = 0.0;
                this.HsTransArray[i].z1 = 0.0;
                this.HsTransArray[i].z2 = 0.0;
            }

            // Nothing below changes this flag, so setup reports success for every input.
            bool lQuery = true;

            //calculate Dim and other parameter
            CalcFilterConfigParameter();

            // Calculate primary characteristic function of IIR filter
            switch (this.IIRFilterShape)
            {
                case TFilterShape.fsButterworth:
                    {
                        CalcPrimaryLPFButterworth();
                        break;
                    }
                case TFilterShape.fsNChebyshev:
                    {
                        CalcPrimaryLPFNChebyshev();
                        break;
                    }
                case TFilterShape.fsIChebyshev:
                    {
                        CalcPrimaryLPFIChebyshev();
                        break;
                    }
            }

            switch (this.IIRFilterType)
            {
            // Frequency conversion of IIR filter
                case DspCommon.TFilterType.ftLPF:
                    {
                        this.FrequencyConvertLPF();
                        break;
                    }
                case DspCommon.TFilterType.ftHPF:
                    {
                        this.FrequencyConvertHPF();
                        break;
                    }
                case DspCommon.TFilterType.ftBPF:
                    {
                        this.FrequencyConvertBPF();
                        break;
                    }
                case DspCommon.TFilterType.ftBRF:
                    {
                        this.FrequencyConvertBRF();
                        break;
                    }
            }

            // Apply s-z transformation
            this.BiLinearSZTransform();

            // The parallel split works on the digital z^-1 coefficients, so it has to follow the
            // s-z transform.
            if (this.IIRFilterConfig == DspCommon.TFilterConfig.fcBiquad2P)
            {
                // Convert direct-2 configuration to canonic-2 configuration
                this.Convert2Dto2PConfiguration();
            }

            return lQuery;
        }

        // Summary: apply process(filtering method 1)

        public bool BuffFiltering(ref double[] InArray, ref double[] OutArray, int ArgCnt)
        {
            // Returns the setup flag; when disabled, OutArray is not touched. Both arrays must
            // hold at least ArgCnt elements.
            bool lQuery = FSetupDone;

            if (!this.FEnabled)
            {
                return lQuery;
            }

            if (lQuery)
            {
                // Memory is cleared at the start of every block, so each call filters its buffer
                // from rest. Use ThruFiltering to carry state from one block to the next.
                BeginThruFiltering();
                int lctrl;

                // Any configuration other than fcBiquad2P takes the cascade path here, whereas
                // ThruFiltering does nothing for an unknown configuration.
                switch (this.IIRFilterConfig)
                {
                    case DspCommon.TFilterConfig.fcBiquad2P:
                        {
                            lctrl = 0;
                            while (lctrl < ArgCnt)
                            {
                                lQuery = this.Thru2PFiltering(InArray[lctrl], ref OutArray[lctrl]);

                                if (!lQuery)
                                {
                                    break;
                                }
                                lctrl = lctrl + 1;
                            }
                            break;
                        }
                    default:
                        {
                            lctrl = 0;
                            while (lctrl < ArgCnt)
                            {
                                lQuery = this.Thru2DFiltering(InArray[lctrl], ref OutArray[lctrl]);

                                if (!lQuery)
                                {
                                    break;
                                }
                                lctrl = lctrl + 1;
                            }
                            break;
                        }
                }
            }
            return lQuery;
        }

        // Summary: apply zero-memory


        public bool BeginThruFiltering()
        {
            // Walks the sections in the same odd-first layout as the design steps and zeroes only
            // their z1/z2. It returns true in every case.
            int lctrl;
            int lIndex;
            int lFilterDim;
            lFilterDim = this.HsArrayDim;
            lIndex = 0;

            if (lFilterDim % 2 == 1)
            {
                this.HsTransArray[lIndex].z1 = 0.0;
                this.HsTransArray[lIndex].z2 = 0.0;
                lFilterDim = lFilterDim - 1;
                lIndex = lIndex + 1;
            }
            lctrl = 1;
            while (lctrl < lFilterDim)
            {
                this.HsTransArray[lIndex].z1 = 0.0;
                this.HsTransArray[lIndex].z2 = 0.0;
                lIndex = lIndex + 1;
                lctrl = lctrl + 2;
            }
            return true;
        }

        // Summary: apply process(filtering method 2)

        public bool ThruFiltering(double InData, ref double OutData)
        {
            // Keeps section memory between calls, so successive samples form one stream. An
            // unrecognized configuration returns false and leaves OutData unchanged.
            var lQuery = false;

            switch (this.IIRFilterConfig)
            {
                case DspCommon.TFilterConfig.fcBiquad2D:
                    {
                        lQuery = Thru2DFiltering(InData, ref OutData);
                        break;
                    }
                case DspCommon.TFilterConfig.fcBiquad2P:
                    {
                        lQuery = Thru2PFiltering(InData, ref OutData);
                        break;
                    }
            }
            return lQuery;
        }

        // Summary: Direct form 2 configuration

        public bool Thru2DFiltering(double InData, ref double OutData)
        {
            // Cascade filtering: the scaled input passes through each section in turn, each
            // section's output feeding the next. The delay states update as z1 = a1 x - b1 y + z2
            // and z2 = a2 x - b2 y.
            int lctrl;
            int lIndex;
            int lFilterDim;
            double lTmpData;
            bool lQuery = FSetupDone;


            if (!this.FEnabled)
            {
                return lQuery;
            }


            if (lQuery)
            {
                lFilterDim = this.HsArrayDim;
                OutData = InData * this.HsTransGain;
                lIndex = 0;


                if (lFilterDim % 2 == 1)
                {
                    // With a0 = a1 = 0.1122 and b1 = -0.7757 from rest, a unit input gives y =
                    // 0.1122 and z1 = 0.1992, so the next unit input gives 0.3114.
                    lTmpData = OutData * this.HsTransArray[lIndex].a0 + this.HsTransArray[lIndex].z1;
                    this.HsTransArray[lIndex].z1 = OutData * this.HsTransArray[lIndex].a1 - (double)lTmpData * this.HsTransArray[lIndex].b1;
                    OutData = lTmpData;
                    lFilterDim = lFilterDim - 1;
                    lIndex = lIndex + 1;
                }

                lctrl = 1;
                while (lctrl < lFilterDim)
                {
                    lTmpData = OutData * this.HsTransArray[lIndex].a0 + this.HsTransArray[lIndex].z1;
                    this.HsTransArray[lIndex].z1 = OutData * this.HsTransArray[lIndex].a1
                        - (double)lTmpData * this.HsTransArray[lIndex].b1
                        + this.HsTransArray[lIndex].z2;
                    this.HsTransArray[lIndex].z2 = OutData * this.HsTransArray[lIndex].a2 - (double)lTmpData * this.HsTransArray[lIndex].b2;
                    OutData = lTmpData;
                    lIndex = lIndex + 1;
                    lctrl = lctrl + 2;
                }
            }
            return lQuery;
        }

        // Summary: General second-order IIR configuration

        public bool Thru2PFiltering(double InData, ref double OutData)
        {
            // Parallel filtering: every section is driven by the unscaled input and their outputs
            // are summed onto HsTransGain*input, the direct term from the partial-fraction split.
            int lctrl;
            int lIndex;
            int lFilterDim;
            double lTmpData;
            bool lQuery = FSetupDone;

            if (!FEnabled)
            {
                return lQuery;
            }


            if (lQuery)
            {
                lFilterDim = this.HsArrayDim;
                OutData = InData * this.HsTransGain;
                lIndex = 0;

                if (lFilterDim % 2 == 1)
                {
                    lTmpData = InData * this.HsTransArray[lIndex].a0 + this.HsTransArray[lIndex].z1;
                    this.HsTransArray[lIndex].z1 = InData * this.HsTransArray[lIndex].a1 - (double)lTmpData * this.HsTransArray[lIndex].b1;
                    OutData = OutData + lTmpData;
                    lFilterDim = lFilterDim - 1;
                    lIndex = lIndex + 1;
                }

                lctrl = 1;
                while (lctrl < lFilterDim)
                {
                    lTmpData = InData * this.HsTransArray[lIndex].a0 + this.HsTransArray[lIndex].z1;
                    this.HsTransArray[lIndex].z1 = InData * this.HsTransArray[lIndex].a1
                        - (double)lTmpData * this.HsTransArray[lIndex].b1 + (double)this.HsTransArray[lIndex].z2;
                    this.HsTransArray[lIndex].z2 = InData * this.HsTransArray[lIndex].a2
                        - (double)lTmpData * this.HsTransArray[lIndex].b2;
                    OutData = OutData + lTmpData;
                    lIndex = lIndex + 1;
                    lctrl = lctrl + 2;
                }
            }
            return lQuery;
        }

        /// <summary>
        /// Samples the response at 512 points around the unit circle and keeps the first 256, from
        /// DC up to just below Nyquist. Bin k is k*fs/512 Hz, 1.953 Hz apart at 1000 Hz. DataArray
        /// must hold 256 values; the method returns true whatever the type.
        /// </summary>
        public bool FilterCharacter(DspCommon.TFCharType FCharType, ref double[] DataArray)
        {
            int lctrl;
            double[] lRealArray = new double[512];
            double[] lImgnArray = new double[512];

            for (lctrl = 0; lctrl < 256; lctrl++)
            {
                DataArray[lctrl] = 0.0;
            }

            int TestArgCount = 512;
            FreqResponse(ref lRealArray, ref lImgnArray, TestArgCount);

            switch (FCharType)
            {
                case DspCommon.TFCharType.fcAttenation:
                    {
                        CalcAttenation(ref lRealArray, ref lImgnArray, ref DataArray);
                        break;
                    }
                case DspCommon.TFCharType.fcPhaseShift:
                    {
                        CalcPhaseShift(ref lRealArray, ref lImgnArray, ref DataArray);
                        break;
                    }
                case DspCommon.TFCharType.fcGroupDelay:
                    {
                        // Group delay is derived from the unwrapped phase, which CalcGroupDelay
                        // then differences in place.
                        CalcPhaseShift(ref lRealArray, ref lImgnArray, ref DataArray);
                        CalcGroupDelay(TestArgCount, ref DataArray);
                        break;
                    }
            }

            return true;
        }

        // Summary: calculate attenuation response

        public void CalcAttenation(ref double[] FFTReArray, ref double[] FFTImArray, ref double[] AttnArray)
        {
            // Each bin's magnitude is converted to dB, with magnitudes below 1e-8 floored so the
            // output never drops under -160 dB. A unit-gain passband reads about 0 dB.
            int lctrl;
            double lValMinim;
            lValMinim = SysMinimumValue;

            for (lctrl = 0; lctrl < 256; lctrl++)
            {
                AttnArray[lctrl] = Math.Sqrt(Math.Pow(FFTReArray[lctrl], 2) + Math.Pow(FFTImArray[lctrl], 2));
                if (AttnArray[lctrl] < lValMinim)
                {
                    AttnArray[lctrl] = lValMinim;
                }
                AttnArray[lctrl] = 20 * (double)Math.Log10(AttnArray[lctrl]);
            }
        }


        // Summary: Calculate phase-shift response

        public void CalcPhaseShift(ref double[] FFTReArray, ref double[] FFTImArray, ref double[] PhaseArray)
        {
            int lctrl;

            for (lctrl = 0; lctrl < 256; lctrl++)
            {
                // Atan2 gives phase in (-pi, pi]; the loops below turn it into a running curve.
                PhaseArray[lctrl] = Math.Atan2(FFTImArray[lctrl], FFTReArray[lctrl]);
            }

            double laprPhs;
            double lcurPhs;
            double ltmpStep;

            // Bin 0 is replaced by the phase of bin 1 rounded to the nearest multiple of pi/2. For
            // example, -0.1 gives trunc(2.44) - 2 = 0, and 3.0 gives trunc(4.41) - 2 = 2, which is
            // pi.
            ltmpStep = PhaseArray[1];
            lcurPhs = Math.Truncate(2.0 * (double)(ltmpStep / Math.PI + 1.25)) - 2.0;
            lcurPhs = lcurPhs * Math.PI / 2.0;
            PhaseArray[0] = (double)lcurPhs;

            // Each step is the difference of raw atan2 values, since lcurPhs keeps the raw value
            // before it is overwritten. Steps above pi/2 lose pi, those still above pi/3 lose pi
            // again, and those below -pi gain pi. A +6.0 jump becomes 2.858, then -0.283, and is
            // added to the corrected previous value.
            for (lctrl = 1; lctrl < 256; lctrl++)
            {
                laprPhs = lcurPhs;
                lcurPhs = PhaseArray[lctrl];
                ltmpStep = lcurPhs - laprPhs;
                if (ltmpStep > Math.PI / 2)
                {
                    ltmpStep -= Math.PI;
                }
                if (ltmpStep > Math.PI / 3)
                {
                    ltmpStep -= Math.PI;
                }
                if (ltmpStep < -Math.PI)
                {
                    ltmpStep += Math.PI;
                }
                PhaseArray[lctrl] = PhaseArray[lctrl - 1] + ltmpStep;
            }
        }


        // Summary: Calculate group-delay response

        public void CalcGroupDelay(int Sampling, ref double[] DelayArray)
        {
            int lctrl;
            double lOldDelay = 0.0;

            // Entry k becomes (phi_k - phi_k+1)*(Sampling/2)/pi, the negative phase slope over one
            // bin of 2*pi/Sampling rad, giving delay in samples. With 512 the scale is 256/pi =
            // 81.5. Working in place is fine because entry k+1 is read before it is overwritten.
            for (lctrl = 0; lctrl < 255; lctrl++)
            {
                lOldDelay = DelayArray[lctrl];
                DelayArray[lctrl] = lOldDelay - DelayArray[lctrl + 1];
                DelayArray[lctrl] = DelayArray[lctrl] * (Sampling / 2.0) / Math.PI;
            }
            // lOldDelay still holds the original phase of bin 254, so the last entry repeats the
            // difference used for entry 254.
            lctrl = 255;
            DelayArray[lctrl] = lOldDelay - DelayArray[lctrl];
            DelayArray[lctrl] = DelayArray[lctrl] * (Sampling / 2.0) / Math.PI;
        }


        // Summary: Frequency response

        public void FreqResponse(ref double[] ArrayReal, ref double[] ArrayImgn, int ArgCnt)
        {
            int lctrl;
            double lWomega;
            double lValCos;
            double lValSin;

            // Points lie on the unit circle 2*pi/ArgCnt apart; an unrecognized configuration
            // leaves the output entries unchanged.
            lWomega = 2.0 * Math.PI / ArgCnt;

            for (lctrl = 0; lctrl < ArgCnt; lctrl++)
            {
                lValCos = Math.Cos(lWomega * lctrl);
                lValSin = Math.Sin(lWomega * lctrl);
                switch (this.IIRFilterConfig)
                {
                    case DspCommon.TFilterConfig.fcBiquad2D:
                        {
                            Calc2DResponse(lValCos, lValSin, ref ArrayReal[lctrl], ref ArrayImgn[lctrl]);
                            break;
                        }
                    case DspCommon.TFilterConfig.fcBiquad2P:
                        {
                            Calc2PResponse(lValCos, lValSin, ref ArrayReal[lctrl], ref ArrayImgn[lctrl]);
                            break;
                        }
                }
            }
        }

        // Summary: Direct form 2 configuration

        public void Calc2DResponse(double ValReal, double ValImgn, ref double ResReal, ref double ResImgn)
        {
            int lctrl;
            int lIndex;
            int lFilterDim;
            double lTherReal = 0.0;
            double lTherImgn = 0.0;
            double lDenrReal = 0.0;
            double lDenrImgn = 0.0;
            double lAbscReal = 0.0;
            double lAbscImgn = 0.0;
            double lOrdiReal = 0.0;
            double lOrdiImgn = 0.0;

            // Evaluates gain times the product of (a0 z^2 + a1 z + a2)/(b0 z^2 + b1 z + b2), the
            // same as a0 + a1 z^-1 + a2 z^-2 over its b counterpart, at z = ValReal + j ValImgn. A
            // first order uses (a0 z + a1)/(b0 z + b1). lTher holds z^2.
            lFilterDim = this.HsArrayDim;
            DspCommon.ComplexMul(ValReal, ValImgn, ValReal, ValImgn, ref lTherReal, ref lTherImgn);
            ResReal = this.HsTransGain;
            ResImgn = 0.0;
            lIndex = 0;

            if (lFilterDim % 2 == 1)
            {
                DspCommon.ComplexMul(ValReal, ValImgn, this.HsTransArray[lIndex].b0, 0.0, ref lDenrReal, ref lDenrImgn);
                DspCommon.ComplexAdd(lDenrReal, lDenrImgn, this.HsTransArray[lIndex].b1, 0.0, ref lDenrReal, ref lDenrImgn);
                DspCommon.ComplexMul(ValReal, ValImgn, this.HsTransArray[lIndex].a0, 0.0, ref lAbscReal, ref lAbscImgn);
                DspCommon.ComplexAdd(lAbscReal, lAbscImgn, this.HsTransArray[lIndex].a1, 0.0, ref lAbscReal, ref lAbscImgn);
                DspCommon.ComplexDiv(lAbscReal, lAbscImgn, lDenrReal, lDenrImgn, ref lAbscReal, ref lAbscImgn);
                DspCommon.ComplexMul(ResReal, ResImgn, lAbscReal, lAbscImgn, ref ResReal, ref ResImgn);
                lFilterDim = lFilterDim - 1;
                lIndex = lIndex + 1;
            }

            lctrl = 1;
            while (lctrl < lFilterDim)
            {
                DspCommon.ComplexMul(lTherReal, lTherImgn, this.HsTransArray[lIndex].b0, 0.0, ref lOrdiReal, ref lOrdiImgn);
                DspCommon.ComplexMul(ValReal, ValImgn, this.HsTransArray[lIndex].b1, 0.0, ref lDenrReal, ref lDenrImgn);
                DspCommon.ComplexAdd(lDenrReal, lDenrImgn, this.HsTransArray[lIndex].b2, 0.0, ref lDenrReal, ref lDenrImgn);
                DspCommon.ComplexAdd(lOrdiReal, lOrdiImgn, lDenrReal, lDenrImgn, ref lDenrReal, ref lDenrImgn);
                DspCommon.ComplexMul(lTherReal, lTherImgn, this.HsTransArray[lIndex].a0,        0.0, ref lOrdiReal, ref lOrdiImgn);
                DspCommon.ComplexMul(ValReal, ValImgn, this.HsTransArray[lIndex].a1, 0.0, ref lAbscReal, ref lAbscImgn);
                DspCommon.ComplexAdd(lAbscReal, lAbscImgn, this.HsTransArray[lIndex].a2, 0.0, ref lAbscReal, ref lAbscImgn);
                DspCommon.ComplexAdd(lOrdiReal, lOrdiImgn, lAbscReal, lAbscImgn, ref lAbscReal, ref lAbscImgn);
                DspCommon.ComplexDiv(lAbscReal, lAbscImgn, lDenrReal, lDenrImgn, ref lAbscReal, ref lAbscImgn);
                DspCommon.ComplexMul(ResReal, ResImgn, lAbscReal, lAbscImgn, ref ResReal, ref ResImgn);
                lIndex = lIndex + 1;
                lctrl = lctrl + 2;
            }
        }

        // Summary: General second-order IIR configuration

        public void Calc2PResponse(double ValReal, double ValImgn, ref double ResReal, ref double ResImgn)
        {
            int lctrl;
            int lIndex;
            int lFilterDim;
            double lTherReal = 0.0;
            double lTherImgn = 0.0;
            double lDenrReal = 0.0;
            double lDenrImgn = 0.0;
            double lAbscReal = 0.0;
            double lAbscImgn = 0.0;
            double lOrdiReal = 0.0;
            double lOrdiImgn = 0.0;

            // Same per-section ratios as the cascade response, but added onto the direct term
            // instead of multiplied, matching the parallel filtering method.
            lFilterDim = this.HsArrayDim;
            DspCommon.ComplexMul(ValReal, ValImgn, ValReal, ValImgn, ref lTherReal, ref lTherImgn);
            ResReal = this.HsTransGain;
            ResImgn = 0.0;
            lIndex = 0;

            if (lFilterDim % 2 == 1)
            {
                DspCommon.ComplexMul(ValReal, ValImgn, this.HsTransArray[lIndex].b0, 0.0, ref lDenrReal, ref lDenrImgn);
                DspCommon.ComplexAdd(lDenrReal, lDenrImgn, this.HsTransArray[lIndex].b1, 0.0, ref lDenrReal, ref lDenrImgn);
                DspCommon.ComplexMul(ValReal, ValImgn, this.HsTransArray[lIndex].a0, 0.0, ref lAbscReal, ref lAbscImgn);
                DspCommon.ComplexAdd(lAbscReal, lAbscImgn, this.HsTransArray[lIndex].a1, 0.0, ref lAbscReal, ref lAbscImgn);
                DspCommon.ComplexDiv(lAbscReal, lAbscImgn, lDenrReal, lDenrImgn, ref lAbscReal, ref lAbscImgn);
                DspCommon.ComplexAdd(ResReal, ResImgn, lAbscReal, lAbscImgn, ref ResReal, ref ResImgn);
                lFilterDim = lFilterDim - 1;
                lIndex = lIndex + 1;
            }

            lctrl = 1;
            while (lctrl < lFilterDim)
            {
                DspCommon.ComplexMul(lTherReal, lTherImgn, this.HsTransArray[lIndex].b0, 0.0, ref lOrdiReal, ref lOrdiImgn);
                DspCommon.ComplexMul(ValReal, ValImgn, this.HsTransArray[lIndex].b1, 0.0, ref lDenrReal, ref lDenrImgn);
                DspCommon.ComplexAdd(lDenrReal, lDenrImgn, this.HsTransArray[lIndex].b2, 0.0, ref lDenrReal, ref lDenrImgn);
                DspCommon.ComplexAdd(lOrdiReal, lOrdiImgn, lDenrReal, lDenrImgn, ref lDenrReal, ref lDenrImgn);
                DspCommon.ComplexMul(lTherReal, lTherImgn, this.HsTransArray[lIndex].a0, 0.0, ref lOrdiReal, ref lOrdiImgn);
                DspCommon.ComplexMul(ValReal, ValImgn, this.HsTransArray[lIndex].a1, 0.0, ref lAbscReal, ref lAbscImgn);
                DspCommon.ComplexAdd(lAbscReal, lAbscImgn, this.HsTransArray[lIndex].a2, 0.0, ref lAbscReal, ref lAbscImgn);
                DspCommon.ComplexAdd(lOrdiReal, lOrdiImgn, lAbscReal, lAbscImgn, ref lAbscReal, ref lAbscImgn);
                DspCommon.ComplexDiv(lAbscReal, lAbscImgn, lDenrReal, lDenrImgn, ref lAbscReal, ref lAbscImgn);
                DspCommon.ComplexAdd(ResReal, ResImgn, lAbscReal, lAbscImgn, ref ResReal, ref ResImgn);
                lIndex = lIndex + 1;
                lctrl = lctrl + 2;
            }
        }

        // Summary: convert Direct-type 2 configuration to
        //          General second-order configuration

        public void Convert2Dto2PConfiguration()
        {
            // Order matters: residues need the roots and their counts, and Realize overwrites the
            // numerators that later residues still read. The gain is replaced last because
            // CalcFractionalCoeff starts from the old HsTransGain. If Solve returns false, nothing
            // is changed.
            double lCoeff = 0.0;

            if (Solve2PTransferFunction(ref lCoeff))
            {
                CheckMultipleRoot();
                Calculate2PTransferFunction();
                Realize2PTransferFunction();
                this.HsTransGain = lCoeff;
            }
        }

        // Summary: find 2P second-order TF coefficients

        public bool Solve2PTransferFunction(ref double Coeff)
        {
            int lctrl;
            int lIndex;
            int lFilterDim;
            int ltheNum = 0, ldenNum = 0;
            // Each section is read as polynomials in w = z^-1: numerator a2 w^2 + a1 w + a0 and
            // denominator b2 w^2 + b1 w + b0. Coeff gathers the ratio of leading coefficients
            // while ltheNum and ldenNum total the degrees.
            lFilterDim = this.HsArrayDim;
            Coeff = this.HsTransGain;
            lIndex = 0;

            if (lFilterDim % 2 == 1)
            {
                Coeff = Coeff * FindEquationCoeff(HsTransArray[lIndex].a2, HsTransArray[lIndex].a1, HsTransArray[lIndex].a0, ref ltheNum);
                Coeff = Coeff / FindEquationCoeff(HsTransArray[lIndex].b2, HsTransArray[lIndex].b1, HsTransArray[lIndex].b0, ref ldenNum);
                // The denominator roots in w are stored per section. A first order (b2 = 0) yields
                // the single root -b0/b1; for b1 = -0.7757 that is 1.289.
                CalcEquationRoot(this.HsTransArray[lIndex].b2, this.HsTransArray[lIndex].b1, this.HsTransArray[lIndex].b0, ref this.ComplexArray[lIndex].SoRe1, ref this.ComplexArray[lIndex].SoIm1, ref this.ComplexArray[lIndex].SoRe2, ref this.ComplexArray[lIndex].SoIm2);
                lFilterDim = lFilterDim - 1;
                lIndex = lIndex + 1;
            }

            lctrl = 1;
            while (lctrl < lFilterDim)
            {
                Coeff = Coeff * FindEquationCoeff(HsTransArray[lIndex].a2, HsTransArray[lIndex].a1, HsTransArray[lIndex].a0, ref ltheNum);
                Coeff = Coeff / FindEquationCoeff(HsTransArray[lIndex].b2, HsTransArray[lIndex].b1, HsTransArray[lIndex].b0, ref ldenNum);
                CalcEquationRoot(HsTransArray[lIndex].b2, HsTransArray[lIndex].b1, HsTransArray[lIndex].b0,
                    ref ComplexArray[lIndex].SoRe1, ref ComplexArray[lIndex].SoIm1,
                    ref ComplexArray[lIndex].SoRe2, ref ComplexArray[lIndex].SoIm2);
                lIndex = lIndex + 1;
                lctrl = lctrl + 2;
            }

            // When the degrees are equal, Coeff is the limit of H as w grows, the constant term of
            // the partial fractions; a lower numerator degree leaves no constant. A higher
            // numerator degree makes the method return false.
            if (ltheNum < ldenNum)
            {
                Coeff = 0.0;
            }

            if (ltheNum <= ldenNum)
            {
                return true;
            }

            return false;
        }

        // Summary: calculate 2P transform function

        public void Calculate2PTransferFunction()
        {
            int lctrl;
            int lIndex;
            int lFilterDim;
            // Computes the residue for each stored root, one for a first-order entry and two for
            // each biquad, before any coefficient is rewritten.
            lFilterDim = this.HsArrayDim;
            lIndex = 0;

            if (lFilterDim % 2 == 1)
            {
                CalcFractionalCoeff(this.ComplexArray[lIndex].SCnt1, this.ComplexArray[lIndex].SoRe1, this.ComplexArray[lIndex].SoIm1, ref this.ComplexArray[lIndex].CoRe1, ref this.ComplexArray[lIndex].CoIm1);
                lFilterDim = lFilterDim - 1;
                lIndex = lIndex + 1;
            }

            lctrl = 1;
            while (lctrl < lFilterDim)
            {
                CalcFractionalCoeff(this.ComplexArray[lIndex].SCnt1, this.ComplexArray[lIndex].SoRe1, this.ComplexArray[lIndex].SoIm1,
                    ref this.ComplexArray[lIndex].CoRe1, ref this.ComplexArray[lIndex].CoIm1);
                CalcFractionalCoeff(this.ComplexArray[lIndex].SCnt2, this.ComplexArray[lIndex].SoRe2, this.ComplexArray[lIndex].SoIm2,
                    ref this.ComplexArray[lIndex].CoRe2, ref this.ComplexArray[lIndex].CoIm2);
                lIndex = lIndex + 1;
                lctrl = lctrl + 2;
            }
        }

        // Summary: realize 2P transform function

        public void Realize2PTransferFunction()
        {
            int lctrl;
            int lIndex;
            int lFilterDim;
            lFilterDim = this.HsArrayDim;
            lIndex = 0;

            if (lFilterDim % 2 == 1)
            {
                // R/(w - p) with p = -1/b1 equals R*b1/(1 + b1 w), so only a0 carries the residue
                // and the denominator is kept.
                this.HsTransArray[lIndex].a0 = this.ComplexArray[lIndex].CoRe1 * this.HsTransArray[lIndex].b1;
                this.HsTransArray[lIndex].a1 = (double)0.0;
                this.HsTransArray[lIndex].a2 = (double)0.0;
                lFilterDim = lFilterDim - 1;
                lIndex = lIndex + 1;
            }

            lctrl = 1;
            while (lctrl < lFilterDim)
            {
                // For a pair, R1/(w-p1) + R2/(w-p2) = b2[(R1+R2)w - (R1 p2 + R2 p1)]/(b2 w^2 + b1
                // w + b0). Only real parts are kept, since the imaginary parts cancel for a
                // conjugate pair. The stored roots are overwritten with these products.
                DspCommon.ComplexMul(this.ComplexArray[lIndex].CoRe1, this.ComplexArray[lIndex].CoIm1, this.ComplexArray[lIndex].SoRe2, this.ComplexArray[lIndex].SoIm2, ref this.ComplexArray[lIndex].SoRe2, ref this.ComplexArray[lIndex].SoIm2);
                DspCommon.ComplexMul(this.ComplexArray[lIndex].CoRe2, this.ComplexArray[lIndex].CoIm2, this.ComplexArray[lIndex].SoRe1, this.ComplexArray[lIndex].SoIm1, ref this.ComplexArray[lIndex].SoRe1, ref this.ComplexArray[lIndex].SoIm1);
                this.HsTransArray[lIndex].a0 = -(this.ComplexArray[lIndex].SoRe1 + (double)this.ComplexArray[lIndex].SoRe2) * this.HsTransArray[lIndex].b2;
                this.HsTransArray[lIndex].a1 = (this.ComplexArray[lIndex].CoRe1 + (double)this.ComplexArray[lIndex].CoRe2) * this.HsTransArray[lIndex].b2;
                this.HsTransArray[lIndex].a2 = (double)0.0;
                lIndex = lIndex + 1;
                lctrl = lctrl + 2;
            }
        }

        // Summary: calculate Heaviside polynomial coefficients

        public void CalcFractionalCoeff(int SolCnt, double ValReal, double ValImgn, ref double ResReal, ref double ResImgn)
        {
            int lctrl;
            int lIndex;
            int lFilterDim;
            double lTherReal = 0.0;
            double lTherImgn = 0.0;
            double lDenrReal = 0.0;
            double lDenrImgn = 0.0;
            double lAbscReal = 0.0;
            double lAbscImgn = 0.0;
            double lOrdiReal = 0.0;
            double lOrdiImgn = 0.0;

            // Evaluates gain times every section's N(w)/D(w) at w equal to the given root. The
            // section whose denominator vanishes there gets its denominator replaced by what is
            // left after removing (w - root). The result is lim (w - root)H(w), the residue. The
            // terms run in w order, a2 w^2 + a1 w + a0, opposite to Calc2DResponse.
            lFilterDim = this.HsArrayDim;
            DspCommon.ComplexMul(ValReal, ValImgn, ValReal, ValImgn, ref lTherReal, ref lTherImgn);
            ResReal = this.HsTransGain;
            ResImgn = 0.0;
            lIndex = 0;

            if (lFilterDim % 2 == 1)
            {
                DspCommon.ComplexMul(ValReal, ValImgn, this.HsTransArray[lIndex].b1, 0.0, ref lDenrReal, ref lDenrImgn);
                DspCommon.ComplexAdd(lDenrReal, lDenrImgn, this.HsTransArray[lIndex].b0, 0.0, ref lDenrReal, ref lDenrImgn);

                // For a first-order denominator b0 + b1 w, removing the vanishing factor leaves
                // b1.
                if (Math.Abs(lDenrReal) + Math.Abs(lDenrImgn) < DspIir.SysMinimumValue)
                {
                    lDenrReal = this.HsTransArray[lIndex].b1;
                    lDenrImgn = 0.0;
                }
                DspCommon.ComplexMul(ValReal, ValImgn, this.HsTransArray[lIndex].a1, 0.0, ref lAbscReal, ref lAbscImgn);
                DspCommon.ComplexAdd(lAbscReal, lAbscImgn, this.HsTransArray[lIndex].a0, 0.0, ref lAbscReal, ref lAbscImgn);
                DspCommon.ComplexDiv(lAbscReal, lAbscImgn, lDenrReal, lDenrImgn, ref lAbscReal, ref lAbscImgn);
                DspCommon.ComplexMul(ResReal, ResImgn, lAbscReal, lAbscImgn, ref ResReal, ref ResImgn);
                lFilterDim = lFilterDim - 1;
                lIndex = lIndex + 1;
            }

            lctrl = 1;
            while (lctrl < lFilterDim)
            {
                DspCommon.ComplexMul(lTherReal, lTherImgn, this.HsTransArray[lIndex].b2, 0.0, ref lOrdiReal, ref lOrdiImgn);
                DspCommon.ComplexMul(ValReal, ValImgn, this.HsTransArray[lIndex].b1, 0.0, ref lDenrReal, ref lDenrImgn);
                DspCommon.ComplexAdd(lDenrReal, lDenrImgn, this.HsTransArray[lIndex].b0, 0.0, ref lDenrReal, ref lDenrImgn);
                DspCommon.ComplexAdd(lOrdiReal, lOrdiImgn, lDenrReal, lDenrImgn, ref lDenrReal, ref lDenrImgn);

                if (Math.Abs(lDenrReal) + Math.Abs(lDenrImgn) < DspIir.SysMinimumValue)
                {
                    // The factor left is b2*(w - other root): if w is the first root, w - root1 is
                    // near zero and w - root2 is used instead.
                    DspCommon.ComplexSub(ValReal, ValImgn, this.ComplexArray[lIndex].SoRe1, this.ComplexArray[lIndex].SoIm1, ref lDenrReal, ref lDenrImgn);
                    if (Math.Abs(lDenrReal) + Math.Abs(lDenrImgn) < DspIir.SysMinimumValue)
                    {
                        DspCommon.ComplexSub(ValReal, ValImgn, this.ComplexArray[lIndex].SoRe2, this.ComplexArray[lIndex].SoIm2, ref lDenrReal, ref lDenrImgn);
                    }
                    DspCommon.ComplexMul(lDenrReal, lDenrImgn, this.HsTransArray[lIndex].b2, 0.0, ref lDenrReal, ref lDenrImgn);

                    // A double root leaves both differences near zero; the denominator is then set
                    // to 1.
                    if (Math.Abs(lDenrReal) + Math.Abs(lDenrImgn) < DspIir.SysMinimumValue)
                    {
                        lDenrReal = 1.0;
                        lDenrImgn = 0.0;
                    }
                }

                DspCommon.ComplexMul(lTherReal, lTherImgn, this.HsTransArray[lIndex].a2, 0.0, ref lOrdiReal, ref lOrdiImgn);
                DspCommon.ComplexMul(ValReal, ValImgn, this.HsTransArray[lIndex].a1, 0.0, ref lAbscReal, ref lAbscImgn);
                DspCommon.ComplexAdd(lAbscReal, lAbscImgn, this.HsTransArray[lIndex].a0, 0.0, ref lAbscReal, ref lAbscImgn);
                DspCommon.ComplexAdd(lOrdiReal, lOrdiImgn, lAbscReal, lAbscImgn, ref lAbscReal, ref lAbscImgn);
                DspCommon.ComplexDiv(lAbscReal, lAbscImgn, lDenrReal, lDenrImgn, ref lAbscReal, ref lAbscImgn);
                DspCommon.ComplexMul(ResReal, ResImgn, lAbscReal, lAbscImgn, ref ResReal, ref ResImgn);
                lIndex = lIndex + 1;
                lctrl = lctrl + 2;
            }
            // The residue is divided by the multiplicity count from CheckMultipleRoot, 1 for a
            // distinct root.
            DspCommon.ComplexDiv(ResReal, ResImgn, (double)(SolCnt), 0.0, ref ResReal, ref ResImgn);
        }

        // Summary: check multiple pole and zero

        public void CheckMultipleRoot()
        {
            int lctrl;
            int lIndex;
            int lFilterDim;
            // Each stored root gets the count of stored roots exactly equal to it, counting
            // itself, so a computed root gets at least 1. The first-order entry has one root, so
            // its second count is 0.
            lFilterDim = this.HsArrayDim;
            lIndex = 0;

            if (lFilterDim % 2 == 1)
            {
                this.ComplexArray[lIndex].SCnt1 = CountMultipleRoot(this.ComplexArray[lIndex].SoRe1, this.ComplexArray[lIndex].SoIm1);
                this.ComplexArray[lIndex].SCnt2 = 0;
                lFilterDim = lFilterDim - 1;
                lIndex = lIndex + 1;
            }

            lctrl = 1;
            while (lctrl < lFilterDim)
            {
                this.ComplexArray[lIndex].SCnt1 = CountMultipleRoot(this.ComplexArray[lIndex].SoRe1, this.ComplexArray[lIndex].SoIm1);
                this.ComplexArray[lIndex].SCnt2 = CountMultipleRoot(this.ComplexArray[lIndex].SoRe2, this.ComplexArray[lIndex].SoIm2);
                lIndex = lIndex + 1;
                lctrl = lctrl + 2;
            }
        }

        // Summary: find duplicate solutions

        public int CountMultipleRoot(double ValReal, double ValImgn)
        {
            int lctrl;
            int lIndex;
            int lFilterDim;
            int ltheNum = 0;
            // Exact equality is used, so roots that differ in the last bit count as distinct.
            lFilterDim = this.HsArrayDim;
            lIndex = 0;

            if (lFilterDim % 2 == 1)
            {
                if ((ValReal == this.ComplexArray[lIndex].SoRe1) && (ValImgn == this.ComplexArray[lIndex].SoIm1))
                {
                    ltheNum = ltheNum + 1;
                }
                lFilterDim = lFilterDim - 1;
                lIndex = lIndex + 1;
            }

            lctrl = 1;
            while (lctrl < lFilterDim)
            {
                if ((ValReal == this.ComplexArray[lIndex].SoRe1) && (ValImgn == this.ComplexArray[lIndex].SoIm1))
                {
                    ltheNum = ltheNum + 1;
                }
                if ((ValReal == this.ComplexArray[lIndex].SoRe2) && (ValImgn == this.ComplexArray[lIndex].SoIm2))
                {
                    ltheNum = ltheNum + 1;
                }
                lIndex = lIndex + 1;
                lctrl = lctrl + 2;
            }
            return ltheNum;
        }

        // Summary: return denumerator's coefficient

        public double FindEquationCoeff(double A, double B, double C, ref int Deg)
        {
            // Returns the leading nonzero coefficient of A w^2 + B w + C and adds its degree to
            // Deg. If A and B are both zero it returns C and leaves Deg unchanged.
            if (A != 0.0)
            {
                double ltheCoeff = A;
                Deg = Deg + 2;
                return ltheCoeff;
            }
            else if (B != 0.0)
            {
                double ltheCoeff = B;
                Deg = Deg + 1;
                return ltheCoeff;
            }
            else
            {
                return C;
            }
        }

        // Summary: solve equation given A , B, C
        // if A is zero : Re1 = -C/B;


        public int CalcEquationRoot(double A, double B, double C,
                ref double Re1, ref double Im1, ref double Re2, ref double Im2)
        {
            double lDisc;
            int lQuery = 0;
            // Outputs are zeroed first, so unused roots read 0. The return value is the number of
            // roots: 0, 1 for the linear case, or 2.
            Re1 = 0.0;
            Im1 = 0.0;
            Re2 = 0.0;
            Im2 = 0.0;
            if (A == 0.0)
            {
                if (B != 0.0)
                {
                    Re1 = -C / B;
                    lQuery = 1;
                }
                return lQuery;
            }

            // A positive discriminant gives two real roots and zero gives Re1 = Re2. A negative
            // one gives a conjugate pair whose Im1 sign follows A; for example, w^2 + 1 gives
            // discriminant -4 and roots 0 +- j.
            lDisc = (double)(B * B - 4.00 * A * C);

            if (lDisc > 0.0)
            {
                Re1 = (double)(-B + Math.Sqrt(lDisc)) / (2 * A);
                Re2 = (double)(-B - Math.Sqrt(lDisc)) / (2 * A);
                lQuery = 2;
            }

            if (lDisc == 0.0)
            {
                Re1 = -B / (2.00 * A);
                Re2 = Re1;
                lQuery = 2;
            }

            if (lDisc < 0.0)
            {
                Re1 = -B / (2.00 * A);
                Re2 = Re1;
                Im1 = (double)Math.Sqrt(-lDisc) / (2 * A);
                Im2 = -Im1;
                lQuery = 2;
            }
            return lQuery;
        }
    }
}
