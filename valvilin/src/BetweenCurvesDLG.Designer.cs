namespace valvilin
{
	public partial class BetweenCurvesDLG : global::System.Windows.Forms.Form
	{
		private global::System.ComponentModel.IContainer components;
		private global::System.Windows.Forms.TextBox Stock_To_Leave;
		private global::System.Windows.Forms.PictureBox pictureBox1;
		private global::System.Windows.Forms.Button OKButton;
		private global::System.Windows.Forms.GroupBox Step_Size;
		private global::System.Windows.Forms.TextBox StepOver;
		private global::System.Windows.Forms.Label label3;
		private global::System.Windows.Forms.PictureBox pictureBox4;
		private global::System.Windows.Forms.GroupBox Link;
		private global::System.Windows.Forms.PictureBox pictureBox11;
		private global::System.Windows.Forms.PictureBox pictureBox3;
		private global::System.Windows.Forms.RadioButton ZigZag;
		private global::System.Windows.Forms.RadioButton OneWay;
		private global::System.Windows.Forms.GroupBox RampApproach;
		private global::System.Windows.Forms.Label label7;
		private global::System.Windows.Forms.PictureBox pictureBox10;
		private global::System.Windows.Forms.TextBox Ramp_angle;
		private global::System.Windows.Forms.Label label8;
		private global::System.Windows.Forms.TextBox Ramp_depth;
		private global::System.Windows.Forms.GroupBox Traverse;
		private global::System.Windows.Forms.TextBox Safe_Clearance;
		private global::System.Windows.Forms.PictureBox pictureBox9;
		private global::System.Windows.Forms.Button HelpButton;
		private global::System.Windows.Forms.Button CancelButton;
		private global::System.Windows.Forms.Button PickButton1;
		private global::System.Windows.Forms.Label Cutterlabel;
		private global::System.Windows.Forms.GroupBox Direction;
		private global::System.Windows.Forms.PictureBox pictureBox2;
		private global::System.Windows.Forms.PictureBox pictureBox5;
		private global::System.Windows.Forms.RadioButton Across;
		private global::System.Windows.Forms.RadioButton Parallel;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::valvilin.BetweenCurvesDLG));
			this.Stock_To_Leave = new global::System.Windows.Forms.TextBox();
			this.OKButton = new global::System.Windows.Forms.Button();
			this.Step_Size = new global::System.Windows.Forms.GroupBox();
			this.StepOver = new global::System.Windows.Forms.TextBox();
			this.pictureBox1 = new global::System.Windows.Forms.PictureBox();
			this.label3 = new global::System.Windows.Forms.Label();
			this.pictureBox4 = new global::System.Windows.Forms.PictureBox();
			this.Link = new global::System.Windows.Forms.GroupBox();
			this.pictureBox11 = new global::System.Windows.Forms.PictureBox();
			this.pictureBox3 = new global::System.Windows.Forms.PictureBox();
			this.ZigZag = new global::System.Windows.Forms.RadioButton();
			this.OneWay = new global::System.Windows.Forms.RadioButton();
			this.RampApproach = new global::System.Windows.Forms.GroupBox();
			this.label7 = new global::System.Windows.Forms.Label();
			this.pictureBox10 = new global::System.Windows.Forms.PictureBox();
			this.Ramp_angle = new global::System.Windows.Forms.TextBox();
			this.label8 = new global::System.Windows.Forms.Label();
			this.Ramp_depth = new global::System.Windows.Forms.TextBox();
			this.Traverse = new global::System.Windows.Forms.GroupBox();
			this.Safe_Clearance = new global::System.Windows.Forms.TextBox();
			this.pictureBox9 = new global::System.Windows.Forms.PictureBox();
			this.HelpButton = new global::System.Windows.Forms.Button();
			this.CancelButton = new global::System.Windows.Forms.Button();
			this.PickButton1 = new global::System.Windows.Forms.Button();
			this.Cutterlabel = new global::System.Windows.Forms.Label();
			this.Direction = new global::System.Windows.Forms.GroupBox();
			this.pictureBox2 = new global::System.Windows.Forms.PictureBox();
			this.pictureBox5 = new global::System.Windows.Forms.PictureBox();
			this.Across = new global::System.Windows.Forms.RadioButton();
			this.Parallel = new global::System.Windows.Forms.RadioButton();
			this.Step_Size.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
			this.Link.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			this.RampApproach.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
			this.Traverse.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
			this.Direction.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
			this.SuspendLayout();
			// 
			// Stock_To_Leave
			// 
			this.Stock_To_Leave.Location = new global::System.Drawing.Point(288, 64);
			this.Stock_To_Leave.Name = "Stock_To_Leave";
			this.Stock_To_Leave.Size = new global::System.Drawing.Size(84, 20);
			this.Stock_To_Leave.TabIndex = 1;
			this.Stock_To_Leave.Text = "0";
			this.Stock_To_Leave.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(this.NumericalKeyChecker);
			// 
			// OKButton
			// 
			this.OKButton.DialogResult = global::System.Windows.Forms.DialogResult.OK;
			this.OKButton.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
			this.OKButton.Location = new global::System.Drawing.Point(112, 501);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new global::System.Drawing.Size(75, 23);
			this.OKButton.TabIndex = 22;
			this.OKButton.Text = "OK";
			this.OKButton.UseVisualStyleBackColor = true;
			// 
			// Step_Size
			// 
			this.Step_Size.Controls.Add(this.Stock_To_Leave);
			this.Step_Size.Controls.Add(this.StepOver);
			this.Step_Size.Controls.Add(this.pictureBox1);
			this.Step_Size.Controls.Add(this.label3);
			this.Step_Size.Controls.Add(this.pictureBox4);
			this.Step_Size.Location = new global::System.Drawing.Point(14, 53);
			this.Step_Size.Name = "Step_Size";
			this.Step_Size.Size = new global::System.Drawing.Size(455, 103);
			this.Step_Size.TabIndex = 2;
			this.Step_Size.TabStop = false;
			this.Step_Size.Text = "Step Size";
			// 
			// StepOver
			// 
			this.StepOver.Location = new global::System.Drawing.Point(70, 67);
			this.StepOver.Name = "StepOver";
			this.StepOver.Size = new global::System.Drawing.Size(78, 20);
			this.StepOver.TabIndex = 1;
			this.StepOver.Text = "0";
			this.StepOver.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(this.NumericalKeyChecker);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::valvilin.Properties.Resources.Stock_to_leave;
			this.pictureBox1.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
			this.pictureBox1.InitialImage = ((global::System.Drawing.Image)(resources.GetObject("pictureBox1.InitialImage")));
			this.pictureBox1.Location = new global::System.Drawing.Point(243, 40);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new global::System.Drawing.Size(39, 47);
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
			this.label3.Location = new global::System.Drawing.Point(22, 24);
			this.label3.Name = "label3";
			this.label3.Size = new global::System.Drawing.Size(55, 13);
			this.label3.TabIndex = 8;
			this.label3.Text = "Step Over";
			// 
			// pictureBox4
			// 
			this.pictureBox4.Image = global::valvilin.Properties.Resources.StepOver;
			this.pictureBox4.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
			this.pictureBox4.InitialImage = ((global::System.Drawing.Image)(resources.GetObject("pictureBox4.InitialImage")));
			this.pictureBox4.Location = new global::System.Drawing.Point(25, 40);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new global::System.Drawing.Size(39, 47);
			this.pictureBox4.TabIndex = 3;
			this.pictureBox4.TabStop = false;
			// 
			// Link
			// 
			this.Link.Controls.Add(this.pictureBox11);
			this.Link.Controls.Add(this.pictureBox3);
			this.Link.Controls.Add(this.ZigZag);
			this.Link.Controls.Add(this.OneWay);
			this.Link.Location = new global::System.Drawing.Point(14, 258);
			this.Link.Name = "Link";
			this.Link.Size = new global::System.Drawing.Size(455, 90);
			this.Link.TabIndex = 4;
			this.Link.TabStop = false;
			this.Link.Text = "Link method";
			// 
			// pictureBox11
			// 
			this.pictureBox11.Image = global::valvilin.Properties.Resources.ZigZag_Y;
			this.pictureBox11.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
			this.pictureBox11.InitialImage = ((global::System.Drawing.Image)(resources.GetObject("pictureBox11.InitialImage")));
			this.pictureBox11.Location = new global::System.Drawing.Point(243, 31);
			this.pictureBox11.Name = "pictureBox11";
			this.pictureBox11.Size = new global::System.Drawing.Size(32, 32);
			this.pictureBox11.TabIndex = 8;
			this.pictureBox11.TabStop = false;
			// 
			// pictureBox3
			// 
			this.pictureBox3.Image = ((global::System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
			this.pictureBox3.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
			this.pictureBox3.InitialImage = ((global::System.Drawing.Image)(resources.GetObject("pictureBox3.InitialImage")));
			this.pictureBox3.Location = new global::System.Drawing.Point(25, 31);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new global::System.Drawing.Size(32, 32);
			this.pictureBox3.TabIndex = 7;
			this.pictureBox3.TabStop = false;
			// 
			// ZigZag
			// 
			this.ZigZag.AutoSize = true;
			this.ZigZag.Checked = true;
			this.ZigZag.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
			this.ZigZag.Location = new global::System.Drawing.Point(281, 46);
			this.ZigZag.Name = "ZigZag";
			this.ZigZag.Size = new global::System.Drawing.Size(59, 17);
			this.ZigZag.TabIndex = 2;
			this.ZigZag.TabStop = true;
			this.ZigZag.Text = "ZigZag";
			this.ZigZag.UseVisualStyleBackColor = true;
			// 
			// OneWay
			// 
			this.OneWay.AutoSize = true;
			this.OneWay.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
			this.OneWay.Location = new global::System.Drawing.Point(63, 46);
			this.OneWay.Name = "OneWay";
			this.OneWay.Size = new global::System.Drawing.Size(70, 17);
			this.OneWay.TabIndex = 1;
			this.OneWay.Text = "One Way";
			this.OneWay.UseVisualStyleBackColor = true;
			// 
			// RampApproach
			// 
			this.RampApproach.Controls.Add(this.label7);
			this.RampApproach.Controls.Add(this.pictureBox10);
			this.RampApproach.Controls.Add(this.Ramp_angle);
			this.RampApproach.Controls.Add(this.label8);
			this.RampApproach.Controls.Add(this.Ramp_depth);
			this.RampApproach.Location = new global::System.Drawing.Point(234, 354);
			this.RampApproach.Name = "RampApproach";
			this.RampApproach.Size = new global::System.Drawing.Size(235, 124);
			this.RampApproach.TabIndex = 6;
			this.RampApproach.TabStop = false;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
			this.label7.Location = new global::System.Drawing.Point(78, 65);
			this.label7.Name = "label7";
			this.label7.Size = new global::System.Drawing.Size(64, 13);
			this.label7.TabIndex = 7;
			this.label7.Text = "Ramp angle";
			// 
			// pictureBox10
			// 
			this.pictureBox10.Image = global::valvilin.Properties.Resources.Ramp;
			this.pictureBox10.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
			this.pictureBox10.InitialImage = ((global::System.Drawing.Image)(resources.GetObject("pictureBox10.InitialImage")));
			this.pictureBox10.Location = new global::System.Drawing.Point(23, 24);
			this.pictureBox10.Name = "pictureBox10";
			this.pictureBox10.Size = new global::System.Drawing.Size(39, 47);
			this.pictureBox10.TabIndex = 1;
			this.pictureBox10.TabStop = false;
			// 
			// Ramp_angle
			// 
			this.Ramp_angle.Location = new global::System.Drawing.Point(81, 82);
			this.Ramp_angle.Name = "Ramp_angle";
			this.Ramp_angle.Size = new global::System.Drawing.Size(65, 20);
			this.Ramp_angle.TabIndex = 2;
			this.Ramp_angle.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(this.NumericalKeyChecker);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
			this.label8.Location = new global::System.Drawing.Point(78, 16);
			this.label8.Name = "label8";
			this.label8.Size = new global::System.Drawing.Size(65, 13);
			this.label8.TabIndex = 2;
			this.label8.Text = "Ramp depth";
			// 
			// Ramp_depth
			// 
			this.Ramp_depth.Location = new global::System.Drawing.Point(81, 33);
			this.Ramp_depth.Name = "Ramp_depth";
			this.Ramp_depth.Size = new global::System.Drawing.Size(65, 20);
			this.Ramp_depth.TabIndex = 1;
			this.Ramp_depth.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(this.NumericalKeyChecker);
			// 
			// Traverse
			// 
			this.Traverse.Controls.Add(this.Safe_Clearance);
			this.Traverse.Controls.Add(this.pictureBox9);
			this.Traverse.Location = new global::System.Drawing.Point(14, 354);
			this.Traverse.Name = "Traverse";
			this.Traverse.Size = new global::System.Drawing.Size(214, 124);
			this.Traverse.TabIndex = 5;
			this.Traverse.TabStop = false;
			this.Traverse.Text = "SafeClearance";
			// 
			// Safe_Clearance
			// 
			this.Safe_Clearance.Location = new global::System.Drawing.Point(75, 82);
			this.Safe_Clearance.Name = "Safe_Clearance";
			this.Safe_Clearance.Size = new global::System.Drawing.Size(65, 20);
			this.Safe_Clearance.TabIndex = 1;
			this.Safe_Clearance.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(this.NumericalKeyChecker);
			// 
			// pictureBox9
			// 
			this.pictureBox9.Image = global::valvilin.Properties.Resources.SafeClearance;
			this.pictureBox9.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
			this.pictureBox9.InitialImage = ((global::System.Drawing.Image)(resources.GetObject("pictureBox9.InitialImage")));
			this.pictureBox9.Location = new global::System.Drawing.Point(25, 55);
			this.pictureBox9.Name = "pictureBox9";
			this.pictureBox9.Size = new global::System.Drawing.Size(39, 47);
			this.pictureBox9.TabIndex = 1;
			this.pictureBox9.TabStop = false;
			// 
			// HelpButton
			// 
			this.HelpButton.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
			this.HelpButton.Location = new global::System.Drawing.Point(273, 501);
			this.HelpButton.Name = "HelpButton";
			this.HelpButton.Size = new global::System.Drawing.Size(75, 23);
			this.HelpButton.TabIndex = 26;
			this.HelpButton.Text = "Help";
			this.HelpButton.UseVisualStyleBackColor = true;
			this.HelpButton.Click += new global::System.EventHandler(this.HelpButton_Click);
			// 
			// CancelButton
			// 
			this.CancelButton.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
			this.CancelButton.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
			this.CancelButton.Location = new global::System.Drawing.Point(192, 501);
			this.CancelButton.Name = "CancelButton";
			this.CancelButton.Size = new global::System.Drawing.Size(75, 23);
			this.CancelButton.TabIndex = 25;
			this.CancelButton.Text = "Cancel";
			this.CancelButton.UseVisualStyleBackColor = true;
			// 
			// PickButton1
			// 
			this.PickButton1.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
			this.PickButton1.Location = new global::System.Drawing.Point(351, 15);
			this.PickButton1.Name = "PickButton1";
			this.PickButton1.Size = new global::System.Drawing.Size(118, 23);
			this.PickButton1.TabIndex = 27;
			this.PickButton1.Text = "Select Cutter";
			this.PickButton1.UseVisualStyleBackColor = true;
			this.PickButton1.Click += new global::System.EventHandler(this.PickButton1_Click);
			// 
			// Cutterlabel
			// 
			this.Cutterlabel.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.Cutterlabel.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
			this.Cutterlabel.Location = new global::System.Drawing.Point(14, 15);
			this.Cutterlabel.Name = "Cutterlabel";
			this.Cutterlabel.Size = new global::System.Drawing.Size(331, 23);
			this.Cutterlabel.TabIndex = 28;
			this.Cutterlabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Direction
			// 
			this.Direction.Controls.Add(this.pictureBox2);
			this.Direction.Controls.Add(this.pictureBox5);
			this.Direction.Controls.Add(this.Across);
			this.Direction.Controls.Add(this.Parallel);
			this.Direction.Location = new global::System.Drawing.Point(14, 162);
			this.Direction.Name = "Direction";
			this.Direction.Size = new global::System.Drawing.Size(455, 90);
			this.Direction.TabIndex = 3;
			this.Direction.TabStop = false;
			this.Direction.Text = "Direction";
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = global::valvilin.Properties.Resources.Across;
			this.pictureBox2.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
			this.pictureBox2.InitialImage = ((global::System.Drawing.Image)(resources.GetObject("pictureBox2.InitialImage")));
			this.pictureBox2.Location = new global::System.Drawing.Point(243, 31);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new global::System.Drawing.Size(32, 32);
			this.pictureBox2.TabIndex = 8;
			this.pictureBox2.TabStop = false;
			// 
			// pictureBox5
			// 
			this.pictureBox5.Image = global::valvilin.Properties.Resources.Parallel;
			this.pictureBox5.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
			this.pictureBox5.InitialImage = ((global::System.Drawing.Image)(resources.GetObject("pictureBox5.InitialImage")));
			this.pictureBox5.Location = new global::System.Drawing.Point(25, 31);
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.Size = new global::System.Drawing.Size(32, 32);
			this.pictureBox5.TabIndex = 7;
			this.pictureBox5.TabStop = false;
			// 
			// Across
			// 
			this.Across.AutoSize = true;
			this.Across.Checked = true;
			this.Across.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
			this.Across.Location = new global::System.Drawing.Point(281, 46);
			this.Across.Name = "Across";
			this.Across.Size = new global::System.Drawing.Size(57, 17);
			this.Across.TabIndex = 2;
			this.Across.TabStop = true;
			this.Across.Text = "Across";
			this.Across.UseVisualStyleBackColor = true;
			// 
			// Parallel
			// 
			this.Parallel.AutoSize = true;
			this.Parallel.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
			this.Parallel.Location = new global::System.Drawing.Point(63, 46);
			this.Parallel.Name = "Parallel";
			this.Parallel.Size = new global::System.Drawing.Size(59, 17);
			this.Parallel.TabIndex = 1;
			this.Parallel.Text = "Parallel";
			this.Parallel.UseVisualStyleBackColor = true;
			// 
			// BetweenCurvesDLG
			// 
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new global::System.Drawing.Size(484, 543);
			this.Controls.Add(this.Direction);
			this.Controls.Add(this.Cutterlabel);
			this.Controls.Add(this.PickButton1);
			this.Controls.Add(this.HelpButton);
			this.Controls.Add(this.CancelButton);
			this.Controls.Add(this.RampApproach);
			this.Controls.Add(this.Traverse);
			this.Controls.Add(this.Link);
			this.Controls.Add(this.Step_Size);
			this.Controls.Add(this.OKButton);
			this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "BetweenCurvesDLG";
			this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Between  Two Curves";
			this.Load += new global::System.EventHandler(this.BetweenCurvesDLG_Load);
			this.Step_Size.ResumeLayout(false);
			this.Step_Size.PerformLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
			this.Link.ResumeLayout(false);
			this.Link.PerformLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			this.RampApproach.ResumeLayout(false);
			this.RampApproach.PerformLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
			this.Traverse.ResumeLayout(false);
			this.Traverse.PerformLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
			this.Direction.ResumeLayout(false);
			this.Direction.PerformLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
