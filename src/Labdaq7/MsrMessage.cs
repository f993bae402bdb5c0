/*
 * Keeps a rolling buffer of timestamped messages and shows the newest ones in a TextBox whose
 * height, and its Panel's, follow the visible line count. Each message can also be appended to a
 * Shift_JIS log file. DrawMessage stores a line, switches back to message mode and calls
 * RefreshMessage. DrawStatus replaces the text and sets status mode, in which RefreshMessage does
 * nothing until the next DrawMessage. ChangeLineNum clamps the line count, resizes and redraws.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Labdaq7
{
    class MsrMessage
    {
   public const Int32 MIN_LINE_NUM = 1;
     public const Int32 MAX_LINE_NUM = 40;
   public const Int32 LINEBUFF_MAX = 1024;

        int DisplayLineMax;
        int CurLineNum;
        int DispLayMode;

        string[] LineBuff = new string[LINEBUFF_MAX];

        TextBox tbox;
        Panel pnl;
        bool MessageSaveOn;


        public MsrMessage(TextBox tb,Panel pl,int defLineNum,bool messon)
        {
            tbox = tb;
            pnl = pl;
            DisplayLineMax = defLineNum;
            DispLayMode = 0; //0 Message,1 Status

            //Text,Panel用
          Int32 k;
          // Height allows 15 pixels per line plus 2; for example 5 lines gives 77 and a panel of
          // 81. ChangeLineNum uses 10 plus 13 per line instead.
          Int32 h = 2 + DisplayLineMax * 15;
            pnl.Height = 2 + h + 2;
            tbox.Top = 2;
            tbox.Height = h;
            

            CurLineNum = 0;
            //バッファリセット
            for (k = 0; k < LINEBUFF_MAX; ++k)
            {
                LineBuff[k] = "";
            }
            //Display
            tbox.Text = "";
            MessageSaveOn=messon;

        }

        //メッセージを下部へ表示する
        public void DrawMessage(string mess)
        {
            

            //時間をつける
            mess = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + " >" + mess;
            //バッファに保存する
            Int32 k;
            // Once 1024 lines are stored, each new message shifts every entry down one, dropping
            // the oldest, and CurLineNum stays at 1024.
            if(CurLineNum < LINEBUFF_MAX)
            {
                LineBuff[CurLineNum] = mess;
                CurLineNum++;
            }
            else
            { 
                //１行づつずらし最後へ
                for (k = 1; k < LINEBUFF_MAX; k++)
                {
                    LineBuff[k - 1] = LineBuff[k];
                }
                LineBuff[LINEBUFF_MAX - 1] = mess;
            }

            DispLayMode = 0; //ステータスモードリセット
            RefreshMessage();

            //保存
            if (MessageSaveOn)
            {
                // The file is opened in append mode for each message and closed at once by the
                // using block.
                using (StreamWriter sw = new StreamWriter(clsComBase.LogFolder  + "\\LabdaqLog.txt",
                    true, Encoding.GetEncoding("Shift_JIS")))
                {
                    sw.WriteLine(mess);
                }
            }
        }

        //ステータスを表示する
        public void DrawStatus(string mess)
        {
            DispLayMode = 1; //ステータスモード
            tbox.Text = mess;
            tbox.SelectionStart = tbox.Text.Length;
        }

        //保存されているメッセージを表示する
        public void RefreshMessage()
        {
            if (DispLayMode == 1) return;
          Int32 k, top;
            if (CurLineNum < DisplayLineMax) top = 0;
            else top = CurLineNum - DisplayLineMax;
            string txt = "";
            for (k = 0; k < DisplayLineMax; ++k)
            {
                if (top + k >= CurLineNum) break;
                if (k == 0) txt += LineBuff[top + k];
                else txt = txt + "\r\n" + LineBuff[top + k]; 
            }
            
            tbox.Text = txt;
            // Putting the caret at the end keeps the last line in view.
            tbox.SelectionStart = tbox.Text.Length;
        }

        //行数を増減する
        public void ChangeLineNum(Int32 dy)
        {
            DisplayLineMax+=dy;
            // Clamped to 1..40 whatever dy is; 38 plus 5 gives 40.
            if (DisplayLineMax < MIN_LINE_NUM) DisplayLineMax = MIN_LINE_NUM;
            if (DisplayLineMax > MAX_LINE_NUM) DisplayLineMax = MAX_LINE_NUM;
           Int32 h = 10 + DisplayLineMax * 13;
            //Text,Panelの調整
            pnl.Height = h + 8;
            tbox.Height = h;
            
            RefreshMessage();
        }

        //メッセージ保存の切り替え
        public void ChangeSaveOn(bool saveon)
        {
            MessageSaveOn = saveon;
        }

    }
}
