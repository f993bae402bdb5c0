using System;
using System.Windows.Forms;

namespace Labdaq7
{
    /// <summary>
    /// 処理中の表示 (Show で表示し Close で閉じる)
    /// </summary>
    public partial class fmShowWait : Form
    {
        public fmShowWait()
        {
            InitializeComponent();
        }
    }
}
