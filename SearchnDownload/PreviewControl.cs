using System.Windows.Forms;

namespace InterfaceLib
{
    /// <summary>
    /// One search result in the preview panel: its thumbnail, its caption and a check box that
    /// marks it for download. Sized so that three fit across the 625 px panel.
    /// </summary>
    public class PreviewControl : UserControl
    {
        /// <summary>
        /// Address of the thumbnail that LoadPicture loads.
        /// </summary>
        public string uri;
        /// <summary>
        /// Text shown under the thumbnail.
        /// </summary>
        public string caption;
        private PictureBox pictureBox;
        private Label lblCaption;
        private CheckBox checkBox;

        public PreviewControl()
        {
            this.pictureBox = new PictureBox();
            this.lblCaption = new Label();
            this.checkBox = new CheckBox();
            this.SuspendLayout();
            this.pictureBox.Location = new System.Drawing.Point(40, 6);
            this.pictureBox.Size = new System.Drawing.Size(120, 90);
            this.pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            this.checkBox.Location = new System.Drawing.Point(6, 100);
            this.checkBox.Size = new System.Drawing.Size(18, 18);
            this.lblCaption.Location = new System.Drawing.Point(26, 100);
            this.lblCaption.Size = new System.Drawing.Size(166, 40);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.checkBox);
            this.Controls.Add(this.lblCaption);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Size = new System.Drawing.Size(200, 146);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Loads the image at uri into the picture box and shows caption.
        /// </summary>
        public void LoadPicture()
        {
            pictureBox.Load(uri);
            lblCaption.Text = caption;
        }

        /// <summary>
        /// True when the result is checked for download.
        /// </summary>
        public bool checkBoxState
        {
            get
            {
                return checkBox.Checked;
            }
        }
    }
}
