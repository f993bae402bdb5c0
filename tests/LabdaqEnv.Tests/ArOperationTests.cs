using Labdaq7;
using Xunit;

namespace LabdaqEnv.Tests
{
    public class ArOperationTests : StandInTest, System.IDisposable
    {
        // The program never turns the operation channels on: leave them off for the other tests.
        public void Dispose()
        {
            DaqControl.ArOperationOn = false;
            DaqControl.ArOperationChannelNum = 0;
        }

        // The measurement data set after the start (one board in use: CH1..CH9) gets an operation
        // channel, channel 9 (CH10), made as the AD data set makes it. Two samples are taken as
        // OmuronEnv.GetSamplingData takes them: sample 0 has every AD channel at 100, sample 1 has
        // CH1..CH9 = 2, 3, ..., 10.
        private static int Sample(string op9)
        {
            Start();
            int cg = clsDataset.Datasets[clsDataset.CurAdDsHandle].ChannelGroupHandle;

            DaqControl.ArOperationOn = true;
            DaqControl.ArOperationChannelNum = 1;
            DaqControl.ArOperationName[9] = "";
            DaqControl.ArOperationUnit[9] = "";
            DaqControl.ArOperation[9] = op9;
            Assert.True(MsrChannel.AddChannelGroupArOperation(cg));

            for (int s = 0; s < 2; s++)
            {
                for (int ch = 0; ch < 9; ch++)
                {
                    MsrChannel.AppendChannelData(cg, ch, s == 0 ? 100.0 : ch + 2.0, 0, 0);
                }
                clsArOperation2.CalcAllOperation(cg, MsrChannel.DataChannel[cg, 8].DataNum - 1);
            }
            return cg;
        }

        [Theory]
        [InlineData("CH1+CH2*CH3", 14.0)]
        [InlineData("(CH1+CH2)*CH3", 20.0)]
        [InlineData("CH3-CH2-CH1", -1.0)]
        [InlineData("ch9 / (CH1 * 2.5)", 2.0)]
        [InlineData("-CH1*-(CH2-0.5)", 5.0)]
        [InlineData("CH1/(CH2-3)", 0.0)]
        [InlineData("CH1+", 0.0)]
        [InlineData("CH1*(CH2", 0.0)]
        [InlineData("CH0+1", 0.0)]
        [InlineData("CH1)", 0.0)]
        public void ExpressionGivesValueOfNewestSample(string expr, double expected)
        {
            int cg = Sample(expr);

            Assert.Equal(2, MsrChannel.DataChannel[cg, 9].DataNum);
            Assert.Equal(expected, MsrChannel.DataChannel[cg, 9].DataDbl[1], 9);
        }
    }
}
