using System;
using System.Globalization;

namespace Labdaq7
{
    /// <summary>
    /// アリスメテック演算チャンネルの計算
    /// Arithmetic operation channels. The operation channels follow the AD channels
    /// (AdGetChannelNum() to AdGetChannelNum() + ArOperationChannelNum - 1, made by
    /// MsrChannel.AddChannelGroupArOperation), and, like the name and unit tables, the expression
    /// of channel m is DaqControl.ArOperation[m], indexed by the absolute channel number.
    /// An expression is made of numbers, channel references, + - * /, unary minus and
    /// parentheses. A channel is referred to as "CH" and its 1-based number, as the channel
    /// lists show it ("001" is channel index 0), so "CH1" is channel 0; case is ignored.
    /// </summary>
    class clsArOperation2
    {
        private string Expr;        // 演算文字列
        private int Pos;            // 解析位置
        private int Chgrp;          // チャンネル群
        private int DataIndex;      // サンプル位置

        /// <summary>
        /// 全演算チャンネルの計算
        /// Computes every operation channel for the sample at dataIndex and stores the result at
        /// the same index. A bad expression, a missing channel value or a result that is not a
        /// finite number (division by zero) stores 0.
        /// </summary>
        /// <param name="chgrp"></param>
        /// <param name="dataIndex"></param>
        public static void CalcAllOperation(int chgrp, int dataIndex)
        {
            int ch, ch2, m;
            double value;

            if (dataIndex < 0)
            {
                return;
            }

            ch = DaqControl.AdGetChannelNum();
            ch2 = DaqControl.AdGetChannelNum() + DaqControl.ArOperationChannelNum;

            // Channels are computed in order, so an expression may use an earlier operation channel.
            for (m = ch; m < ch2; m++)
            {
                if (m >= MsrChannel.DATA_CHANNEL_MAX)
                {
                    break;      // Bound error.
                }
                if (!MsrChannel.DataChannel[chgrp, m].Enable)
                {
                    continue;
                }
                if (dataIndex >= MsrChannel.DataChannel[chgrp, m].DataNumMax)
                {
                    continue;
                }

                value = CalcOperation(chgrp, dataIndex, DaqControl.ArOperation[m]);

                //*** 値の格納***
                MsrChannel.DataChannel[chgrp, m].DataDbl[dataIndex] = value;
                if (MsrChannel.DataChannel[chgrp, m].DataNum <= dataIndex)
                {
                    MsrChannel.DataChannel[chgrp, m].DataNum = dataIndex + 1;
                }
            }
        }

        // 演算文字列を計算する（エラー時は0）
        private static double CalcOperation(int chgrp, int dataIndex, string expr)
        {
            double value;

            if (expr == null)
            {
                return 0.0;
            }
            clsArOperation2 op = new clsArOperation2();
            op.Expr = expr;
            op.Pos = 0;
            op.Chgrp = chgrp;
            op.DataIndex = dataIndex;
            try
            {
                value = op.ParseExpr();
                op.SkipSpace();
                if (op.Pos < op.Expr.Length)
                {
                    return 0.0;         // 余分な文字
                }
            }
            catch (FormatException)
            {
                return 0.0;
            }
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return 0.0;
            }
            return value;
        }

        // 式 = 項 { (+|-) 項 }
        private double ParseExpr()
        {
            double value = ParseTerm();
            while (true)
            {
                SkipSpace();
                if (Pos >= Expr.Length)
                {
                    return value;
                }
                if (Expr[Pos] == '+')
                {
                    Pos++;
                    value += ParseTerm();
                }
                else if (Expr[Pos] == '-')
                {
                    Pos++;
                    value -= ParseTerm();
                }
                else
                {
                    return value;
                }
            }
        }

        // 項 = 因子 { (*|/) 因子 }
        private double ParseTerm()
        {
            double value = ParseFactor();
            while (true)
            {
                SkipSpace();
                if (Pos >= Expr.Length)
                {
                    return value;
                }
                if (Expr[Pos] == '*')
                {
                    Pos++;
                    value *= ParseFactor();
                }
                else if (Expr[Pos] == '/')
                {
                    Pos++;
                    value /= ParseFactor();
                }
                else
                {
                    return value;
                }
            }
        }

        // 因子 = -因子 | ( 式 ) | 数値 | CHn
        private double ParseFactor()
        {
            double value, xvalue;
            int start, chno;

            SkipSpace();
            if (Pos >= Expr.Length)
            {
                throw new FormatException();
            }
            if (Expr[Pos] == '-')
            {
                Pos++;
                return -ParseFactor();
            }
            if (Expr[Pos] == '(')
            {
                Pos++;
                value = ParseExpr();
                SkipSpace();
                if (Pos >= Expr.Length || Expr[Pos] != ')')
                {
                    throw new FormatException();
                }
                Pos++;
                return value;
            }
            if (char.ToUpperInvariant(Expr[Pos]) == 'C')
            {
                // チャンネル参照 CHn（nは1から）
                if (Pos + 1 >= Expr.Length || char.ToUpperInvariant(Expr[Pos + 1]) != 'H')
                {
                    throw new FormatException();
                }
                Pos += 2;
                start = Pos;
                while (Pos < Expr.Length && char.IsDigit(Expr[Pos]))
                {
                    Pos++;
                }
                if (!int.TryParse(Expr.Substring(start, Pos - start), NumberStyles.None, CultureInfo.InvariantCulture, out chno) ||
                    chno < 1 || chno > MsrChannel.DATA_CHANNEL_MAX)
                {
                    throw new FormatException();
                }
                xvalue = 0.0;
                value = 0.0;
                if (!MsrChannel.GetChannelData(Chgrp, chno - 1, DataIndex, ref xvalue, ref value))
                {
                    throw new FormatException();    // そのサンプルの値がない
                }
                return value;
            }
            // 数値
            start = Pos;
            while (Pos < Expr.Length && (char.IsDigit(Expr[Pos]) || Expr[Pos] == '.'))
            {
                Pos++;
            }
            if (!double.TryParse(Expr.Substring(start, Pos - start), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out value))
            {
                throw new FormatException();
            }
            return value;
        }

        private void SkipSpace()
        {
            while (Pos < Expr.Length && char.IsWhiteSpace(Expr[Pos]))
            {
                Pos++;
            }
        }
    }
}
