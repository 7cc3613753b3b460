/*
 * A fixed-size modal dialog that collects settings for cutting along curves: multiple Z-cut
 * stepping, curve link order, ramp approach, safe clearance and forcing rapids to the box top. The
 * caller seeds the value fields through DefaultSettings. Load then shows the current cutter name
 * and brings the step group in line with MultipleZ. Load and the MultipleZ click handler apply the
 * same rule: when MultipleZ is unchecked, both step fields read zero and their group is disabled.
 * All numeric text boxes share one key filter, and OK and Cancel close the dialog only through
 * their DialogResult values.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using RegionTools;
using valvilin;
using jaltaVel;

namespace valvilin
{
    public class AlongCurvesDLG : Form
    {
        // the container for all the controls
        private System.ComponentModel.IContainer components;

        // the controls
        private GroupBox Step_Size;
        /// <summary>
        /// StepDown and RaiseZ are editable only while Step_Size is enabled, and Step_Size follows
        /// MultipleZ.
        /// </summary>
        private TextBox StepDown;
        private Label label3;
        private TextBox RaiseZ;
        private PictureBox pictureBox4;
        private Label label1;
        private PictureBox pictureBox5;
        private GroupBox Traverse;
        private TextBox Safe_Clearance;
        private PictureBox pictureBox9;
        /// <summary>
        /// MultipleZ is unchecked at design time, matching Step_Size starting disabled.
        /// </summary>
        private CheckBox MultipleZ;
        private GroupBox Link;
        private PictureBox pictureBox11;
        private PictureBox pictureBox3;
        private RadioButton KeepOrder;
        /// <summary>
        /// OptimizeOrder is the pair's design-time default, so one link method is always selected
        /// when the form opens.
        /// </summary>
        private RadioButton OptimizeOrder;
        private GroupBox RampApproach;
        private Label label7;
        private PictureBox pictureBox10;
        private TextBox Ramp_angle;
        private Label label8;
        private TextBox Ramp_depth;
        private CheckBox RapidsToBoxTop;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Button HelpButton;
        private Button CancelButton;
        /// <summary>
        /// OKButton has no click handler; its DialogResult alone ends ShowDialog with OK.
        /// </summary>
        private Button OKButton;
        private Button PickButton1;
        /// <summary>
        /// Cutterlabel is empty at design time and gets its text on Load and after each cutter
        /// pick.
        /// </summary>
        private Label Cutterlabel;

        public AlongCurvesDLG()
        {
            InitializeComponent();
            // This call runs after InitializeComponent so the controls it themes already exist.
            DarkModeHelper.ApplyRhinoTheme(this);
        }

        /// <summary>
        /// Fills every value field from d and tool; the step fields start at zero, matching the
        /// unchecked multiple-cut state.
        /// </summary>
        public void DefaultSettings(double d, double tol, double offset)
        {
            RaiseZ.Text = "0";
            StepDown.Text = "0";
            // Chord of a circle of diameter d at depth tol, e.g. d = 10, tol = 2 gives 2 *
            // sqrt(20 - 4) = 8. tol must not exceed d, or Math.Sqrt yields NaN.
            double ramp = 2 * System.Math.Sqrt(d * tol - tol * tol);
            Ramp_depth.Text = Util.DoubleToStr(ramp);
            Ramp_angle.Text = "45";
            // Half of d, e.g. d = 10 gives 5.
            Safe_Clearance.Text = Util.DoubleToStr(0.5 * d);
        }

        private void checkBox1_Click(object sender, EventArgs e)
        {
            // By the time Click fires, the box has already toggled, so Checked holds the new
            // state.
            if (MultipleZ.Checked)
            {
                Step_Size.Enabled = true;
            }
            else
            {
                // Zeroed step values keep a disabled group from carrying stale numbers into the
                // toolpath.
                RaiseZ.Text = "0";
                StepDown.Text = "0";
                Step_Size.Enabled = false;
            }
        }

        private void HelpButton_Click(object sender, EventArgs e)
        {
            Mc.ViewHelp("html/hs270.htm");
        }

        private void AlongCurvesDLG_Load(object sender, EventArgs e)
        {
            // Refreshed on every load because the cutter can change between openings.
            Cutterlabel.Text = Mc.Cutter.CutterName;

            // Click fires only on user clicks, so this syncs the step group with whatever Checked
            // holds when the form opens.
            if (MultipleZ.Checked)
            {
                Step_Size.Enabled = true;
            }
            else
            {
                RaiseZ.Text = "0";
                StepDown.Text = "0";
                Step_Size.Enabled = false;
            }

        }

        private void PickButton1_Click(object sender, EventArgs e)
        {
            // opening the dialog
            if (McDialogs.Cutter.ShowDialog() == DialogResult.OK) // if user hit OK
            {
                // Only a cutter that SetCutter accepts leads on to the clipping-plane check.
                if (McDialogs.Cutter.SetCutter())
                {
                    // The planes are reset only when they are hidden, and visible planes are left
                    // unchanged.
                    if (!ClippingPlanes.IsPlanesVisible())
                    {
                        ClippingPlanes.ReSetClippingPlanes();
                    }
                }
            }
            // update the cutter label at any case, user may have closed the dialog by hitting apply button
            // thus, a change of the cutter has already happened
            Cutterlabel.Text = Mc.Cutter.CutterName;
        }

        private void Numerical_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Shared by all numeric fields to filter typed keys.
            McDialogs.NumericalChecker(sender, ref e);
        }

        /// Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // disposing is false on the finalizer path, where managed components must not be
            // touched.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Form disposal also releases the child controls added in
            // InitializeComponent.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AlongCurvesDLG));
            this.MultipleZ = new CheckBox();
            this.Step_Size = new GroupBox();
            this.StepDown = new TextBox();
            this.label3 = new Label();
            this.RaiseZ = new TextBox();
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
            this.groupBox1 = new GroupBox();
            this.groupBox2 = new GroupBox();
            this.HelpButton = new Button();
            this.CancelButton = new Button();
            this.OKButton = new Button();
            this.PickButton1 = new Button();
            this.Cutterlabel = new Label();
            this.Step_Size.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.Link.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox11)).BeginInit();
            ((ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.RampApproach.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox10)).BeginInit();
            this.Traverse.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox9)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // MultipleZ
            // 
            this.MultipleZ.AutoSize = true;
            this.MultipleZ.Location = new System.Drawing.Point(23, 16);
            this.MultipleZ.Name = "MultipleZ";
            this.MultipleZ.Size = new System.Drawing.Size(95, 17);
            this.MultipleZ.TabIndex = 1;
            this.MultipleZ.Text = "Multiple Z-cuts";
            this.MultipleZ.UseVisualStyleBackColor = true;
            this.MultipleZ.Click += new System.EventHandler(this.checkBox1_Click);
            // 
            // Step_Size
            // 
            this.Step_Size.Controls.Add(this.StepDown);
            this.Step_Size.Controls.Add(this.label3);
            this.Step_Size.Controls.Add(this.RaiseZ);
            this.Step_Size.Controls.Add(this.pictureBox4);
            this.Step_Size.Controls.Add(this.label1);
            this.Step_Size.Controls.Add(this.pictureBox5);
            this.Step_Size.Enabled = false;
            this.Step_Size.Location = new System.Drawing.Point(12, 103);
            this.Step_Size.Name = "Step_Size";
            this.Step_Size.Size = new System.Drawing.Size(485, 120);
            this.Step_Size.TabIndex = 2;
            this.Step_Size.TabStop = false;
            this.Step_Size.Text = "Step Size";
            // 
            // StepDown
            // 
            this.StepDown.Location = new System.Drawing.Point(287, 68);
            this.StepDown.Name = "StepDown";
            this.StepDown.Size = new System.Drawing.Size(78, 20);
            this.StepDown.TabIndex = 2;
            this.StepDown.Text = "0";
            this.StepDown.KeyPress += new KeyPressEventHandler(Numerical_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(239, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Step Down";
            // 
            // RaiseZ
            // 
            this.RaiseZ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.RaiseZ.Location = new System.Drawing.Point(65, 68);
            this.RaiseZ.Name = "RaiseZ";
            this.RaiseZ.Size = new System.Drawing.Size(76, 20);
            this.RaiseZ.TabIndex = 1;
            this.RaiseZ.Text = "0";
            this.RaiseZ.KeyPress += new KeyPressEventHandler(Numerical_KeyPress);
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = global::valvilin.Properties.Resources.StepDown;
            this.pictureBox4.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox4.InitialImage")));
            this.pictureBox4.Location = new System.Drawing.Point(242, 41);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(39, 47);
            this.pictureBox4.TabIndex = 3;
            this.pictureBox4.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Raise Z for multiple cuts";
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox5.InitialImage")));
            this.pictureBox5.Location = new System.Drawing.Point(20, 41);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(39, 47);
            this.pictureBox5.TabIndex = 1;
            this.pictureBox5.TabStop = false;
            // 
            // Link
            // 
            this.Link.Controls.Add(this.pictureBox11);
            this.Link.Controls.Add(this.pictureBox3);
            this.Link.Controls.Add(this.KeepOrder);
            this.Link.Controls.Add(this.OptimizeOrder);
            this.Link.Location = new System.Drawing.Point(12, 229);
            this.Link.Name = "Link";
            this.Link.Size = new System.Drawing.Size(485, 91);
            this.Link.TabIndex = 3;
            this.Link.TabStop = false;
            this.Link.Text = "Link method";
            // 
            // pictureBox11
            // 
            this.pictureBox11.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox11.Image")));
            this.pictureBox11.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox11.InitialImage")));
            this.pictureBox11.Location = new System.Drawing.Point(242, 31);
            this.pictureBox11.Name = "pictureBox11";
            this.pictureBox11.Size = new System.Drawing.Size(32, 32);
            this.pictureBox11.TabIndex = 8;
            this.pictureBox11.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox3.InitialImage")));
            this.pictureBox3.Location = new System.Drawing.Point(20, 31);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(32, 32);
            this.pictureBox3.TabIndex = 7;
            this.pictureBox3.TabStop = false;
            // 
            // KeepOrder
            // 
            this.KeepOrder.AutoSize = true;
            this.KeepOrder.Location = new System.Drawing.Point(280, 46);
            this.KeepOrder.Name = "KeepOrder";
            this.KeepOrder.Size = new System.Drawing.Size(141, 17);
            this.KeepOrder.TabIndex = 2;
            this.KeepOrder.Text = "Keep Rhino Curve Order";
            this.KeepOrder.UseVisualStyleBackColor = true;
            // 
            // OptimizeOrder
            // 
            this.OptimizeOrder.AutoSize = true;
            this.OptimizeOrder.Checked = true;
            this.OptimizeOrder.Location = new System.Drawing.Point(58, 46);
            this.OptimizeOrder.Name = "OptimizeOrder";
            this.OptimizeOrder.Size = new System.Drawing.Size(125, 17);
            this.OptimizeOrder.TabIndex = 1;
            this.OptimizeOrder.TabStop = true;
            this.OptimizeOrder.Text = "Optimize Curve Order";
            this.OptimizeOrder.UseVisualStyleBackColor = true;
            // 
            // RapidsToBoxTop
            // 
            this.RapidsToBoxTop.AutoSize = true;
            this.RapidsToBoxTop.Location = new System.Drawing.Point(21, 15);
            this.RapidsToBoxTop.Name = "RapidsToBoxTop";
            this.RapidsToBoxTop.Size = new System.Drawing.Size(134, 17);
            this.RapidsToBoxTop.TabIndex = 1;
            this.RapidsToBoxTop.Text = "Force rapids to box top";
            this.RapidsToBoxTop.UseVisualStyleBackColor = true;
            // 
            // RampApproach
            // 
            this.RampApproach.Controls.Add(this.label7);
            this.RampApproach.Controls.Add(this.pictureBox10);
            this.RampApproach.Controls.Add(this.Ramp_angle);
            this.RampApproach.Controls.Add(this.label8);
            this.RampApproach.Controls.Add(this.Ramp_depth);
            this.RampApproach.Location = new System.Drawing.Point(226, 326);
            this.RampApproach.Name = "RampApproach";
            this.RampApproach.Size = new System.Drawing.Size(271, 131);
            this.RampApproach.TabIndex = 5;
            this.RampApproach.TabStop = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(85, 76);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(64, 13);
            this.label7.TabIndex = 7;
            this.label7.Text = "Ramp angle";
            // 
            // pictureBox10
            // 
            this.pictureBox10.Image = global::valvilin.Properties.Resources.Ramp;
            this.pictureBox10.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox10.InitialImage")));
            this.pictureBox10.Location = new System.Drawing.Point(28, 35);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new System.Drawing.Size(39, 47);
            this.pictureBox10.TabIndex = 1;
            this.pictureBox10.TabStop = false;
            // 
            // Ramp_angle
            // 
            this.Ramp_angle.Location = new System.Drawing.Point(88, 93);
            this.Ramp_angle.Name = "Ramp_angle";
            this.Ramp_angle.Size = new System.Drawing.Size(65, 20);
            this.Ramp_angle.TabIndex = 2;
            this.Ramp_angle.KeyPress += new KeyPressEventHandler(Numerical_KeyPress);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(85, 27);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "Ramp depth";
            // 
            // Ramp_depth
            // 
            this.Ramp_depth.Location = new System.Drawing.Point(88, 44);
            this.Ramp_depth.Name = "Ramp_depth";
            this.Ramp_depth.Size = new System.Drawing.Size(65, 20);
            this.Ramp_depth.TabIndex = 1;
            this.Ramp_depth.KeyPress += new KeyPressEventHandler(Numerical_KeyPress);
            // 
            // Traverse
            // 
            this.Traverse.Controls.Add(this.Safe_Clearance);
            this.Traverse.Controls.Add(this.pictureBox9);
            this.Traverse.Location = new System.Drawing.Point(12, 326);
            this.Traverse.Name = "Traverse";
            this.Traverse.Size = new System.Drawing.Size(208, 131);
            this.Traverse.TabIndex = 4;
            this.Traverse.TabStop = false;
            this.Traverse.Text = "SafeClearance";
            // 
            // Safe_Clearance
            // 
            this.Safe_Clearance.Location = new System.Drawing.Point(65, 91);
            this.Safe_Clearance.Name = "Safe_Clearance";
            this.Safe_Clearance.Size = new System.Drawing.Size(65, 20);
            this.Safe_Clearance.TabIndex = 1;
            this.Safe_Clearance.KeyPress += new KeyPressEventHandler(Numerical_KeyPress);
            // 
            // pictureBox9
            // 
            this.pictureBox9.Image = global::valvilin.Properties.Resources.SafeClearance;
            this.pictureBox9.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox9.InitialImage")));
            this.pictureBox9.Location = new System.Drawing.Point(20, 64);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(39, 47);
            this.pictureBox9.TabIndex = 1;
            this.pictureBox9.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.RapidsToBoxTop);
            this.groupBox1.Location = new System.Drawing.Point(12, 463);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(485, 45);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.MultipleZ);
            this.groupBox2.Location = new System.Drawing.Point(12, 58);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(485, 39);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            // 
            // HelpButton
            // 
            this.HelpButton.Location = new System.Drawing.Point(306, 536);
            this.HelpButton.Name = "HelpButton";
            this.HelpButton.Size = new System.Drawing.Size(75, 23);
            this.HelpButton.TabIndex = 17;
            this.HelpButton.Text = "Help";
            this.HelpButton.UseVisualStyleBackColor = true;
            this.HelpButton.Click += new System.EventHandler(this.HelpButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(211, 536);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 16;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(119, 536);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 12;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            // 
            // PickButton1
            // 
            this.PickButton1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PickButton1.Location = new System.Drawing.Point(349, 19);
            this.PickButton1.Name = "PickButton1";
            this.PickButton1.Size = new System.Drawing.Size(118, 23);
            this.PickButton1.TabIndex = 18;
            this.PickButton1.Text = "Select Cutter";
            this.PickButton1.UseVisualStyleBackColor = true;
            this.PickButton1.Click += new System.EventHandler(this.PickButton1_Click);
            // 
            // Cutterlabel
            // 
            this.Cutterlabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.Cutterlabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Cutterlabel.Location = new System.Drawing.Point(12, 19);
            this.Cutterlabel.Name = "Cutterlabel";
            this.Cutterlabel.Size = new System.Drawing.Size(331, 23);
            this.Cutterlabel.TabIndex = 19;
            this.Cutterlabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AlongCurvesDLG
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(509, 577);
            this.Controls.Add(this.Cutterlabel);
            this.Controls.Add(this.PickButton1);
            this.Controls.Add(this.HelpButton);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.Link);
            this.Controls.Add(this.RampApproach);
            this.Controls.Add(this.Traverse);
            this.Controls.Add(this.Step_Size);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "AlongCurvesDLG";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AlongCurves";
            this.Load += new System.EventHandler(this.AlongCurvesDLG_Load);
            this.Step_Size.ResumeLayout(false);
            this.Step_Size.PerformLayout();
            ((ISupportInitialize)(this.pictureBox4)).EndInit();
            ((ISupportInitialize)(this.pictureBox5)).EndInit();
            this.Link.ResumeLayout(false);
            this.Link.PerformLayout();
            ((ISupportInitialize)(this.pictureBox11)).EndInit();
            ((ISupportInitialize)(this.pictureBox3)).EndInit();
            this.RampApproach.ResumeLayout(false);
            this.RampApproach.PerformLayout();
            ((ISupportInitialize)(this.pictureBox10)).EndInit();
            this.Traverse.ResumeLayout(false);
            this.Traverse.PerformLayout();
            ((ISupportInitialize)(this.pictureBox9)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
