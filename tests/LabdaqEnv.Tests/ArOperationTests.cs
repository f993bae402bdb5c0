using Labdaq7;
using Xunit;

namespace LabdaqEnv.Tests
{
    public class ArOperationTests : System.IDisposable
    {
        private const int CG = 0;

        // The program never turns the operation channels on: leave them off for the other tests.
        public void Dispose()
        {
            DaqControl.ArOperationOn = false;
            DaqControl.ArOperationChannelNum = 0;
        }

        // One board (9 AD channels, CH1..CH9) and two operation channels, channels 9 and 10
        // (CH10, CH11), made the way the AD dataset makes them (clsDataset.CreateDataSet, DSTYPE_AD).
        // Two samples are taken as OmuronEnv.GetSamplingData takes them: sample 0 has every AD
        // channel at 100, sample 1 has CH1..CH9 = 2, 3, ..., 10.
        private static void Sample(string op9, string op10)
        {
            MsrUnit.Initial();
            MsrChannel.Initial();
            DaqControl.Initial();
            DaqControl.InitialDevice();
            OmuronEnv.MsrConfig.SamplingNumber = 2;     // a two-sample run
            OmuronEnv.BoardConfig.PortNumber = 1;
            OmuronEnv.BoardConfig.Enabled[0] = true;
            OmuronEnv.BoardConfig.SerialNumber[0] = "S1";
            OmuronEnv.UpdateBoardUseConfig();

            DaqControl.ArOperationOn = true;
            DaqControl.ArOperationChannelNum = 2;
            for (int m = 9; m < 11; m++)
            {
                DaqControl.ArOperationName[m] = "";
                DaqControl.ArOperationUnit[m] = "";
            }
            DaqControl.ArOperation[9] = op9;
            DaqControl.ArOperation[10] = op10;
            MsrChannel.CreateChannelGroupAD(CG);
            Assert.True(MsrChannel.AddChannelGroupArOperation(CG));

            for (int s = 0; s < 2; s++)
            {
                for (int ch = 0; ch < 9; ch++)
                {
                    MsrChannel.AppendChannelData(CG, ch, s == 0 ? 100.0 : ch + 2.0, 0, 0);
                }
                clsArOperation2.CalcAllOperation(CG, MsrChannel.DataChannel[CG, 8].DataNum - 1);
            }
        }

        [Theory]
        [InlineData("CH1+CH2*CH3", 14.0)]
        [InlineData("(CH1+CH2)*CH3", 20.0)]
        [InlineData("CH3-CH2-CH1", -1.0)]
        [InlineData("CH3/CH1/2", 1.0)]
        [InlineData("ch9 / (CH1 * 2.5)", 2.0)]
        [InlineData("-CH1*-(CH2-0.5)", 5.0)]
        [InlineData("10-(CH2-1)*2+-CH1", 4.0)]
        [InlineData("CH1/(CH2-3)", 0.0)]
        [InlineData("CH1+", 0.0)]
        [InlineData("CH1*(CH2", 0.0)]
        [InlineData("CH0+1", 0.0)]
        [InlineData("CH1)", 0.0)]
        public void ExpressionGivesValueOfNewestSample(string expr, double expected)
        {
            Sample(expr, "1");

            Assert.Equal(2, MsrChannel.DataChannel[CG, 9].DataNum);
            Assert.Equal(expected, MsrChannel.DataChannel[CG, 9].DataDbl[1], 9);
        }

        [Fact]
        public void EachOperationIsStoredInItsOwnChannelAtEachSample()
        {
            Sample("CH1+CH2", "CH10*CH3");

            // sample 0: 100+100, then 200*100; sample 1: 2+3, then 5*4
            Assert.Equal(new double[] { 200.0, 5.0 }, MsrChannel.DataChannel[CG, 9].DataDbl);
            Assert.Equal(new double[] { 20000.0, 20.0 }, MsrChannel.DataChannel[CG, 10].DataDbl);
            Assert.Equal(2, MsrChannel.DataChannel[CG, 10].DataNum);
        }
    }
}
