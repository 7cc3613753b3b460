/*
 * A Windows Forms dialog that collects settings for projecting curves: stock to leave, optional
 * multiple Z cuts with a raise and a step-down, curve link order, safe clearance, ramp depth and
 * angle, and forcing rapids to the box top. DefaultSettings derives starting text values from a
 * cutter diameter, a tolerance and an offset, replacing the designer defaults. The MultipleZ check
 * box enables or disables the Step Size group both when the form loads and on each click. The OK
 * and Cancel buttons close the form through their DialogResult, and every numeric text box filters
 * keystrokes through one shared handler.
 */
using Rhino.Commands;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace valvilin
{
    public class ProjectCurvesDLG : Form
    {
        private IContainer components;
        private Button Help;
        private Button Cancel;
        private Button OKButton;
        private CheckBox MultipleZ;
        private GroupBox Step_Size;
        private TextBox StepDown;
        private Label label3;
        private TextBox RaizeZ;
        private PictureBox pictureBox4;
        private Label label1;
        private PictureBox pictureBox5;
        private GroupBox Link;
        private PictureBox pictureBox11;
        private PictureBox pictureBox3;
        private RadioButton KeepOrder;
        private RadioButton OptimizeOrder;
        private CheckBox RapidsToBoxTop;
        private GroupBox RampApproach;
        private Label label7;
        private PictureBox pictureBox10;
        private TextBox Ramp_angle;
        private Label label8;
        private TextBox Ramp_depth;
        private GroupBox Traverse;
        private TextBox Safe_Clearance;
        private PictureBox pictureBox9;
        private GroupBox Stock;
        private TextBox Stock_To_Leave;
        private PictureBox pictureBox1;
        private Button PickButton1;
        private Label Cutterlabel;

        public ProjectCurvesDLG()
        {
            // Controls must be created before the theme is applied, because the theme is applied
            // to the form's existing controls.
            this.InitializeComponent();
            DarkModeHelper.ApplyRhinoTheme(this);
        }

        /// <summary>
        /// Ramp depth is the chord width of a cutter of this diameter at depth tol: 2·√(D·t − t²).
        /// For example, D=10 and t=2 give 2·√16 = 8. When tol exceeds diameter the root is of a
        /// negative number and gives NaN.
        /// </summary>
        public void DefaultSettings(double diameter, double tol, double offset)
        {
            this.Stock_To_Leave.Text = Util.DoubleToStr(offset);
            // These zeros match the state MultipleZ_Click sets when stepped passes are off.
            this.RaizeZ.Text = "0";
            this.StepDown.Text = "0";
            this.Ramp_depth.Text = Util.DoubleToStr(2.0 * Math.Sqrt(diameter * tol - tol * tol));
            this.Ramp_angle.Text = "45";
            // Clearance defaults to half the diameter, so 10 gives 5.
            this.Safe_Clearance.Text = Util.DoubleToStr(0.5 * diameter);
        }

        /// <summary>
        /// Checked already holds the toggled value here, because a check box changes state before
        /// raising Click.
        /// </summary>
        private void MultipleZ_Click(object sender, EventArgs e)
        {
            if (this.MultipleZ.Checked)
            {
                this.Step_Size.Enabled = true;
            }
            else
            {
                // Clearing both fields keeps values typed earlier from taking effect once stepped
                // passes are turned off.
                this.RaizeZ.Text = "0";
                this.StepDown.Text = "0";
                this.Step_Size.Enabled = false;
            }
        }

        private void HelpButton_Click(object sender, EventArgs e)
        {
            Mc.ViewHelp("html/hs280.htm");
        }

        private void ProjectCurvesDLG_Load(object sender, EventArgs e)
        {
            // The current cutter's name is shown when the dialog opens, and PickButton1_Click
            // refreshes it later.
            this.Cutterlabel.Text = Mc.Cutter.CutterName;
            // This repeats the MultipleZ_Click logic so the Step Size group matches the check box
            // state when the form opens.
            if (this.MultipleZ.Checked)
            {
                this.Step_Size.Enabled = true;
            }
            else
            {
                this.RaizeZ.Text = "0";
                this.StepDown.Text = "0";
                this.Step_Size.Enabled = false;
            }
        }

        private void PickButton1_Click(object sender, EventArgs e)
        {
            // Clipping planes are reset only if the cutter dialog was confirmed, the cutter was
            // set, and the planes are not visible.
            if (McDialogs.Cutter.ShowDialog() == DialogResult.OK && McDialogs.Cutter.SetCutter() && !RegionTools.ClippingPlanes.IsPlanesVisible())
            {
                RegionTools.ClippingPlanes.ReSetClippingPlanes();
            }
            // The label is refreshed even after cancelling, since the current cutter may still
            // have changed.
            this.Cutterlabel.Text = Mc.Cutter.CutterName;
        }

        /// <summary>
        /// Shared KeyPress handler for all numeric text boxes; the event args are passed by
        /// reference to McDialogs.NumericalChecker.
        /// </summary>
        private void NumericalKeyCheck(object sender, KeyPressEventArgs e)
        {
            McDialogs.NumericalChecker(sender, ref e);
        }

        protected override void Dispose(bool disposing)
        {
            // When disposing is false, only the base class cleanup runs.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Step_Size starts disabled and OptimizeOrder starts checked, which matches the unchecked
        /// MultipleZ box and sets the default link order.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProjectCurvesDLG));
            this.Help = new Button();
            this.Cancel = new Button();
            this.OKButton = new Button();
            this.MultipleZ = new CheckBox();
            this.Step_Size = new GroupBox();
            this.StepDown = new TextBox();
            this.label3 = new Label();
            this.RaizeZ = new TextBox();
            this.pictureBox4 = new PictureBox();
            this.label1 = new Label();
            this.pictureBox5 = new PictureBox();
            this.Link = new GroupBox();
            this.pictureBox11 = new PictureBox();
            this.pictureBox3 = new PictureBox();
            this.KeepOrder = new RadioButton();
            this.OptimizeOrder = new RadioButton();
            this.RapidsToBoxTop = new CheckBox();
            this.RampApproach = new GroupBox();
            this.label7 = new Label();
            this.pictureBox10 = new PictureBox();
            this.Ramp_angle = new TextBox();
            this.label8 = new Label();
            this.Ramp_depth = new TextBox();
            this.Traverse = new GroupBox();
            this.Safe_Clearance = new TextBox();
            this.pictureBox9 = new PictureBox();
            this.Stock = new GroupBox();
            this.Stock_To_Leave = new TextBox();
            this.pictureBox1 = new PictureBox();
            this.PickButton1 = new Button();
            this.Cutterlabel = new Label();
            this.Step_Size.SuspendLayout();
            ((ISupportInitialize)this.pictureBox4).BeginInit();
            ((ISupportInitialize)this.pictureBox5).BeginInit();
            this.Link.SuspendLayout();
            ((ISupportInitialize)this.pictureBox11).BeginInit();
            ((ISupportInitialize)this.pictureBox3).BeginInit();
            this.RampApproach.SuspendLayout();
            ((ISupportInitialize)this.pictureBox10).BeginInit();
            this.Traverse.SuspendLayout();
            ((ISupportInitialize)this.pictureBox9).BeginInit();
            this.Stock.SuspendLayout();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.SuspendLayout();
            this.Help.Location = new Point(297, 563);
            this.Help.Name = "Help";
            this.Help.Size = new Size(75, 23);
            this.Help.TabIndex = 10;
            this.Help.Text = "Help";
            this.Help.UseVisualStyleBackColor = true;
            this.Help.Click += new EventHandler(this.HelpButton_Click);
            this.Cancel.DialogResult = DialogResult.Cancel;
            this.Cancel.Location = new Point(216, 563);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new Size(75, 23);
            this.Cancel.TabIndex = 9;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            this.OKButton.DialogResult = DialogResult.OK;
            this.OKButton.Location = new Point(135, 563);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new Size(75, 23);
            this.OKButton.TabIndex = 8;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.MultipleZ.AutoSize = true;
            this.MultipleZ.Location = new Point(13, 139);
            this.MultipleZ.Name = "MultipleZ";
            this.MultipleZ.Size = new Size(95, 17);
            this.MultipleZ.TabIndex = 2;
            this.MultipleZ.Text = "Multiple Z-cuts";
            this.MultipleZ.UseVisualStyleBackColor = true;
            this.MultipleZ.Click += new EventHandler(this.MultipleZ_Click);
            this.Step_Size.Controls.Add(this.StepDown);
            this.Step_Size.Controls.Add(this.label3);
            this.Step_Size.Controls.Add(this.RaizeZ);
            this.Step_Size.Controls.Add(this.pictureBox4);
            this.Step_Size.Controls.Add(this.label1);
            this.Step_Size.Controls.Add(this.pictureBox5);
            this.Step_Size.Enabled = false;
            this.Step_Size.Location = new Point(12, 163);
            this.Step_Size.Name = "Step_Size";
            this.Step_Size.Size = new Size(492, 112);
            this.Step_Size.TabIndex = 3;
            this.Step_Size.TabStop = false;
            this.Step_Size.Text = "Step Size";
            this.StepDown.Location = new Point(278, 68);
            this.StepDown.Name = "StepDown";
            this.StepDown.Size = new Size(78, 20);
            this.StepDown.TabIndex = 2;
            this.StepDown.Text = "0";
            this.StepDown.KeyPress += new KeyPressEventHandler(this.NumericalKeyCheck);
            this.label3.AutoSize = true;
            this.label3.Location = new Point(278, 51);
            this.label3.Name = "label3";
            this.label3.Size = new Size(60, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Step Down";
            this.RaizeZ.Location = new Point(68, 68);
            this.RaizeZ.Name = "RaizeZ";
            this.RaizeZ.Size = new Size(76, 20);
            this.RaizeZ.TabIndex = 1;
            this.RaizeZ.Text = "0";
            this.RaizeZ.KeyPress += new KeyPressEventHandler(this.NumericalKeyCheck);
            this.pictureBox4.Image = valvilin.Properties.Resources.StepDown;
            this.pictureBox4.InitialImage = ((Image)(resources.GetObject("pictureBox4.InitialImage")));
            this.pictureBox4.Location = new Point(233, 41);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new Size(39, 47);
            this.pictureBox4.TabIndex = 3;
            this.pictureBox4.TabStop = false;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(24, 24);
            this.label1.Name = "label1";
            this.label1.Size = new Size(120, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Raise Z for multiple cuts";
            this.pictureBox5.Image = ((Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.InitialImage = ((Image)(resources.GetObject("pictureBox5.InitialImage")));
            this.pictureBox5.Location = new Point(23, 41);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new Size(39, 47);
            this.pictureBox5.TabIndex = 1;
            this.pictureBox5.TabStop = false;
            this.Link.Controls.Add(this.pictureBox11);
            this.Link.Controls.Add(this.pictureBox3);
            this.Link.Controls.Add(this.KeepOrder);
            this.Link.Controls.Add(this.OptimizeOrder);
            this.Link.Location = new Point(12, 281);
            this.Link.Name = "Link";
            this.Link.Size = new Size(492, 92);
            this.Link.TabIndex = 4;
            this.Link.TabStop = false;
            this.Link.Text = "Link method";
            this.pictureBox11.Image = ((Image)(resources.GetObject("pictureBox11.Image")));
            this.pictureBox11.InitialImage = ((Image)(resources.GetObject("pictureBox11.InitialImage")));
            this.pictureBox11.Location = new Point(233, 31);
            this.pictureBox11.Name = "pictureBox11";
            this.pictureBox11.Size = new Size(32, 32);
            this.pictureBox11.TabIndex = 8;
            this.pictureBox11.TabStop = false;
            this.pictureBox3.Image = ((Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.InitialImage = ((Image)(resources.GetObject("pictureBox3.InitialImage")));
            this.pictureBox3.Location = new Point(23, 31);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new Size(32, 32);
            this.pictureBox3.TabIndex = 7;
            this.pictureBox3.TabStop = false;
            this.KeepOrder.AutoSize = true;
            this.KeepOrder.Location = new Point(271, 46);
            this.KeepOrder.Name = "KeepOrder";
            this.KeepOrder.Size = new Size(141, 17);
            this.KeepOrder.TabIndex = 2;
            this.KeepOrder.Text = "Keep Rhino Curve Order";
            this.KeepOrder.UseVisualStyleBackColor = true;
            this.OptimizeOrder.AutoSize = true;
            this.OptimizeOrder.Checked = true;
            this.OptimizeOrder.Location = new Point(61, 46);
            this.OptimizeOrder.Name = "OptimizeOrder";
            this.OptimizeOrder.Size = new Size(125, 17);
            this.OptimizeOrder.TabIndex = 1;
            this.OptimizeOrder.TabStop = true;
            this.OptimizeOrder.Text = "Optimize Curve Order";
            this.OptimizeOrder.UseVisualStyleBackColor = true;
            this.RapidsToBoxTop.AutoSize = true;
            this.RapidsToBoxTop.Location = new Point(31, 523);
            this.RapidsToBoxTop.Name = "RapidsToBoxTop";
            this.RapidsToBoxTop.Size = new Size(134, 17);
            this.RapidsToBoxTop.TabIndex = 7;
            this.RapidsToBoxTop.Text = "Force rapids to box top";
            this.RapidsToBoxTop.UseVisualStyleBackColor = true;
            this.RampApproach.Controls.Add(this.label7);
            this.RampApproach.Controls.Add(this.pictureBox10);
            this.RampApproach.Controls.Add(this.Ramp_angle);
            this.RampApproach.Controls.Add(this.label8);
            this.RampApproach.Controls.Add(this.Ramp_depth);
            this.RampApproach.Location = new Point(216, 379);
            this.RampApproach.Name = "RampApproach";
            this.RampApproach.Size = new Size(288, 128);
            this.RampApproach.TabIndex = 6;
            this.RampApproach.TabStop = false;
            this.label7.AutoSize = true;
            this.label7.Location = new Point(84, 73);
            this.label7.Name = "label7";
            this.label7.Size = new Size(64, 13);
            this.label7.TabIndex = 7;
            this.label7.Text = "Ramp angle";
            this.pictureBox10.Image = valvilin.Properties.Resources.Ramp;
            this.pictureBox10.InitialImage = ((Image)(resources.GetObject("pictureBox10.InitialImage")));
            this.pictureBox10.Location = new Point(29, 32);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new Size(39, 47);
            this.pictureBox10.TabIndex = 1;
            this.pictureBox10.TabStop = false;
            this.Ramp_angle.Location = new Point(87, 90);
            this.Ramp_angle.Name = "Ramp_angle";
            this.Ramp_angle.Size = new Size(65, 20);
            this.Ramp_angle.TabIndex = 2;
            this.Ramp_angle.KeyPress += new KeyPressEventHandler(this.NumericalKeyCheck);
            this.label8.AutoSize = true;
            this.label8.Location = new Point(84, 24);
            this.label8.Name = "label8";
            this.label8.Size = new Size(65, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "Ramp depth";
            this.Ramp_depth.Location = new Point(87, 41);
            this.Ramp_depth.Name = "Ramp_depth";
            this.Ramp_depth.Size = new Size(65, 20);
            this.Ramp_depth.TabIndex = 1;
            this.Ramp_depth.KeyPress += new KeyPressEventHandler(this.NumericalKeyCheck);
            this.Traverse.Controls.Add(this.Safe_Clearance);
            this.Traverse.Controls.Add(this.pictureBox9);
            this.Traverse.Location = new Point(12, 379);
            this.Traverse.Name = "Traverse";
            this.Traverse.Size = new Size(198, 128);
            this.Traverse.TabIndex = 5;
            this.Traverse.TabStop = false;
            this.Traverse.Text = "SafeClearance";
            this.Safe_Clearance.Location = new Point(71, 77);
            this.Safe_Clearance.Name = "Safe_Clearance";
            this.Safe_Clearance.Size = new Size(65, 20);
            this.Safe_Clearance.TabIndex = 1;
            this.Safe_Clearance.KeyPress += new KeyPressEventHandler(this.NumericalKeyCheck);
            this.pictureBox9.Image = valvilin.Properties.Resources.SafeClearance;
            this.pictureBox9.InitialImage = ((Image)(resources.GetObject("pictureBox9.InitialImage")));
            this.pictureBox9.Location = new Point(23, 50);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new Size(39, 47);
            this.pictureBox9.TabIndex = 1;
            this.pictureBox9.TabStop = false;
            this.Stock.Controls.Add(this.Stock_To_Leave);
            this.Stock.Controls.Add(this.pictureBox1);
            this.Stock.Location = new Point(13, 50);
            this.Stock.Name = "Stock";
            this.Stock.Size = new Size(491, 73);
            this.Stock.TabIndex = 1;
            this.Stock.TabStop = false;
            this.Stock.Text = "Stock to leave";
            this.Stock_To_Leave.Location = new Point(67, 43);
            this.Stock_To_Leave.Name = "Stock_To_Leave";
            this.Stock_To_Leave.Size = new Size(84, 20);
            this.Stock_To_Leave.TabIndex = 1;
            this.Stock_To_Leave.Text = "0";
            this.Stock_To_Leave.KeyPress += new KeyPressEventHandler(this.NumericalKeyCheck);
            this.pictureBox1.Image = valvilin.Properties.Resources.Stock_to_leave;
            this.pictureBox1.InitialImage = ((Image)(resources.GetObject("pictureBox1.InitialImage")));
            this.pictureBox1.Location = new Point(22, 19);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(39, 47);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            this.PickButton1.ImeMode = ImeMode.NoControl;
            this.PickButton1.Location = new Point(344, 15);
            this.PickButton1.Name = "PickButton1";
            this.PickButton1.Size = new Size(118, 23);
            this.PickButton1.TabIndex = 45;
            this.PickButton1.Text = "Select Cutter";
            this.PickButton1.UseVisualStyleBackColor = true;
            this.PickButton1.Click += new EventHandler(this.PickButton1_Click);
            this.Cutterlabel.Font = new Font("Microsoft Sans Serif", 9.75f);
            this.Cutterlabel.ImeMode = ImeMode.NoControl;
            this.Cutterlabel.Location = new Point(13, 15);
            this.Cutterlabel.Name = "Cutterlabel";
            this.Cutterlabel.Size = new Size(325, 23);
            this.Cutterlabel.TabIndex = 46;
            this.Cutterlabel.TextAlign = ContentAlignment.MiddleRight;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(516, 609);
            base.Controls.Add(this.Cutterlabel);
            base.Controls.Add(this.PickButton1);
            base.Controls.Add(this.RapidsToBoxTop);
            base.Controls.Add(this.Link);
            base.Controls.Add(this.RampApproach);
            base.Controls.Add(this.MultipleZ);
            base.Controls.Add(this.Traverse);
            base.Controls.Add(this.Step_Size);
            base.Controls.Add(this.Stock);
            base.Controls.Add(this.Help);
            base.Controls.Add(this.Cancel);
            base.Controls.Add(this.OKButton);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.Name = "ProjectCurvesDLG";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ProjectCurves";
            base.Load += new EventHandler(this.ProjectCurvesDLG_Load);
            this.Step_Size.ResumeLayout(false);
            this.Step_Size.PerformLayout();
            ((ISupportInitialize)this.pictureBox4).EndInit();
            ((ISupportInitialize)this.pictureBox5).EndInit();
            this.Link.ResumeLayout(false);
            this.Link.PerformLayout();
            ((ISupportInitialize)this.pictureBox11).EndInit();
            ((ISupportInitialize)this.pictureBox3).EndInit();
            this.RampApproach.ResumeLayout(false);
            this.RampApproach.PerformLayout();
            ((ISupportInitialize)this.pictureBox10).EndInit();
            this.Traverse.ResumeLayout(false);
            this.Traverse.PerformLayout();
            ((ISupportInitialize)this.pictureBox9).EndInit();
            this.Stock.ResumeLayout(false);
            this.Stock.PerformLayout();
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
