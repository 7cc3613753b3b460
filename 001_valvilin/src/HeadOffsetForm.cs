using System;
using System.Drawing;
using System.Windows.Forms;

namespace valvilin
{
    /// <summary>
    /// Offset of the machine's five-axis head, sent to the machine's custom DLL.
    /// </summary>
    public class HeadOffsetForm : Form
    {
        private GroupBox Head_Offset;
        private Label label1;
        private TextBox Offset;
        private Button OKButton;
        private Button Cancel;

        public HeadOffsetForm()
        {
            InitializeComponent();
            DarkModeHelper.ApplyRhinoTheme(this);
        }

        private void HeadOffsetForm_Load(object sender, EventArgs e)
        {
            float[] h = Machine.CustomDLL.HeadOffset;
            Offset.Text = Util.ThreedPointToStr(h[0], h[1], h[2]);
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            Util.StrToThreedPoint(Offset.Text, out float x, out float y, out float z);
            if (!Machine.CustomDLL.SetHeadOffset(x, y, z))
            {
                MessageBox.Show("This option is not supported in your custom DLL.");
            }
        }

        private void InitializeComponent()
        {
            label1 = new Label { Name = "label1", Text = "X, Y, Z", Location = new Point(10, 23), AutoSize = true };
            Offset = new TextBox { Name = "Offset", Location = new Point(70, 20), Size = new Size(110, 20), TabIndex = 0 };
            Head_Offset = new GroupBox { Name = "Head_Offset", Text = "Head offset", Location = new Point(12, 12), Size = new Size(190, 55), TabIndex = 0 };
            Head_Offset.Controls.AddRange(new Control[] { label1, Offset });
            OKButton = new Button { Name = "OKButton", Text = "OK", Location = new Point(12, 80), DialogResult = DialogResult.OK, TabIndex = 1 };
            OKButton.Click += OKButton_Click;
            Cancel = new Button { Name = "Cancel", Text = "Cancel", Location = new Point(127, 80), DialogResult = DialogResult.Cancel, TabIndex = 2 };
            AcceptButton = OKButton;
            CancelButton = Cancel;
            ClientSize = new Size(214, 115);
            Controls.AddRange(new Control[] { Head_Offset, OKButton, Cancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "HeadOffsetForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Head Offset";
            Load += HeadOffsetForm_Load;
        }
    }
}
