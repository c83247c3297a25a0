/*
 * A modal dialog that sets the image, width and height for a picture control on a layout. The
 * select button reads a chosen file fully into memory, copies its pixel size into the width and
 * height spinners, and shows it in a zoomed preview. If the file cannot be read or decoded, a hint
 * is shown and nothing changes. The caller reads PictureImage, PictureWidth and PictureHeight
 * after OK. OpePicture only carries the target control for the caller, and ID is a display label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuickCRMMate
{
    /// <summary>
    /// 画像の設定画面
    /// </summary>
    public class PropertyPicture : BaseForm
    {
        private PictureBox picPreview;
        private NumericUpDown numWidth;
        private NumericUpDown numHeight;
        private Label lblID;
        private Button cbtnSelect;
        private Button cbtnOK;
        private Button cbtnCancel;
        /// <summary>
        /// Nothing in this class reads this field. It is only stored and returned through
        /// OpePicture.
        /// </summary>
        private PictureBox mOpePicture;

        public PropertyPicture()
        {
            Text = "画像設定";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 200);
            picPreview = new PictureBox();
            picPreview.Location = new Point(12, 12);
            picPreview.Size = new Size(160, 160);
            picPreview.BorderStyle = BorderStyle.FixedSingle;
            // Zoom fits any image into the 160×160 box and keeps its aspect ratio. The real
            // dimensions live in the spinners, not in the preview.
            picPreview.SizeMode = PictureBoxSizeMode.Zoom;
            cbtnSelect = new Button();
            cbtnSelect.Text = "画像選択";
            cbtnSelect.Location = new Point(190, 12);
            cbtnSelect.Width = 155;
            cbtnSelect.Click += new EventHandler(cbtnSelect_Click);
            Label lblWidth = new Label();
            lblWidth.Text = "幅";
            lblWidth.Location = new Point(190, 50);
            lblWidth.AutoSize = true;
            numWidth = new NumericUpDown();
            // The maximum of 9999 matches the clamps in PictureWidth and PictureHeight.
            numWidth.Maximum = 9999;
            numWidth.Location = new Point(245, 48);
            numWidth.Width = 100;
            Label lblHeight = new Label();
            lblHeight.Text = "高さ";
            lblHeight.Location = new Point(190, 80);
            lblHeight.AutoSize = true;
            numHeight = new NumericUpDown();
            numHeight.Maximum = 9999;
            numHeight.Location = new Point(245, 78);
            numHeight.Width = 100;
            lblID = new Label();
            lblID.Location = new Point(190, 110);
            lblID.AutoSize = true;
            cbtnOK = new Button();
            cbtnOK.Text = "OK";
            cbtnOK.Location = new Point(190, 160);
            cbtnOK.DialogResult = DialogResult.OK;
            cbtnCancel = new Button();
            cbtnCancel.Text = "キャンセル";
            cbtnCancel.Location = new Point(270, 160);
            cbtnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { picPreview, cbtnSelect, lblWidth, numWidth, lblHeight, numHeight, lblID, cbtnOK, cbtnCancel });
            AcceptButton = cbtnOK;
            CancelButton = cbtnCancel;
        }

        /// <summary>
        /// 画像ファイルを選択する
        /// </summary>
        private void cbtnSelect_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                // The filter has two entries, the listed image types and all files.
                ofd.Filter = "画像ファイル|*.bmp;*.gif;*.jpg;*.jpeg;*.png|*.*|*.*";
                // Cancelling the file dialog returns with the image and both sizes unchanged.
                if (ofd.ShowDialog() != DialogResult.OK) return;
                try
                {
                    // The file is read into memory so it is not locked while the layout is open.
                    // Its size is read before it is shown: a file that is not an image fails there.
                    Image image = new Bitmap(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(ofd.FileName)));
                    // The spinners take the file's pixel size, clamped by the setters. For
                    // example, an image 12000 pixels wide sets the width to 9999.
                    PictureWidth = image.Width;
                    PictureHeight = image.Height;
                    PictureImage = image;
                }
                catch (Exception)
                {
                    PublicDef.Context.HintMessage("画像ファイルを読み込めません。");
                }
            }
        }

        public int PictureWidth
        {
            get { return (int)numWidth.Value; }
            // Values outside 0–9999 are clamped. For example, -10 becomes 0.
            set { numWidth.Value = Math.Min(Math.Max(value, 0), 9999); }
        }

        public int PictureHeight
        {
            get { return (int)numHeight.Value; }
            set { numHeight.Value = Math.Min(Math.Max(value, 0), 9999); }
        }

        public Image PictureImage
        {
            get { return picPreview.Image; }
            // Setting the image here does not change the width or height. Only the select button
            // updates all three together.
            set { picPreview.Image = value; }
        }

        /// <summary>
        /// 設定対象の画像コントロール
        /// </summary>
        public PictureBox OpePicture
        {
            get { return mOpePicture; }
            set { mOpePicture = value; }
        }

        public int ID
        {
            // This property is write-only. A value of 7 displays "ID: 7".
            set { lblID.Text = "ID: " + value.ToString(); }
        }
    }
}
