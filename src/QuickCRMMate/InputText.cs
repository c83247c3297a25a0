using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace QuickCRMMate
{
    /// <summary>
    /// テキスト用のユーザコントロール
    /// </summary>
    public class InputText : UserControl
    {
        private const string ModuleName = "InputText";

        [DllImport("User32.Dll")]
        public static extern int SendMessage(int hwnd, int wMsg, int wParam, ref int lParam);

        const int EM_GETSEL = 176;
        const int EM_LINEFROMCHAR = 201;
        const int EM_LINEINDEX = 187;

        const int WM_MOUSEMOVE = 512;
        const int WM_LBUTTONDOWN = 513;
        const int WM_LBUTTONUP = 514;

        public delegate void StrMSG(string str);
        private System.Threading.Mutex _mutex;

        ///--------------------------
        ///▼　テキストボックスへの　マウスクリック時のイベント
        ///--------------------------
        public event OnInputTextClickEvent InputTextClickEvent;

        ///--------------------------
        ///▼　LostFocusイベント
        ///--------------------------
        public event EventHandler OnLostFocusEvent;
        private System.Windows.Forms.TextBox textBox1;

        private System.ComponentModel.IContainer components = null;
        //テキストボックスの表示テキストを変更するためのSB
        private StringBuilder sb = new StringBuilder();

        private bool MultiFlg = true;

        /// <summary>
        /// 親コントロール
        /// </summary>
        System.Windows.Forms.Control mparentcontrol = null;
        private string myinpatr = null;

        private int mcharcount = 10;
        private int mrowcount = 5;

        Color mbackcolor = Color.White;

        ///--------------------------
        ///▼　コンストラクタ
        ///--------------------------
        public InputText()
        {
            _mutex = new System.Threading.Mutex();
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.Window;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Enabled = false;
            this.textBox1.Location = new System.Drawing.Point(0, 0);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox1.Size = new System.Drawing.Size(111, 40);
            this.textBox1.TabIndex = 0;
            this.textBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBox1_MouseDown);
            this.textBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.textBox1_MouseMove);
            this.textBox1.Leave += new System.EventHandler(this.textBox1_Leave);
            this.textBox1.Resize += new System.EventHandler(this.textBox1_Resize);
            this.textBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textBox1_MouseUp);
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // InputText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBox1);
            this.Name = "InputText";
            this.Size = new System.Drawing.Size(111, 40);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBox1_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.textBox1_MouseMove);
            this.Resize += new System.EventHandler(this.InputText_Resize);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textBox1_MouseUp);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public new bool EnabledEx
        {
            get
            {
                return textBox1.Enabled;
            }
            set
            {
                textBox1.Enabled = value;
            }
        }

        /// <summary>
        /// テキストボックスへの個別アクセス
        /// </summary>
        public TextBox TxtBox
        {
            get
            {
                return textBox1;
            }
            set
            {
                textBox1 = value;
            }
        }

        /// <summary>
        /// 文字数
        /// </summary>
        public int CharCount
        {
            get
            {
                return mcharcount;
            }
            set
            {
                mcharcount = value;
            }
        }

        /// <summary>
        /// 行数
        /// </summary>
        public int RowCount
        {
            get
            {
                return mrowcount;
            }
            set
            {
                mrowcount = value;
            }
        }

        /// <summary>
        /// 親コントロール
        /// </summary>
        public Control mParentControl
        {
            get { return mparentcontrol; }
            set { mparentcontrol = value; }
        }



        public new Color BackColorEx
        {
            get { return textBox1.BackColor; }
            set { mbackcolor = value; textBox1.BackColor = value; }
        }

        /// <summary>
        /// 属性
        /// </summary>
        public string MyInpAtr
        {
            get { return myinpatr; }
            set { myinpatr = value; }
        }

        /// <summary>
        /// テキストボックスへのマウスクリック時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox1_MouseDown(object sender, MouseEventArgs e)
        {
            if (InputTextClickEvent != null)
                this.InputTextClickEvent(sender, e);

            TextBox textBox = sender as TextBox;

            if (null == textBox) return;

            Point p2 = textBox.PointToScreen(new Point(e.X, e.Y));
            Point p3 = PointToScreen(new Point(0, 0));
            PublicDef.SendWindowMessage(
                            Handle,
                            WM_LBUTTONDOWN,
                            (IntPtr)1,
                            (IntPtr)MakeLParam(p2.X - p3.X, p2.Y - p3.Y));
        }

        private int MakeLParam(int LoWord, int HiWord)
        {
            return (HiWord << 16) | (LoWord & 0xFFFF);
        }

        /// <summary>
        /// テキストボックスへのマウス移動時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox1_MouseMove(object sender, MouseEventArgs e)
        {
            controlsize();
            TextBox textBox = sender as TextBox;

            if (null == textBox) return;

            Point p2 = textBox.PointToScreen(new Point(e.X, e.Y));
            Point p3 = PointToScreen(new Point(0, 0));
            PublicDef.SendWindowMessage(
                            Handle,
                            WM_MOUSEMOVE,
                            (IntPtr)1,
                            (IntPtr)MakeLParam(p2.X - p3.X, p2.Y - p3.Y));
        }

        /// <summary>
        /// テキストボックスへのマウスアップ時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox1_MouseUp(object sender, MouseEventArgs e)
        {
            controlsize();
            TextBox textBox = sender as TextBox;

            if (null == textBox) return;

            Point p2 = textBox.PointToScreen(new Point(e.X, e.Y));
            Point p3 = PointToScreen(new Point(0, 0));
            PublicDef.SendWindowMessage(
                            Handle,
                            WM_LBUTTONUP,
                            (IntPtr)1,
                            (IntPtr)MakeLParam(p2.X - p3.X, p2.Y - p3.Y));
        }

        /// <summary>
        /// テキストボックスへのリサイズ時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox1_Resize(object sender, EventArgs e)
        {
            controlsize();
            if (textBox1.Width > this.Width) textBox1.Width = this.Width;
            if (textBox1.Height > this.Height) textBox1.Height = this.Height;

            if (this.Width > textBox1.Width) this.Width = textBox1.Width;
            if (this.Height > textBox1.Height) this.Height = textBox1.Height;
        }

        private void InputText_Resize(object sender, EventArgs e)
        {
            controlsize();
            if (textBox1.Width > this.Width) textBox1.Width = this.Width;
            if (textBox1.Height > this.Height) textBox1.Height = this.Height;

            if (this.Width > textBox1.Width) this.Width = textBox1.Width;
            if (this.Height > textBox1.Height) this.Height = textBox1.Height;
        }

        private void controlsize()
        {
            if (mparentcontrol == null) return;
            if (this.Left < PublicDef.Context.DefaLabelLeft)
                this.Left = PublicDef.Context.DefaLabelLeft;
            if (this.Top < PublicDef.Context.DefaLabelTop)
                this.Top = PublicDef.Context.DefaLabelTop;

            if (this.Height > mparentcontrol.Height - PublicDef.Context.DefaLabelTop - PublicDef.Context.DefaLabelBottom)
                this.Height = mparentcontrol.Height - PublicDef.Context.DefaLabelTop - PublicDef.Context.DefaLabelBottom;
            if (this.Width > mparentcontrol.Width - PublicDef.Context.DefaLabelLeft - PublicDef.Context.DefaLabelRight)
                this.Width = mparentcontrol.Width - PublicDef.Context.DefaLabelLeft - PublicDef.Context.DefaLabelRight;

            if (this.Left > mparentcontrol.Width - this.Width - PublicDef.Context.DefaLabelRight)
                this.Left = mparentcontrol.Width - this.Width - PublicDef.Context.DefaLabelRight;
            if (this.Top > mparentcontrol.Height - this.Height - PublicDef.Context.DefaLabelBottom)
                this.Top = mparentcontrol.Height - this.Height - PublicDef.Context.DefaLabelBottom;
        }


        private void GetCaretPos(int TextHwnd, ref int LineNo, ref int ColNo)
        {
            int lngSelPos = 0;
            int i = 0;
            int lngSelStart = 0;
            int lngSelEnd = 0;
            int lngLen = 0;

            lngSelPos = SendMessage(TextHwnd, EM_GETSEL, lngSelEnd, ref lngLen);
            i = lngSelPos / 65536;
            LineNo = SendMessage(TextHwnd, EM_LINEFROMCHAR, i, ref lngLen) + 1;
            lngSelStart = SendMessage(TextHwnd, EM_LINEINDEX, -1, ref lngLen);
            ColNo = i - lngSelStart + 1;
        }

        //'<summary>
        //'文字列を切り出して配列に詰め込む
        //'</summary>
        //'<param name="aStr">Byte配列を文字列にしたもの</param>
        //'<returns>切り出した文字列の配列</returns>
        private string[] SplitStr(string aStr) {
            // 項目区切り処理
            int wCnt;
            int quatCnt = 0;
            int loadPos = 0;
            System.Collections.ArrayList itemList = new System.Collections.ArrayList();
            for (wCnt = 0; wCnt < aStr.Length; wCnt++)
            {
                if (aStr[wCnt] == '"')
                {
                    // クォーテーション
                    quatCnt++;
                }
                else if (aStr[wCnt] == ',')
                {
                    // カンマ
                    if (quatCnt % 2 == 0)
                    {
                        // クォーテーション区間内に、カンマがあるか確認
                        itemList.Add(aStr.Substring(loadPos, wCnt - loadPos));
                        loadPos = wCnt + 1;
                        quatCnt = 0;
                    }
                }
                if (wCnt == (aStr.Length - 1))
                {
                    // 最終アイテム追加
                    itemList.Add(aStr.Substring(loadPos, wCnt - loadPos + 1));
                }
            }
            // クォーテーション区切り、ダブルクォーテーション置換え
            string[] regSplit = new string[itemList.Count];
            for (wCnt = 0; wCnt < itemList.Count; wCnt++)
            {
                string str = itemList[wCnt].ToString();
                if (str.StartsWith("\""))
                {
                    str = str.Substring(1);
                }
                if (str.EndsWith("\""))
                {
                    str = str.Substring(0, str.Length - 1);
                }
                regSplit[wCnt] = str.Replace("\"\"", "\"");
            }
            return regSplit;
        }

        //'<summary>
        //'テキストボックスへ文字列を配置する
        //'</summary>
        //'<param name="str">文字列</param>
        private void AddStr(string str)
        {
            if (this.textBox1.InvokeRequired)
            {
                StrMSG d = new StrMSG(AddStr);
                this.Invoke(d, new object[] { str });
            }
            else
            {
                _mutex.WaitOne();

                int cnt = str.Length / mcharcount;
                if (str.Length % mcharcount > 0)
                    cnt++;
                string[] strs = new string[cnt];

                for (int ii = 0; ii < cnt; ii++)
                {
                    if (ii == (cnt - 1))
                        strs[ii] = str.Substring(ii * mcharcount, str.Length - ii * mcharcount);
                    else
                        strs[ii] = str.Substring(ii * mcharcount, mcharcount);
                }
                this.textBox1.Lines = strs;

                _mutex.ReleaseMutex();
            }

        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
        }

        string getstring(string _str)
        {
            string _rstr = "";
            for (int ii = 0; ii < _str.Length; ii++)
            {
                if ((_str[ii].Equals('\r')) || (_str[ii].Equals('\n')))
                {
                    continue;
                }
                else
                    _rstr += _str[ii];
            }
            return _rstr;
        }


        /// <summary>
        /// DispDigitを表示できる横幅Textwidthのみを決定
        /// </summary>
        /// <param name="DispDigit">□の横の数</param>
        public void SetTextWidth(int DispDigit)
        {
            try
            {
                ///--テキスト初期化
                textBox1.Text = "";

                //枠線分マイナス
                int BordSize = textBox1.PreferredSize.Width;

                string ImeS = "";       //全角文字
                string ImeD = "";       //横幅の計測文字
                int DispDigit1 = 0;

                switch (textBox1.ImeMode)
                {
                    case ImeMode.Hiragana:
                        ImeS = "あ";
                        break;
                    case ImeMode.Katakana:
                        ImeS = "ア";
                        break;
                    case ImeMode.AlphaFull:
                        ImeS = "Ａ";
                        break;
                    case ImeMode.KatakanaHalf:
                        ImeS = "ｱ";
                        break;
                    case ImeMode.Alpha:
                        ImeS = "a";
                        break;
                    default:
                        ImeS = "あ";
                        break;
                }

                ImeD = "";
                for (int ii = 0; ii < DispDigit; ii++)
                {
                    ImeD += ImeS;
                }

                //取得できた横幅から対象の大きさを自動的に調整
                DispDigit1 = TextRenderer.MeasureText(ImeD, textBox1.Font).Width;

                //横のサイズを拡大
                //最大横幅サイズ：文字横幅 + 枠線 + スクロールバー
                textBox1.Width = DispDigit1 + BordSize + SystemInformation.VerticalScrollBarWidth;
            }
            catch (Exception e)
            {
                DALVITIX.CLog.Context.WriteLine(ModuleName, string.Format("ERROE:{0}", e.Message));
            }
        }

        /// <summary>
        /// 子ウィンドウの指定したサイズ(DispDigitからLineNo)を表示できるよう再調整
        /// </summary>
        /// <param name="DispDigit">横幅</param>
        /// <param name="LineNo">行数</param>
        public void SetTextSize(int DispDigit, int LineNo)
        {
            try
            {
                SetupIme();
                ///--テキスト初期化

                textBox1.Text = "";

                ///--枠線分マイナス、※横幅はスクロールバー分
                Size BordSize = textBox1.PreferredSize;

                //*** 現在のimeの横幅取得 ***
                string ImeS = "";       //全角文字
                string ImeD = "";       //半角文字

                int intImeD = 0;        //全角文字の横幅
                int intImeD2 = 0;        //全角・半角文字の横幅

                int GapSize2 = 0;       //半角文字の横幅

                switch (textBox1.ImeMode)
                {
                    case ImeMode.Hiragana:
                        ImeS = "あ";
                        ImeD = "ああ";
                        break;
                    case ImeMode.Katakana:
                        ImeS = "ア";
                        ImeD = "アア";
                        break;
                    case ImeMode.AlphaFull:
                        ImeS = "Ａ";
                        ImeD = "ＡＡ";
                        break;
                    case ImeMode.KatakanaHalf:
                        ImeS = "ｱ";
                        ImeD = "ｱｱ";
                        break;
                    case ImeMode.Alpha:
                        ImeS = "a";
                        ImeD = "aa";
                        break;
                    default:
                        ImeS = "a";
                        ImeD = "aa";
                        break;
                }

                intImeD = TextRenderer.MeasureText(ImeS, textBox1.Font).Width;
                intImeD2 = TextRenderer.MeasureText(ImeD, textBox1.Font).Width;

                //半角文字の横幅
                GapSize2 = intImeD2 - intImeD;


                ///--文字列を修正
                ImeD = "";

                //横幅幅分の半角文字連続文字表示
                for (int ii = 0; ii < DispDigit; ii++)
                {
                    ImeD += ImeS;
                }

                //フィット用に改行つきの文字列生成
                string ImeD2tmp = "";

                for (int nn = 0; nn < LineNo; nn++)
                {
                    if (nn > 0)
                        ImeD2tmp = ImeD2tmp + Environment.NewLine + ImeD;
                    else
                        ImeD2tmp = ImeD;
                }

                //actual 改行を入れてサイズ取得
                Size WsEx = TextRenderer.MeasureText(ImeD2tmp, textBox1.Font);

                ///--取得できた横幅から対象の大きさを自動的に調整
                this.Width = WsEx.Width + BordSize.Width;

                if (LineNo > 1)
                    this.Height = WsEx.Height + BordSize.Height;
                else
                    this.Height = BordSize.Height;

                textBox1.Width = this.Width;
                textBox1.Height = this.Height;
            }
            catch (Exception e)
            {
                DALVITIX.CLog.Context.WriteLine(ModuleName, string.Format("ERROE:{0}", e.Message));
            }
        }

        /// <summary>
        /// Widthに収まる文字数を求める
        /// 端数は切り捨て
        /// </summary>
        private int GetWidthDigits()
        {
            try
            {
                ///--テキスト初期化
                textBox1.Text = "";

                //枠線分マイナス
                int BordSize = textBox1.PreferredSize.Width;

                string ImeS = "";       //全角文字
                string ImeD = "";       //全角・半角 文字

                int intImeD = 0;        //全角文字の横幅
                int intImeD2 = 0;        //全角・半角文字の横幅

                int GapSize2 = 0;       //半角文字の横幅

                //現在のimeの横幅取得
                switch (textBox1.ImeMode)
                {
                    case ImeMode.Hiragana:
                        ImeS = "あ";
                        ImeD = "ああ";
                        break;
                    case ImeMode.Katakana:
                        ImeS = "ア";
                        ImeD = "アア";
                        break;
                    case ImeMode.AlphaFull:
                        ImeS = "Ａ";
                        ImeD = "ＡＡ";
                        break;
                    case ImeMode.KatakanaHalf:
                        ImeS = "ｱ";
                        ImeD = "ｱｱ";
                        break;
                    case ImeMode.Alpha:
                        ImeS = "a";
                        ImeD = "aa";
                        break;
                    default:
                        ImeS = "a";
                        ImeD = "aa";
                        break;
                }

                //評価方法：一文字と二文字の横幅を測定して差分を利用
                intImeD = TextRenderer.MeasureText(ImeS, textBox1.Font).Width;
                intImeD2 = TextRenderer.MeasureText(ImeD, textBox1.Font).Width;

                //一文字分の横幅 = 二文字の横幅 - 一文字の横幅
                GapSize2 = intImeD2 - intImeD;

                int WriteDig = 0;

                //(全体の横幅 - 余白) / 一文字分の横幅 = 表示可能文字
                WriteDig = (textBox1.Width - BordSize) / GapSize2;

                return WriteDig;
            }
            catch (Exception e)
            {
                DALVITIX.CLog.Context.WriteLine(ModuleName, string.Format("ERROE:{0}", e.Message));
                return 0;
            }
        }

        /// <summary>
        /// Heightを満たせる行を測定する
        /// 測定単位としてimeの横文字を利用
        /// 表示された状態というわけではなく、大きさ上の行であることに留意
        /// 表示行数はこの時点だと見れない
        /// </summary>
        private void GetTextSize(ref int digit, ref int line)
        {
            try
            {
                SetupIme();
                ///--テキスト初期化
                textBox1.Text = "";

                //枠線分マイナス
                Size BordSize = new Size(
                            SystemInformation.Border3DSize.Width * 2,
                            SystemInformation.Border3DSize.Height * 2);

                string ImeS = "";       //全角文字

                switch (textBox1.ImeMode)
                {
                    case ImeMode.Hiragana:
                        ImeS = "あ";
                        break;
                    case ImeMode.Katakana:
                        ImeS = "ア";
                        break;
                    case ImeMode.AlphaFull:
                        ImeS = "Ａ";
                        break;
                    case ImeMode.KatakanaHalf:
                        ImeS = "ｱ";
                        break;
                    case ImeMode.Alpha:
                        ImeS = "a";
                        break;
                    default:
                        ImeS = "a";
                        break;
                }

                ///--横方向の文字数

                //横サイズの計測のためのサイズ保持
                Size WsEx;

                string ImeDW = "";

                //自動取得したサイズ調整
                int WriteDig = 1;

                while (true)
                {
                    ///--文字の切り出し連続

                    //横幅幅分の半角文字連続文字表示
                    ImeDW += ImeS;

                    //表示サイズ
                    WsEx = TextRenderer.MeasureText(ImeDW, textBox1.Font);

                    if (textBox1.Width - BordSize.Width < WsEx.Width)
                    {
                        if (MultiFlg == true)
                        {
                            if (textBox1.Width - SystemInformation.VerticalScrollBarWidth < WsEx.Width)
                            {
                                digit = WriteDig - 1;

                                break;
                            }
                        }
                    }
                    else
                    {
                        if (textBox1.Width < WsEx.Width)
                        {
                            digit = WriteDig - 1;

                            break;
                        }
                    }

                    WriteDig++;
                }


                ///--縦方向の行

                //自動取得したサイズ調整
                string ImeD2tmp2 = "";

                int WriteLine = 1;

                while (true)
                {
                    ///--行の切り出し連続

                    //フィット用に改行つきの文字列生成
                    if (WriteLine == 1)
                    {
                        ImeD2tmp2 = ImeS;
                    }
                    else
                    {
                        ImeD2tmp2 = ImeD2tmp2 + Environment.NewLine + ImeS;
                    }


                    //表示サイズ
                    WsEx = TextRenderer.MeasureText(ImeD2tmp2, textBox1.Font);

                    if (textBox1.Height < WsEx.Height)
                    {
                        line = WriteLine - 1;

                        break;
                    }

                    WriteLine++;
                }
            }
            catch (Exception e)
            {
                DALVITIX.CLog.Context.WriteLine(ModuleName, string.Format("ERROE:{0}", e.Message));
            }
        }



        /// <summary>
        /// IMEモードを変更
        /// </summary>
        public void SetupIme()
        {
            switch (myinpatr)
            {
                case "ひらがな":
                    textBox1.ImeMode = ImeMode.Hiragana;
                    break;
                case "全角カタカナ":
                    textBox1.ImeMode = ImeMode.Katakana;
                    break;
                case "全角英数":
                    textBox1.ImeMode = ImeMode.AlphaFull;
                    break;
                case "半角カタカナ":
                    textBox1.ImeMode = ImeMode.KatakanaHalf;
                    break;
                case "半角英数":
                    textBox1.ImeMode = ImeMode.Alpha;
                    break;
                case "半角数字":
                    textBox1.ImeMode = ImeMode.Alpha;
                    break;
                case "直接入力":
                    textBox1.ImeMode = ImeMode.Off;
                    break;
                default:
                    textBox1.ImeMode = ImeMode.Hiragana;
                    break;
            }
        }

        private void textBox1_Leave(object sender, EventArgs e)
        {
            if (OnLostFocusEvent != null)
                this.OnLostFocusEvent(sender, e);
        }
    }
}
