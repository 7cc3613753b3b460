using System;
using System.Drawing;
using System.Windows.Forms;
using jaltaVel;

namespace valvilin
{
    /// <summary>
    /// The cut simulator's options (McSim.Parameters). OK keeps them and saves them in the registry.
    /// </summary>
    public class CutSimulatorOptionsDLG : Form
    {
        private Label label1;
        private TextBox Resolution;
        private Label label2;
        private TrackBar Speed;
        private CheckBox ShowToolpath;
        private Button StockColorButton;
        private Button CutColorButton;
        private Button OKButton;
        private Button Cancel;
        private ColorDialog colorDialog1;

        public CutSimulatorOptionsDLG()
        {
            InitializeComponent();
            DarkModeHelper.ApplyRhinoTheme(this);
        }

        private void CutSimulatorOptionsDLG_Load(object sender, EventArgs e)
        {
            LocalizeClass.ReadControlTextFromFile(this);   // -- localize
            Resolution.Text = Util.DoubleToStr(McSim.Parameters.Resolution);
            Speed.Value = Math.Max(Speed.Minimum, Math.Min(Speed.Maximum, McSim.Parameters.Speed));
            ShowToolpath.Checked = McSim.Parameters.ShowToolpath;
            StockColorButton.BackColor = McSim.Parameters.StockColor;
            CutColorButton.BackColor = McSim.Parameters.CutColor;
        }

        private void ColorButton_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            colorDialog1.Color = button.BackColor;
            if (colorDialog1.ShowDialog(this) == DialogResult.OK)
                button.BackColor = colorDialog1.Color;
        }

        /// <summary>
        /// A resolution that is not above zero keeps the one before.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            double resolution = Util.DVal(Resolution.Text);
            if (resolution > 0)
                McSim.Parameters.Resolution = resolution;
            McSim.Parameters.Speed = Speed.Value;
            McSim.Parameters.ShowToolpath = ShowToolpath.Checked;
            McSim.Parameters.StockColor = StockColorButton.BackColor;
            McSim.Parameters.CutColor = CutColorButton.BackColor;
            McSim.Parameters.RegSave();
        }

        private void NumericalKeyCheck(object sender, KeyPressEventArgs e)
        {
            McDialogs.NumericalChecker(sender, ref e);
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            Resolution = new TextBox();
            label2 = new Label();
            Speed = new TrackBar();
            ShowToolpath = new CheckBox();
            StockColorButton = new Button();
            CutColorButton = new Button();
            OKButton = new Button();
            Cancel = new Button();
            colorDialog1 = new ColorDialog();
            ((System.ComponentModel.ISupportInitialize)Speed).BeginInit();
            SuspendLayout();
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Size = new Size(57, 13);
            label1.TabIndex = 0;
            label1.Text = "Resolution";
            //
            // Resolution
            //
            Resolution.Location = new Point(120, 12);
            Resolution.Name = "Resolution";
            Resolution.Size = new Size(60, 20);
            Resolution.TabIndex = 1;
            Resolution.KeyPress += NumericalKeyCheck;
            //
            // label2
            //
            label2.AutoSize = true;
            label2.Location = new Point(12, 47);
            label2.Name = "label2";
            label2.Size = new Size(38, 13);
            label2.TabIndex = 2;
            label2.Text = "Speed";
            //
            // Speed
            //
            Speed.Location = new Point(112, 40);
            Speed.Maximum = 100;
            Speed.Minimum = 1;
            Speed.Name = "Speed";
            Speed.Size = new Size(130, 45);
            Speed.TabIndex = 3;
            Speed.TickFrequency = 10;
            Speed.Value = 50;
            //
            // ShowToolpath
            //
            ShowToolpath.AutoSize = true;
            ShowToolpath.Location = new Point(15, 88);
            ShowToolpath.Name = "ShowToolpath";
            ShowToolpath.Size = new Size(98, 17);
            ShowToolpath.TabIndex = 4;
            ShowToolpath.Text = "Show toolpath";
            ShowToolpath.UseVisualStyleBackColor = true;
            //
            // StockColorButton
            //
            StockColorButton.Location = new Point(15, 115);
            StockColorButton.Name = "StockColorButton";
            StockColorButton.Size = new Size(110, 23);
            StockColorButton.TabIndex = 5;
            StockColorButton.Text = "Stock color";
            StockColorButton.Click += ColorButton_Click;
            //
            // CutColorButton
            //
            CutColorButton.Location = new Point(132, 115);
            CutColorButton.Name = "CutColorButton";
            CutColorButton.Size = new Size(110, 23);
            CutColorButton.TabIndex = 6;
            CutColorButton.Text = "Cut color";
            CutColorButton.Click += ColorButton_Click;
            //
            // OKButton
            //
            OKButton.DialogResult = DialogResult.OK;
            OKButton.Location = new Point(15, 152);
            OKButton.Name = "OKButton";
            OKButton.Size = new Size(75, 23);
            OKButton.TabIndex = 7;
            OKButton.Text = "OK";
            OKButton.UseVisualStyleBackColor = true;
            OKButton.Click += OKButton_Click;
            //
            // Cancel
            //
            Cancel.DialogResult = DialogResult.Cancel;
            Cancel.Location = new Point(167, 152);
            Cancel.Name = "Cancel";
            Cancel.Size = new Size(75, 23);
            Cancel.TabIndex = 8;
            Cancel.Text = "Cancel";
            Cancel.UseVisualStyleBackColor = true;
            //
            // CutSimulatorOptionsDLG
            //
            AcceptButton = OKButton;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = Cancel;
            ClientSize = new Size(257, 187);
            Controls.Add(label1);
            Controls.Add(Resolution);
            Controls.Add(label2);
            Controls.Add(Speed);
            Controls.Add(ShowToolpath);
            Controls.Add(StockColorButton);
            Controls.Add(CutColorButton);
            Controls.Add(OKButton);
            Controls.Add(Cancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CutSimulatorOptionsDLG";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Cut Simulator Options";
            Load += CutSimulatorOptionsDLG_Load;
            ((System.ComponentModel.ISupportInitialize)Speed).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
