using System;
using System.Drawing;
using System.Windows.Forms;

namespace valvilin
{
    /// <summary>
    /// Roughing options form with four methods, including Facing, each shown with an image.
    /// </summary>
    public class RoughingDLG : global::System.Windows.Forms.Form
    {
        private global::System.ComponentModel.IContainer components;
        private GroupBox Step_Size;
        private TextBox StepOver;
        private TextBox Stock_To_Leave;
        private Label label3;
        private PictureBox pictureBox3;
        private TextBox StepDown;
        private Label label2;
        private PictureBox pictureBox2;
        private Label label1;
        private PictureBox pictureBox1;
        private Button Help;
        private Button Cancel;
        private Button OKButton;
        private GroupBox Method;
        private RadioButton F;
        private PictureBox pictureBox7;
        private RadioButton P;
        private PictureBox pictureBox5;
        private RadioButton Y;
        private PictureBox pictureBox4;
        private RadioButton X;
        private PictureBox pictureBox6;
        private GroupBox Traverse;
        private TextBox Safe_Clearance;
        private Label label6;
        private PictureBox pictureBox10;
        private Label label9;
        private PictureBox pictureBox12;
        private TextBox Radius;
        private GroupBox Lead_in;
        private Label label7;
        private PictureBox pictureBox8;
        private TextBox Ramp_angle;
        private GroupBox Direction;
        private RadioButton Conv;
        private PictureBox pictureBox9;
        private RadioButton Climb;
        private PictureBox pictureBox11;
        private CheckBox Plunge;
        private Button PickButton1;
        private Label Cutterlabel;
        

