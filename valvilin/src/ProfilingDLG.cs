/*
 * A modal Windows Forms dialog that collects profiling parameters: material top and bottom, step
 * down, skin cut, break through, safe clearance, lead radius, ramp angle and stock to leave. The
 * caller seeds every box through DefaultSettings from a diameter, tolerance and offset. On load
 * the form shows the current cutter's name, and the user can pick another cutter from it. Each
 * numeric box filters keystrokes through one shared handler. Of all the fields, only stock to
 * leave is read back here, when the form closes with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using valvilin.Properties;

namespace valvilin
{
    public class ProfilingDLG : Form
    {
        private IContainer components;

        private GroupBox Stock;

        private PictureBox pictureBox1;

        private TextBox Stock_To_Leave;

        private GroupBox Step_Size;

        private Label label4;

        private TextBox MaterialBottom;

        private TextBox StepDown;

        private TextBox SkinCut;

        private Label label3;

        private TextBox MaterialTop;

        private PictureBox pictureBox4;

        private Label label1;

        private PictureBox pictureBox5;

        private Label label6;

        private TextBox BreakThrough;

        private Label label5;

        private GroupBox Traverse;

        private TextBox Safe_Clearance;

        private PictureBox pictureBox9;

        private Label label7;

        private TextBox Ramp_angle;

        private PictureBox pictureBox10;

        private TextBox Radius;

        private PictureBox pictureBox12;

        private Button OKButton;

        private Button Cancel;

        private Button Help;

        private GroupBox Lead_in;

        private ToolTip toolTip1;

        private Label label2;

        private Button PickButton1;

        private Label Cutterlabel;

        public ProfilingDLG()
        {
            InitializeComponent();
            DarkModeHelper.ApplyRhinoTheme(this);
        }

        /// <summary>
        /// Overwrites all nine text boxes, so calling it after the user has typed discards those
        /// edits; five of them are reset to zero regardless of the arguments.
        /// </summary>
        public void DefaultSettings(double d, double tol, double offset)
        {
            MaterialTop.Text = "0";
            MaterialBottom.Text = "0";
            // Chord of a circle of diameter d at depth tol: 2*sqrt(tol*(d - tol)). For d = 10,
            // tol = 1 this gives 2*sqrt(9) = 6. Outside 0..d the root is NaN.
            StepDown.Text = Util.DoubleToStr(2.0 * Math.Sqrt(d * tol - tol * tol));
            SkinCut.Text = "0";
            BreakThrough.Text = "0";
            Safe_Clearance.Text = Util.DoubleToStr(0.5 * d);
            // Lead radius copies the clearance text, so both start at half of d (5 for d = 10).
            Radius.Text = Safe_Clearance.Text;
            // Shown as text only; the cutter's offset changes later, in FormClosing, and only if
            // the user confirms.
            Stock_To_Leave.Text = Util.DoubleToStr(offset);
            Ramp_angle.Text = "0";
        }

        private void MaterialTop_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Replaces whatever was typed with a height queried from the model, on every double
            // click.
            float z = ProfilingTools.GetMaxHeightAtOffsetCurves();
            MaterialTop.Text = Util.DoubleToStr(z);
        }

        private void HelpButton_Click(object sender, EventArgs e)
        {
            Mc.ViewHelp("html/hs230.htm");
        }

        /// <summary>
        /// Runs on every close; stock to leave is written back to the cutter only after OK, and
        /// only when it is a number.
        /// </summary>
        private void ProfilingDLG_FormClosing(object sender, FormClosingEventArgs e)
        {
            // float.TryParse here follows the current culture, so the decimal separator typed must
            // match it.
            if (DialogResult == DialogResult.OK && float.TryParse(Stock_To_Leave.Text, out float offs))
                Mc.Cutter.offs = offs;
        }

        private void ProfilingDLG_Load(object sender, EventArgs e)
        {
            Cutterlabel.Text = Mc.Cutter.CutterName;
        }

        private void PickButton1_Click(object sender, EventArgs e)
        {
            // Clipping planes are reset only after a confirmed, applied cutter choice while they
            // are hidden.
            if (McDialogs.Cutter.ShowDialog() == DialogResult.OK && McDialogs.Cutter.SetCutter() && !RegionTools.ClippingPlanes.IsPlanesVisible())
            {
                RegionTools.ClippingPlanes.ReSetClippingPlanes();
            }
            // Refreshed on any outcome of the cutter dialog.
            Cutterlabel.Text = Mc.Cutter.CutterName;
        }

        private void NumericalKeyCheck(object sender, KeyPressEventArgs e)
        {
            // Shared KeyPress handler for every numeric box; the event args go to the checker by
            // reference, so it can act on the key before the box receives it.
            McDialogs.NumericalChecker(sender, ref e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// OK and Cancel set DialogResult, so clicking either closes the form with that result,
        /// which FormClosing then tests; Help sets none and keeps the form open.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProfilingDLG));
            Stock = new GroupBox();
            Stock_To_Leave = new TextBox();
            pictureBox1 = new PictureBox();
            Lead_in = new GroupBox();
            label2 = new Label();
            label7 = new Label();
            pictureBox12 = new PictureBox();
            pictureBox10 = new PictureBox();
            Ramp_angle = new TextBox();
            Radius = new TextBox();
            Traverse = new GroupBox();
            Safe_Clearance = new TextBox();
            pictureBox9 = new PictureBox();
            Step_Size = new GroupBox();
            label6 = new Label();
            BreakThrough = new TextBox();
            label5 = new Label();
            label4 = new Label();
            MaterialBottom = new TextBox();
            StepDown = new TextBox();
            SkinCut = new TextBox();
            label3 = new Label();
            MaterialTop = new TextBox();
            pictureBox4 = new PictureBox();
            label1 = new Label();
            pictureBox5 = new PictureBox();
            OKButton = new Button();
            Cancel = new Button();
            Help = new Button();
            toolTip1 = new ToolTip(components);
            PickButton1 = new Button();
            Cutterlabel = new Label();
            Stock.SuspendLayout();
            ((ISupportInitialize)pictureBox1).BeginInit();
            Lead_in.SuspendLayout();
            ((ISupportInitialize)pictureBox12).BeginInit();
            ((ISupportInitialize)pictureBox10).BeginInit();
            Traverse.SuspendLayout();
            ((ISupportInitialize)pictureBox9).BeginInit();
            Step_Size.SuspendLayout();
            ((ISupportInitialize)pictureBox4).BeginInit();
            ((ISupportInitialize)pictureBox5).BeginInit();
            SuspendLayout();
            Stock.Controls.Add(Stock_To_Leave);
            Stock.Controls.Add(pictureBox1);
            Stock.Location = new Point(12, 55);
            Stock.Name = "Stock";
            Stock.Size = new Size(467, 75);
            Stock.TabIndex = 1;
            Stock.TabStop = false;
            Stock.Text = "Stock to leave";
            Stock_To_Leave.Location = new Point(64, 43);
            Stock_To_Leave.Name = "Stock_To_Leave";
            Stock_To_Leave.Size = new Size(84, 20);
            Stock_To_Leave.TabIndex = 1;
            Stock_To_Leave.Text = "0";
            toolTip1.SetToolTip(Stock_To_Leave, "Double click to get level from model.");
            Stock_To_Leave.KeyPress += NumericalKeyCheck;
            pictureBox1.Image = Resources.Stock_to_leave;
            pictureBox1.InitialImage = (Image)resources.GetObject("pictureBox1.InitialImage");
            pictureBox1.Location = new Point(19, 19);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(39, 47);
            pictureBox1.TabIndex = 2;
            pictureBox1.TabStop = false;
            Lead_in.Controls.Add(label2);
            Lead_in.Controls.Add(label7);
            Lead_in.Controls.Add(pictureBox12);
            Lead_in.Controls.Add(pictureBox10);
            Lead_in.Controls.Add(Ramp_angle);
            Lead_in.Controls.Add(Radius);
            Lead_in.Location = new Point(179, 278);
            Lead_in.Name = "Lead_in";
            Lead_in.Size = new Size(300, 117);
            Lead_in.TabIndex = 4;
            Lead_in.TabStop = false;
            Lead_in.Text = "Lead";
            label2.AutoSize = true;
            label2.ImeMode = ImeMode.NoControl;
            label2.Location = new Point(61, 57);
            label2.Name = "label2";
            label2.Size = new Size(40, 13);
            label2.TabIndex = 8;
            label2.Text = "Radius";
            label7.AutoSize = true;
            label7.Location = new Point(202, 57);
            label7.Name = "label7";
            label7.Size = new Size(64, 13);
            label7.TabIndex = 7;
            label7.Text = "Ramp angle";
            pictureBox12.Image = Resources.Approach_Retract;
            pictureBox12.InitialImage = (Image)resources.GetObject("pictureBox12.InitialImage");
            pictureBox12.Location = new Point(16, 47);
            pictureBox12.Name = "pictureBox12";
            pictureBox12.Size = new Size(39, 47);
            pictureBox12.TabIndex = 1;
            pictureBox12.TabStop = false;
            pictureBox10.Image = Resources.Ramp;
            pictureBox10.InitialImage = (Image)resources.GetObject("pictureBox10.InitialImage");
            pictureBox10.Location = new Point(157, 47);
            pictureBox10.Name = "pictureBox10";
            pictureBox10.Size = new Size(39, 47);
            pictureBox10.TabIndex = 1;
            pictureBox10.TabStop = false;
            Ramp_angle.Location = new Point(202, 74);
            Ramp_angle.Name = "Ramp_angle";
            Ramp_angle.Size = new Size(65, 20);
            Ramp_angle.TabIndex = 2;
            Ramp_angle.KeyPress += NumericalKeyCheck;
            Radius.Location = new Point(62, 74);
            Radius.Name = "Radius";
            Radius.Size = new Size(65, 20);
            Radius.TabIndex = 1;
            Radius.KeyPress += NumericalKeyCheck;
            Traverse.Controls.Add(Safe_Clearance);
            Traverse.Controls.Add(pictureBox9);
            Traverse.Location = new Point(12, 278);
            Traverse.Name = "Traverse";
            Traverse.Size = new Size(161, 117);
            Traverse.TabIndex = 3;
            Traverse.TabStop = false;
            Traverse.Text = "SafeClearance";
            Safe_Clearance.Location = new Point(64, 74);
            Safe_Clearance.Name = "Safe_Clearance";
            Safe_Clearance.Size = new Size(65, 20);
            Safe_Clearance.TabIndex = 1;
            Safe_Clearance.KeyPress += NumericalKeyCheck;
            pictureBox9.Image = Resources.SafeClearance;
            pictureBox9.InitialImage = (Image)resources.GetObject("pictureBox9.InitialImage");
            pictureBox9.Location = new Point(19, 47);
            pictureBox9.Name = "pictureBox9";
            pictureBox9.Size = new Size(39, 47);
            pictureBox9.TabIndex = 1;
            pictureBox9.TabStop = false;
            Step_Size.Controls.Add(label6);
            Step_Size.Controls.Add(BreakThrough);
            Step_Size.Controls.Add(label5);
            Step_Size.Controls.Add(label4);
            Step_Size.Controls.Add(MaterialBottom);
            Step_Size.Controls.Add(StepDown);
            Step_Size.Controls.Add(SkinCut);
            Step_Size.Controls.Add(label3);
            Step_Size.Controls.Add(MaterialTop);
            Step_Size.Controls.Add(pictureBox4);
            Step_Size.Controls.Add(label1);
            Step_Size.Controls.Add(pictureBox5);
            Step_Size.Location = new Point(12, 136);
            Step_Size.Name = "Step_Size";
            Step_Size.Size = new Size(467, 136);
            Step_Size.TabIndex = 2;
            Step_Size.TabStop = false;
            Step_Size.Text = "Step Size";
            label6.AutoSize = true;
            label6.Location = new Point(341, 80);
            label6.Name = "label6";
            label6.Size = new Size(78, 13);
            label6.TabIndex = 15;
            label6.Text = "Break Through";
            BreakThrough.Location = new Point(344, 97);
            BreakThrough.Name = "BreakThrough";
            BreakThrough.Size = new Size(78, 20);
            BreakThrough.TabIndex = 6;
            BreakThrough.Text = "0";
            BreakThrough.KeyPress += NumericalKeyCheck;
            label5.AutoSize = true;
            label5.Location = new Point(341, 37);
            label5.Name = "label5";
            label5.Size = new Size(47, 13);
            label5.TabIndex = 13;
            label5.Text = "Skin Cut";
            label4.AutoSize = true;
            label4.Location = new Point(64, 76);
            label4.Name = "label4";
            label4.Size = new Size(79, 13);
            label4.TabIndex = 12;
            label4.Text = "Material bottom";
            MaterialBottom.Location = new Point(67, 93);
            MaterialBottom.Name = "MaterialBottom";
            MaterialBottom.Size = new Size(76, 20);
            MaterialBottom.TabIndex = 2;
            MaterialBottom.Text = "0";
            MaterialBottom.KeyPress += NumericalKeyCheck;
            StepDown.Location = new Point(229, 54);
            StepDown.Name = "StepDown";
            StepDown.Size = new Size(78, 20);
            StepDown.TabIndex = 3;
            StepDown.Text = "0";
            StepDown.KeyPress += NumericalKeyCheck;
            SkinCut.Location = new Point(344, 54);
            SkinCut.Name = "SkinCut";
            SkinCut.Size = new Size(78, 20);
            SkinCut.TabIndex = 5;
            SkinCut.Text = "0";
            SkinCut.KeyPress += NumericalKeyCheck;
            label3.AutoSize = true;
            label3.Location = new Point(230, 37);
            label3.Name = "label3";
            label3.Size = new Size(60, 13);
            label3.TabIndex = 8;
            label3.Text = "Step Down";
            MaterialTop.Location = new Point(67, 43);
            MaterialTop.Name = "MaterialTop";
            MaterialTop.Size = new Size(76, 20);
            MaterialTop.TabIndex = 1;
            MaterialTop.Text = "0";
            toolTip1.SetToolTip(MaterialTop, "Double click to get level from model.");
            MaterialTop.KeyPress += NumericalKeyCheck;
            MaterialTop.MouseDoubleClick += MaterialTop_MouseDoubleClick;
            pictureBox4.Image = Resources.StepDown;
            pictureBox4.InitialImage = (Image)resources.GetObject("pictureBox4.InitialImage");
            pictureBox4.Location = new Point(183, 27);
            pictureBox4.Name = "pictureBox4";
            pictureBox4.Size = new Size(39, 47);
            pictureBox4.TabIndex = 3;
            pictureBox4.TabStop = false;
            label1.AutoSize = true;
            label1.Location = new Point(64, 26);
            label1.Name = "label1";
            label1.Size = new Size(62, 13);
            label1.TabIndex = 2;
            label1.Text = "Material top";
            pictureBox5.Image = (Image)resources.GetObject("pictureBox5.Image");
            pictureBox5.InitialImage = (Image)resources.GetObject("pictureBox5.InitialImage");
            pictureBox5.Location = new Point(19, 43);
            pictureBox5.Name = "pictureBox5";
            pictureBox5.Size = new Size(39, 70);
            pictureBox5.TabIndex = 1;
            pictureBox5.TabStop = false;
            OKButton.DialogResult = DialogResult.OK;
            OKButton.Location = new Point(124, 417);
            OKButton.Name = "OKButton";
            OKButton.Size = new Size(75, 23);
            OKButton.TabIndex = 5;
            OKButton.Text = "OK";
            OKButton.UseVisualStyleBackColor = true;
            Cancel.DialogResult = DialogResult.Cancel;
            Cancel.Location = new Point(205, 417);
            Cancel.Name = "Cancel";
            Cancel.Size = new Size(75, 23);
            Cancel.TabIndex = 6;
            Cancel.Text = "Cancel";
            Cancel.UseVisualStyleBackColor = true;
            Help.Location = new Point(286, 417);
            Help.Name = "Help";
            Help.Size = new Size(75, 23);
            Help.TabIndex = 7;
            Help.Text = "Help";
            Help.UseVisualStyleBackColor = true;
            Help.Click += HelpButton_Click;
            PickButton1.ImeMode = ImeMode.NoControl;
            PickButton1.Location = new Point(361, 15);
            PickButton1.Name = "PickButton1";
            PickButton1.Size = new Size(118, 23);
            PickButton1.TabIndex = 42;
            PickButton1.Text = "Select Cutter";
            PickButton1.UseVisualStyleBackColor = true;
            PickButton1.Click += PickButton1_Click;
            Cutterlabel.Font = new Font("Microsoft Sans Serif", 9.75f);
            Cutterlabel.ImeMode = ImeMode.NoControl;
            Cutterlabel.Location = new Point(12, 15);
            Cutterlabel.Name = "Cutterlabel";
            Cutterlabel.Size = new Size(343, 23);
            Cutterlabel.TabIndex = 43;
            Cutterlabel.TextAlign = ContentAlignment.MiddleRight;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(491, 468);
            Controls.Add(Cutterlabel);
            Controls.Add(PickButton1);
            Controls.Add(Lead_in);
            Controls.Add(Traverse);
            Controls.Add(Step_Size);
            Controls.Add(Help);
            Controls.Add(Cancel);
            Controls.Add(OKButton);
            Controls.Add(Stock);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "ProfilingDLG";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Profiling";
            FormClosing += ProfilingDLG_FormClosing;
            Load += ProfilingDLG_Load;
            Stock.ResumeLayout(false);
            Stock.PerformLayout();
            ((ISupportInitialize)pictureBox1).EndInit();
            Lead_in.ResumeLayout(false);
            Lead_in.PerformLayout();
            ((ISupportInitialize)pictureBox12).EndInit();
            ((ISupportInitialize)pictureBox10).EndInit();
            Traverse.ResumeLayout(false);
            Traverse.PerformLayout();
            ((ISupportInitialize)pictureBox9).EndInit();
            Step_Size.ResumeLayout(false);
            Step_Size.PerformLayout();
            ((ISupportInitialize)pictureBox4).EndInit();
            ((ISupportInitialize)pictureBox5).EndInit();
            ResumeLayout(false);
        }
    }
}
