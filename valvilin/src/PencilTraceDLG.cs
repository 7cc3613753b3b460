/*
 * Windows Forms dialog that holds pencil-trace settings as text: pass count, step-over, stock to
 * leave, climb or conventional direction, and a safe clearance. A caller fills the numeric boxes
 * through DefaultSettings. The OK and Cancel buttons end a modal showing with their DialogResult.
 * The cutter is picked through the shared McDialogs.Cutter dialog, and the click handler then
 * refreshes Cutterlabel from Mc.Cutter.CutterName.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace valvilin
{
    public class PencilTraceDLG : Form
    {
        private IContainer components;
        private GroupBox Step_Size;
        private Label label1;
        private TextBox Passes;
        private Label label2;
        private TextBox StepOver;
        private Label label3;
        private TextBox Stock_To_Leave;
        private GroupBox Direction;
        private RadioButton Climb;
        private RadioButton Conv;
        private GroupBox Traverse;
        private Label label4;
        private TextBox Safe_Clearance;
        private Button OKButton;
        private Button Cancel;
        private Button Help;
        private Button PickButton1;
        private Label Cutterlabel;

        public PencilTraceDLG()
        {
            InitializeComponent();
            DarkModeHelper.ApplyRhinoTheme(this);
        }

        /// <summary>
        /// tol must not exceed d, or the square root gets a negative argument and yields NaN. For d
        /// = 10 and tol = 0.1, the step-over is 2*sqrt(0.99) ≈ 1.99 and the clearance is 5.
        /// </summary>
        public void DefaultSettings(double d, double tol, double offset)
        {
            // One pass along the corners; further passes lie a scallop step-over apart.
            Passes.Text = "1";
            StepOver.Text = Util.DoubleToStr(2.0 * Math.Sqrt(d * tol - tol * tol));
            Stock_To_Leave.Text = Util.DoubleToStr(offset);
            Safe_Clearance.Text = Util.DoubleToStr(0.5 * d);
        }

        private void HelpButton_Click(object sender, EventArgs e)
        {
            Mc.ViewHelp("html/hs200.htm");
        }

        private void PencilTraceDLG_Load(object sender, EventArgs e)
        {
            Cutterlabel.Text = Mc.Cutter.CutterName;
        }

        private void PickButton1_Click(object sender, EventArgs e)
        {
            // The conditions short-circuit, so clipping planes are reset only after an accepted
            // dialog, a successful SetCutter and hidden planes.
            if (McDialogs.Cutter.ShowDialog() == DialogResult.OK && McDialogs.Cutter.SetCutter() && !RegionTools.ClippingPlanes.IsPlanesVisible())
            {
                RegionTools.ClippingPlanes.ReSetClippingPlanes();
            }
            // The name is read back in every case, so after a cancelled pick the label shows the
            // unchanged cutter.
            Cutterlabel.Text = Mc.Cutter.CutterName;
        }

        private void NumericalKeyCheck(object sender, KeyPressEventArgs e)
        {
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

        private void InitializeComponent()
        {
            components = new Container();
            Step_Size = new GroupBox();
            label1 = new Label();
            Passes = new TextBox();
            label2 = new Label();
            StepOver = new TextBox();
            label3 = new Label();
            Stock_To_Leave = new TextBox();
            Direction = new GroupBox();
            Climb = new RadioButton();
            Conv = new RadioButton();
            Traverse = new GroupBox();
            label4 = new Label();
            Safe_Clearance = new TextBox();
            OKButton = new Button();
            Cancel = new Button();
            Help = new Button();
            PickButton1 = new Button();
            Cutterlabel = new Label();
            Step_Size.SuspendLayout();
            Direction.SuspendLayout();
            Traverse.SuspendLayout();
            SuspendLayout();
            Step_Size.Controls.Add(label1);
            Step_Size.Controls.Add(Passes);
            Step_Size.Controls.Add(label2);
            Step_Size.Controls.Add(StepOver);
            Step_Size.Controls.Add(label3);
            Step_Size.Controls.Add(Stock_To_Leave);
            Step_Size.Location = new Point(12, 50);
            Step_Size.Name = "Step_Size";
            Step_Size.Size = new Size(467, 70);
            Step_Size.TabIndex = 1;
            Step_Size.TabStop = false;
            Step_Size.Text = "Step Size";
            label1.AutoSize = true;
            label1.Location = new Point(21, 20);
            label1.Name = "label1";
            label1.Text = "Passes";
            Passes.Location = new Point(21, 37);
            Passes.Name = "Passes";
            Passes.Size = new Size(76, 20);
            Passes.TabIndex = 1;
            Passes.Text = "1";
            Passes.KeyPress += NumericalKeyCheck;
            label2.AutoSize = true;
            label2.Location = new Point(131, 20);
            label2.Name = "label2";
            label2.Text = "Step Over";
            StepOver.Location = new Point(131, 37);
            StepOver.Name = "StepOver";
            StepOver.Size = new Size(76, 20);
            StepOver.TabIndex = 2;
            StepOver.Text = "1";
            StepOver.KeyPress += NumericalKeyCheck;
            label3.AutoSize = true;
            label3.Location = new Point(241, 20);
            label3.Name = "label3";
            label3.Text = "Stock to leave";
            Stock_To_Leave.Location = new Point(241, 37);
            Stock_To_Leave.Name = "Stock_To_Leave";
            Stock_To_Leave.Size = new Size(76, 20);
            Stock_To_Leave.TabIndex = 3;
            Stock_To_Leave.Text = "0";
            Stock_To_Leave.KeyPress += NumericalKeyCheck;
            Direction.Controls.Add(Climb);
            Direction.Controls.Add(Conv);
            Direction.Location = new Point(12, 126);
            Direction.Name = "Direction";
            Direction.Size = new Size(467, 55);
            Direction.TabIndex = 2;
            Direction.TabStop = false;
            Direction.Text = "Direction";
            Climb.AutoSize = true;
            Climb.Checked = true;
            Climb.Location = new Point(21, 24);
            Climb.Name = "Climb";
            Climb.TabIndex = 1;
            Climb.TabStop = true;
            Climb.Text = "Climb";
            Conv.AutoSize = true;
            Conv.Location = new Point(131, 24);
            Conv.Name = "Conv";
            Conv.TabIndex = 2;
            Conv.Text = "Conventional";
            Traverse.Controls.Add(label4);
            Traverse.Controls.Add(Safe_Clearance);
            Traverse.Location = new Point(12, 187);
            Traverse.Name = "Traverse";
            Traverse.Size = new Size(467, 70);
            Traverse.TabIndex = 3;
            Traverse.TabStop = false;
            Traverse.Text = "SafeClearance";
            label4.AutoSize = true;
            label4.Location = new Point(21, 20);
            label4.Name = "label4";
            label4.Text = "Safe Clearance";
            Safe_Clearance.Location = new Point(21, 37);
            Safe_Clearance.Name = "Safe_Clearance";
            Safe_Clearance.Size = new Size(76, 20);
            Safe_Clearance.TabIndex = 1;
            Safe_Clearance.KeyPress += NumericalKeyCheck;
            OKButton.DialogResult = DialogResult.OK;
            OKButton.Location = new Point(124, 275);
            OKButton.Name = "OKButton";
            OKButton.Size = new Size(75, 23);
            OKButton.TabIndex = 4;
            OKButton.Text = "OK";
            Cancel.DialogResult = DialogResult.Cancel;
            Cancel.Location = new Point(205, 275);
            Cancel.Name = "Cancel";
            Cancel.Size = new Size(75, 23);
            Cancel.TabIndex = 5;
            Cancel.Text = "Cancel";
            Help.Location = new Point(286, 275);
            Help.Name = "Help";
            Help.Size = new Size(75, 23);
            Help.TabIndex = 6;
            Help.Text = "Help";
            Help.Click += HelpButton_Click;
            PickButton1.Location = new Point(361, 15);
            PickButton1.Name = "PickButton1";
            PickButton1.Size = new Size(118, 23);
            PickButton1.TabIndex = 42;
            PickButton1.Text = "Select Cutter";
            PickButton1.Click += PickButton1_Click;
            Cutterlabel.Font = new Font("Microsoft Sans Serif", 9.75f);
            Cutterlabel.Location = new Point(12, 15);
            Cutterlabel.Name = "Cutterlabel";
            Cutterlabel.Size = new Size(343, 23);
            Cutterlabel.TabIndex = 43;
            Cutterlabel.TextAlign = ContentAlignment.MiddleRight;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(491, 315);
            Controls.Add(Cutterlabel);
            Controls.Add(PickButton1);
            Controls.Add(Step_Size);
            Controls.Add(Direction);
            Controls.Add(Traverse);
            Controls.Add(OKButton);
            Controls.Add(Cancel);
            Controls.Add(Help);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "PencilTraceDLG";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Pencil Tracing";
            Load += PencilTraceDLG_Load;
            Step_Size.ResumeLayout(false);
            Step_Size.PerformLayout();
            Direction.ResumeLayout(false);
            Direction.PerformLayout();
            Traverse.ResumeLayout(false);
            Traverse.PerformLayout();
            ResumeLayout(false);
        }
    }
}