        public RoughingDLG()
        {
            InitializeComponent();
            DarkModeHelper.ApplyRhinoTheme(this);
        }
        /// <summary>
        /// Same defaults as Re_RoughingDLG. With d = 8: step down 2, step over 4, lead radius 2,
        /// clearance 4, ramp 10.
        /// </summary>
        public void DefaultSettings(double d, double tol, double offset)
        {
            StepDown.Text = Util.DoubleToStr(0.25 * d);
            StepOver.Text = Util.DoubleToStr(0.5 * d);
            Radius.Text = Util.DoubleToStr(0.25 * d);
            Ramp_angle.Text = ("10");
            Safe_Clearance.Text = Util.DoubleToStr(0.5 * d);
            Stock_To_Leave.Text = Util.DoubleToStr(offset);
        }
        void HelpButton_Click(object sender, EventArgs e)
        {
            Mc.ViewHelp("html/hs170.htm");
        }
        /// <summary>
        /// The label is refreshed on each load, so it shows the current cutter.
        /// </summary>
        private void RoughingDLG_Load(object sender, EventArgs e)
        {
            Cutterlabel.Text = Mc.Cutter.CutterName;
        }
        /// <summary>
        /// Each step runs only if the one before it succeeded: OK, then SetCutter, then resetting
        /// clipping planes if they are hidden.
        /// </summary>
        private void PickButton1_Click(object sender, EventArgs e)
        {
            if (McDialogs.Cutter.ShowDialog() == DialogResult.OK)
            {
                if (McDialogs.Cutter.SetCutter())
                {
                    if (!RegionTools.ClippingPlanes.IsPlanesVisible())
                    {
                        RegionTools.ClippingPlanes.ReSetClippingPlanes();
                    }
                }
            }
            // This runs on every path, including Cancel, so the label matches Mc.Cutter.
            Cutterlabel.Text = Mc.Cutter.CutterName;
        }
        /// <summary>
        /// Shared KeyPress filter for all numeric fields. e is passed by ref.
        /// </summary>
        private void NumericalKeyCheck(object sender, KeyPressEventArgs e)
        {
            McDialogs.NumericalChecker(sender, ref e);
        }
        // <summary> Clean up any resources being used.</summary> 
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent here never assigns components, so the null check is what keeps
            // this call from failing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>Required method for Designer support - do not modify
        /// the contents of this method with the code editor.</summary>
        private void InitializeComponent()
        {
             System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoughingDLG));
            Step_Size = new GroupBox();
            StepOver = new TextBox();
            Stock_To_Leave = new TextBox();
            label3 = new Label();
            pictureBox3 = new PictureBox();
            StepDown = new TextBox();
            label2 = new Label();
            pictureBox2 = new PictureBox();
            label1 = new Label();
            pictureBox1 = new PictureBox();
            Method = new GroupBox();
            F = new RadioButton();
            pictureBox7 = new PictureBox();
            P = new RadioButton();
            pictureBox5 = new PictureBox();
            Y = new RadioButton();
            pictureBox4 = new PictureBox();
            X = new RadioButton();
            pictureBox6 = new PictureBox();
            Traverse = new GroupBox();
            Safe_Clearance = new TextBox();
            label6 = new Label();
            pictureBox10 = new PictureBox();
            Help = new Button();
            Cancel = new Button();
            OKButton = new Button();
            label9 = new Label();
            Radius = new TextBox();
            Lead_in = new GroupBox();
            Plunge = new CheckBox();
            label7 = new Label();
            pictureBox12 = new PictureBox();
            pictureBox8 = new PictureBox();
            Ramp_angle = new TextBox();
            Direction = new GroupBox();
            Conv = new RadioButton();
            pictureBox9 = new PictureBox();
            Climb = new RadioButton();
            pictureBox11 = new PictureBox();
            PickButton1 = new Button();
            Cutterlabel = new Label();
            Step_Size.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            Method.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox6)).BeginInit();
            Traverse.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox10)).BeginInit();
            Lead_in.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox8)).BeginInit();
            Direction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox11)).BeginInit();
            this.SuspendLayout();
            // 
            // Step_Size
            // 
            Step_Size.Controls.Add(this.StepOver);
            Step_Size.Controls.Add(this.Stock_To_Leave);
            Step_Size.Controls.Add(label3);
            Step_Size.Controls.Add(pictureBox3);
            Step_Size.Controls.Add(this.StepDown);
            Step_Size.Controls.Add(label2);
            Step_Size.Controls.Add(pictureBox2);
            Step_Size.Controls.Add(label1);
            Step_Size.Controls.Add(pictureBox1);
            Step_Size.Location = new System.Drawing.Point(12, 57);
            Step_Size.Name = "Step_Size";
            Step_Size.Size = new System.Drawing.Size(467, 109);
            Step_Size.TabIndex = 1;
            Step_Size.TabStop = false;
            Step_Size.Text = "Step Size";
            // 
            // StepOver
            // 
            this.StepOver.Location = new System.Drawing.Point(220, 68);
            this.StepOver.Name = "StepOver";
            this.StepOver.Size = new System.Drawing.Size(76, 20);
            this.StepOver.TabIndex = 2;
            this.StepOver.Text = "2";
            this.StepOver.KeyPress += new KeyPressEventHandler(NumericalKeyCheck);
            // 
            // Stock_To_Leave
            // 
            this.Stock_To_Leave.Location = new System.Drawing.Point(369, 68);
            this.Stock_To_Leave.Name = "Stock_To_Leave";
            this.Stock_To_Leave.Size = new System.Drawing.Size(76, 20);
            this.Stock_To_Leave.TabIndex = 3;
            this.Stock_To_Leave.KeyPress += new KeyPressEventHandler(NumericalKeyCheck);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label3.Location = new System.Drawing.Point(369, 51);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(76, 13);
            label3.TabIndex = 8;
            label3.Text = "Stock to leave";
            // 
            // pictureBox3
            // 
            pictureBox3.Image = Properties.Resources.Stock_to_leave;
            pictureBox3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox3.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox3.InitialImage")));
            pictureBox3.Location = new System.Drawing.Point(324, 41);
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new System.Drawing.Size(39, 47);
            pictureBox3.TabIndex = 7;
            pictureBox3.TabStop = false;
            // 
            // StepDown
            // 
            this.StepDown.Location = new System.Drawing.Point(66, 68);
            this.StepDown.Name = "StepDown";
            this.StepDown.Size = new System.Drawing.Size(76, 20);
            this.StepDown.TabIndex = 1;
            this.StepDown.Text = "2";
            this.StepDown.KeyPress += new KeyPressEventHandler(NumericalKeyCheck);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label2.Location = new System.Drawing.Point(220, 51);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(55, 13);
            label2.TabIndex = 4;
            label2.Text = "Step Over";
            // 
            // pictureBox2
            // 
            pictureBox2.Image = Properties.Resources.StepOver;
            pictureBox2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox2.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox2.InitialImage")));
            pictureBox2.Location = new System.Drawing.Point(175, 41);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new System.Drawing.Size(39, 47);
            pictureBox2.TabIndex = 3;
            pictureBox2.TabStop = false;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label1.Location = new System.Drawing.Point(66, 51);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(60, 13);
            label1.TabIndex = 2;
            label1.Text = "Step Down";
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Properties.Resources.StepDown;
            pictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox1.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.InitialImage")));
            pictureBox1.Location = new System.Drawing.Point(21, 41);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(39, 47);
            pictureBox1.TabIndex = 1;
            pictureBox1.TabStop = false;
            // 
            // Method
            // 
            Method.Controls.Add(this.F);
            Method.Controls.Add(pictureBox7);
            Method.Controls.Add(this.P);
            Method.Controls.Add(pictureBox5);
            Method.Controls.Add(this.Y);
            Method.Controls.Add(pictureBox4);
            Method.Controls.Add(this.X);
            Method.Controls.Add(pictureBox6);
            Method.Location = new System.Drawing.Point(12, 172);
            Method.Name = "Method";
            Method.Size = new System.Drawing.Size(467, 104);
            Method.TabIndex = 2;
            Method.TabStop = false;
            Method.Text = "Method";
            // 
            // F
            // 
            this.F.AutoSize = true;
            this.F.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.F.Location = new System.Drawing.Point(125, 66);
            this.F.Name = "F";
            this.F.Size = new System.Drawing.Size(57, 17);
            this.F.TabIndex = 2;
            this.F.Text = "Facing";
            this.F.UseVisualStyleBackColor = true;
            // 
            // pictureBox7
            // 
            pictureBox7.Image = Properties.Resources.Facing;
            pictureBox7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox7.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox7.InitialImage")));
            pictureBox7.Location = new System.Drawing.Point(125, 28);
            pictureBox7.Name = "pictureBox7";
            pictureBox7.Size = new System.Drawing.Size(32, 32);
            pictureBox7.TabIndex = 7;
            pictureBox7.TabStop = false;
            // 
            // P
            // 
            this.P.AutoSize = true;
            this.P.Checked = true;
            this.P.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.P.Location = new System.Drawing.Point(21, 66);
            this.P.Name = "P";
            this.P.Size = new System.Drawing.Size(73, 17);
            this.P.TabIndex = 1;
            this.P.TabStop = true;
            this.P.Text = "Pocketing";
            this.P.UseVisualStyleBackColor = true;
            // 
            // pictureBox5
            // 
            pictureBox5.Image = Properties.Resources.Pocketing;
            pictureBox5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox5.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox5.InitialImage")));
            pictureBox5.Location = new System.Drawing.Point(21, 28);
            pictureBox5.Name = "pictureBox5";
            pictureBox5.Size = new System.Drawing.Size(32, 32);
            pictureBox5.TabIndex = 5;
            pictureBox5.TabStop = false;
            // 
            // Y
            // 
            this.Y.AutoSize = true;
            this.Y.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Y.Location = new System.Drawing.Point(245, 66);
            this.Y.Name = "Y";
            this.Y.Size = new System.Drawing.Size(69, 17);
            this.Y.TabIndex = 3;
            this.Y.Text = "ZigZag Y";
            this.Y.UseVisualStyleBackColor = true;
            // 
            // pictureBox4
            // 
            pictureBox4.Image = Properties.Resources.ZigZag_Y;
            pictureBox4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox4.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox4.InitialImage")));
            pictureBox4.Location = new System.Drawing.Point(245, 28);
            pictureBox4.Name = "pictureBox4";
            pictureBox4.Size = new System.Drawing.Size(32, 32);
            pictureBox4.TabIndex = 3;
            pictureBox4.TabStop = false;
            // 
            // X
            // 
            this.X.AutoSize = true;
            this.X.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.X.Location = new System.Drawing.Point(348, 66);
            this.X.Name = "X";
            this.X.Size = new System.Drawing.Size(69, 17);
            this.X.TabIndex = 4;
            this.X.Text = "ZigZag X";
            this.X.UseVisualStyleBackColor = true;
            // 
            // pictureBox6
            // 
            pictureBox6.Image = Properties.Resources.ZigZag_X;
            pictureBox6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox6.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox6.InitialImage")));
            pictureBox6.Location = new System.Drawing.Point(348, 28);
            pictureBox6.Name = "pictureBox6";
            pictureBox6.Size = new System.Drawing.Size(32, 32);
            pictureBox6.TabIndex = 1;
            pictureBox6.TabStop = false;
            // 
            // Traverse
            // 
            Traverse.Controls.Add(Safe_Clearance);
            Traverse.Controls.Add(label6);
            Traverse.Controls.Add(pictureBox10);
            Traverse.Location = new System.Drawing.Point(12, 367);
            Traverse.Name = "Traverse";
            Traverse.Size = new System.Drawing.Size(157, 154);
            Traverse.TabIndex = 4;
            Traverse.TabStop = false;
            Traverse.Text = "Traverse";
            // 
            // Safe_Clearance
            // 
            Safe_Clearance.Location = new System.Drawing.Point(66, 77);
            Safe_Clearance.Name = "Safe_Clearance";
            Safe_Clearance.Size = new System.Drawing.Size(65, 20);
            Safe_Clearance.TabIndex = 1;
            Safe_Clearance.KeyPress += new KeyPressEventHandler(NumericalKeyCheck);
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label6.Location = new System.Drawing.Point(18, 33);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(80, 13);
            label6.TabIndex = 2;
            label6.Text = "Safe Clearance";
            // 
            // pictureBox10
            // 
            pictureBox10.Image = Properties.Resources.SafeClearance;
            pictureBox10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox10.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox10.InitialImage")));
            pictureBox10.Location = new System.Drawing.Point(21, 50);
            pictureBox10.Name = "pictureBox10";
            pictureBox10.Size = new System.Drawing.Size(39, 47);
            pictureBox10.TabIndex = 1;
            pictureBox10.TabStop = false;
            // 
            // Help
            // 
            Help.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Help.Location = new System.Drawing.Point(275, 548);
            Help.Name = "Help";
            Help.Size = new System.Drawing.Size(75, 23);
            Help.TabIndex = 8;
            Help.Text = "Help";
            Help.UseVisualStyleBackColor = true;
            Help.Click += new System.EventHandler(HelpButton_Click);
            // 
            // Cancel
            // 
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Cancel.Location = new System.Drawing.Point(194, 548);
            Cancel.Name = "Cancel";
            Cancel.Size = new System.Drawing.Size(75, 23);
            Cancel.TabIndex = 7;
            Cancel.Text = "Cancel";
            Cancel.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            OKButton.Location = new System.Drawing.Point(113, 548);
            OKButton.Name = "OKButton";
            OKButton.Size = new System.Drawing.Size(75, 23);
            OKButton.TabIndex = 6;
            OKButton.Text = "OK";
            OKButton.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label9.Location = new System.Drawing.Point(60, 60);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(40, 13);
            label9.TabIndex = 7;
            label9.Text = "Radius";
            // 
            // Radius
            // 
            Radius.Location = new System.Drawing.Point(60, 77);
            Radius.Name = "Radius";
            Radius.Size = new System.Drawing.Size(65, 20);
            Radius.TabIndex = 1;
            Radius.KeyPress += new KeyPressEventHandler(NumericalKeyCheck);
            // 
            // Lead_in
            // 
            Lead_in.Controls.Add(Plunge);
            Lead_in.Controls.Add(label9);
            Lead_in.Controls.Add(label7);
            Lead_in.Controls.Add(pictureBox12);
            Lead_in.Controls.Add(Radius);
            Lead_in.Controls.Add(pictureBox8);
            Lead_in.Controls.Add(Ramp_angle);
            Lead_in.Location = new System.Drawing.Point(175, 367);
            Lead_in.Name = "Lead_in";
            Lead_in.Size = new System.Drawing.Size(304, 154);
            Lead_in.TabIndex = 5;
            Lead_in.TabStop = false;
            Lead_in.Text = "Lead";
            // 
            // Plunge
            // 
            Plunge.AutoSize = true;
            Plunge.Location = new System.Drawing.Point(60, 121);
            Plunge.Name = "Plunge";
            Plunge.Size = new System.Drawing.Size(136, 17);
            Plunge.TabIndex = 3;
            Plunge.Text = "Plunge on open curves";
            Plunge.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label7.Location = new System.Drawing.Point(193, 60);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(64, 13);
            label7.TabIndex = 7;
            label7.Text = "Ramp angle";
            // 
            // pictureBox12
            // 
            pictureBox12.Image = Properties.Resources.Approach_Retract;
            pictureBox12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox12.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox12.InitialImage")));
            pictureBox12.Location = new System.Drawing.Point(15, 50);
            pictureBox12.Name = "pictureBox12";
            pictureBox12.Size = new System.Drawing.Size(39, 47);
            pictureBox12.TabIndex = 1;
            pictureBox12.TabStop = false;
            // 
            // pictureBox8
            // 
            pictureBox8.Image = Properties.Resources.Ramp;
            pictureBox8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox8.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox8.InitialImage")));
            pictureBox8.Location = new System.Drawing.Point(148, 50);
            pictureBox8.Name = "pictureBox8";
            pictureBox8.Size = new System.Drawing.Size(39, 47);
            pictureBox8.TabIndex = 1;
            pictureBox8.TabStop = false;
            // 
            // Ramp_angle
            // 
            Ramp_angle.Location = new System.Drawing.Point(193, 77);
            Ramp_angle.Name = "Ramp_angle";
            Ramp_angle.Size = new System.Drawing.Size(65, 20);
            Ramp_angle.TabIndex = 2;
            Ramp_angle.KeyPress += new KeyPressEventHandler(NumericalKeyCheck);
            // 
            // Direction
            // 
            Direction.Controls.Add(this.Conv);
            Direction.Controls.Add(pictureBox9);
            Direction.Controls.Add(this.Climb);
            Direction.Controls.Add(pictureBox11);
            Direction.Location = new System.Drawing.Point(12, 282);
            Direction.Name = "Direction";
            Direction.Size = new System.Drawing.Size(467, 79);
            Direction.TabIndex = 3;
            Direction.TabStop = false;
            Direction.Text = "Direction";
            // 
            // Conv
            // 
            this.Conv.AutoSize = true;
            this.Conv.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Conv.Location = new System.Drawing.Point(220, 43);
            this.Conv.Name = "Conv";
            this.Conv.Size = new System.Drawing.Size(87, 17);
            this.Conv.TabIndex = 2;
            this.Conv.Text = "Conventional";
            this.Conv.UseVisualStyleBackColor = true;
            // 
            // pictureBox9
            // 
            pictureBox9.Image = Properties.Resources.CCW;
            pictureBox9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox9.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox9.InitialImage")));
            pictureBox9.Location = new System.Drawing.Point(182, 28);
            pictureBox9.Name = "pictureBox9";
            pictureBox9.Size = new System.Drawing.Size(32, 32);
            pictureBox9.TabIndex = 7;
            pictureBox9.TabStop = false;
            // 
            // Climb
            // 
            this.Climb.AutoSize = true;
            this.Climb.Checked = true;
            this.Climb.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Climb.Location = new System.Drawing.Point(80, 43);
            this.Climb.Name = "Climb";
            this.Climb.Size = new System.Drawing.Size(50, 17);
            this.Climb.TabIndex = 1;
            this.Climb.TabStop = true;
            this.Climb.Text = "Climb";
            this.Climb.UseVisualStyleBackColor = true;
            // 
            // pictureBox11
            // 
            pictureBox11.Image = Properties.Resources.ClockW;
            pictureBox11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox11.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox11.InitialImage")));
            pictureBox11.Location = new System.Drawing.Point(42, 28);
            pictureBox11.Name = "pictureBox11";
            pictureBox11.Size = new System.Drawing.Size(32, 32);
            pictureBox11.TabIndex = 5;
            pictureBox11.TabStop = false;
            // 
            // PickButton1
            // 
            this.PickButton1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PickButton1.Location = new System.Drawing.Point(356, 15);
            this.PickButton1.Name = "PickButton1";
            this.PickButton1.Size = new System.Drawing.Size(118, 23);
            this.PickButton1.TabIndex = 51;
            this.PickButton1.Text = "Select Cutter";
            this.PickButton1.UseVisualStyleBackColor = true;
            this.PickButton1.Click += new System.EventHandler(PickButton1_Click);
            // 
            // Cutterlabel
            // 
            this.Cutterlabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.Cutterlabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Cutterlabel.Location = new System.Drawing.Point(12, 15);
            this.Cutterlabel.Name = "Cutterlabel";
            this.Cutterlabel.Size = new System.Drawing.Size(338, 23);
            this.Cutterlabel.TabIndex = 52;
            this.Cutterlabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // RoughingDLG
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(491, 593);
            this.Controls.Add(this.Cutterlabel);
            this.Controls.Add(this.PickButton1);
            this.Controls.Add(Lead_in);
            this.Controls.Add(Direction);
            this.Controls.Add(Traverse);
            this.Controls.Add(Method);
            this.Controls.Add(Step_Size);
            this.Controls.Add(Help);
            this.Controls.Add(Cancel);
            this.Controls.Add(OKButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RoughingDLG";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Roughing";
            this.Load += new System.EventHandler(this.RoughingDLG_Load);
            Step_Size.ResumeLayout(false);
            Step_Size.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            Method.ResumeLayout(false);
            Method.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox6)).EndInit();
            Traverse.ResumeLayout(false);
            Traverse.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox10)).EndInit();
            Lead_in.ResumeLayout(false);
            Lead_in.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox8)).EndInit();
            Direction.ResumeLayout(false);
            Direction.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox11)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
