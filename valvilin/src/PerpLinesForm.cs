/*
 * Collects settings for generating lines along curves on surfaces and hands them to
 * CurveUtils.SurfPerpLines when OK is pressed. Load fills localized texts first, and then Shown
 * calls SetDefault to fill empty sizes and selection names. The pick buttons hide the dialog,
 * write a picked value into a static field and mirror it into a text box. OKButton_Click reads
 * only the boxes, turns degrees into radians, gets curves and surfaces from the static selections
 * or by name, and closes the dialog.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.DocObjects;

namespace valvilin
{
    /// <summary>
    /// Dialog for the perpendicular-lines tool. The static fields are shared with PerpLinesCommand:
    /// gocrv and gosrf carry the interactive selection, and the angle settings persist across
    /// dialog instances.
    /// </summary>
    public class PerpLinesForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// While null, OKButton_Click finds objects by name instead.
        /// </summary>
        public static Rhino.Input.Custom.GetObject gocrv = null;
        /// <summary>
        /// Counterpart of gocrv for surfaces. When it is null, SurfacesByName keeps "nothing" from
        /// SetDefault, so the name lookup in OKButton_Click searches for that literal text.
        /// </summary>
        public static Rhino.Input.Custom.GetObject gosrf = null;
        private GroupBox groupBox3;
        private Label label7;
        private TextBox SurfacesByName;
        private Label label6;
        private TextBox CurvesByName;
        private GroupBox groupBox1;
        private TextBox Distance;
        private Label label2;
        private GroupBox groupBox2;
        private Button button1;
        private Label label1;
        private Label label4;
        private Label label3;
        private TextBox MinAngle;
        private Button PickMinAnglebutton;
        private TextBox MaxAngle;
        private Button PickMaxAngleButton;
        private TextBox Length;
        private Label label5;
        private TextBox AngleVector;
        /// <summary>
        /// Starts as world Z, which matches the box's initial "0,0,1". OKButton_Click replaces it
        /// with the parsed box text, so only a picked vector that is still in the box has any
        /// effect.
        /// </summary>
        public static Vector3d anglevector = new Vector3d(0, 0, 1);
        /// <summary>
        /// Starts at 0 and 180, and the boxes start with the same numbers in degrees.
        /// OKButton_Click and the pick handlers leave these fields in radians.
        /// </summary>
        public static double minangle = 0;
        public static double maxangle = 180;
        private Button Cancel;
        private Button OKButton;
        private CheckBox Flip;
        private CheckBox UniFy;
        private CheckBox Segments;


        public PerpLinesForm()
        {
            // Creates every control, so it must run before anything touches them, including the
            // theming call below.
            InitializeComponent();
            DarkModeHelper.ApplyRhinoTheme(this);
        }
        /// <summary>
        /// Resets both name boxes each time it runs, so a selection cleared since the last showing
        /// falls back to "nothing". The sender argument is not used.
        /// </summary>
        public void SetDefault(Object sender)
        {

            // "0" means unset. It is filled from the cutter: spacing is half of d, so d = 10 gives
            // 5. Any other value the user typed is kept.
            if (Distance.Text == "0") { Distance.Text = Util.DoubleToStr(0.5 * Mc.Cutter.d); }
            if (Length.Text == "0") { Length.Text = Util.DoubleToStr(Mc.Cutter.l); }

            CurvesByName.Text = "nothing";
            SurfacesByName.Text = "nothing";

            // Only the first selected object's name is shown, even when several were picked.
            if (gocrv != null) { CurvesByName.Text = gocrv.Object(0).Object().Name; }
            if (gosrf != null) { SurfacesByName.Text = gosrf.Object(0).Object().Name; }

        }
        private void PerpLinesForm_Shown(object sender, EventArgs e)
        {
            SetDefault(sender);
        }
        private void button1_Click(object sender, EventArgs e)
        {
            // Hiding the dialog frees the viewport for picking. It is shown again afterwards.
            Visible = false;
            // The field is updated in place through ref before the dialog is shown again. Cancel
            // does not undo this, because the static field has already changed.
            McDriveSurface.PickVector(ref anglevector, mcprompt.Pick_Line);

            // The text comes from Vector3d.ToString, and OKButton_Click parses it back with
            // Util.StrToVector3d.
            AngleVector.Text = anglevector.ToString();

            Visible = true;
        }

        private void PickMinAnglebutton_Click(object sender, EventArgs e)
        {
            Visible = false;
            // The static field holds radians from here until OKButton_Click reconverts it from the
            // box.
            McDriveSurface.PickAngle(ref minangle, mcprompt.Pick_Line_for_Min_Angle_limit);

            // PickAngle yields radians and the box shows degrees. For example, π/2 becomes 90.
            MinAngle.Text = Util.DoubleToStr(180 / Math.PI * minangle);

            Visible = true;
        }
        private void PickMaxAngleButton_Click(object sender, EventArgs e)
        {
            Visible = false;
            McDriveSurface.PickAngle(ref maxangle, mcprompt.Pick_Line_for_Max_Angle_limit);

            // For example, a pick of π gives 180 in the box.
            MaxAngle.Text = Util.DoubleToStr(180 / Math.PI * maxangle);

            Visible = true;
        }

        public void OKButton_Click(object sender, EventArgs e)
        {

            // unit is radian
            maxangle = Util.DVal(MaxAngle.Text);
            minangle = Util.DVal(MinAngle.Text);

            // The boxes hold degrees and these fields hold radians. For example, 90 becomes
            // 1.5708.
            maxangle = Math.PI / 180 * maxangle;
            minangle = Math.PI / 180 * minangle;

            // The box text wins over any vector picked earlier.
            anglevector = Util.StrToVector3d(AngleVector.Text);
            // Scales to length one, so "0,0,5" becomes (0,0,1).
            anglevector.Unitize();

            ObjRef[] curves;
            ObjRef[] surfaces;
            int n;

            // No interactive curve selection exists, as in a scripted run. If no name matches, an
            // empty array is passed on.
            if (gocrv == null)
            {
                var filter = new ObjectEnumeratorSettings();
                filter.NameFilter = CurvesByName.Text;

                var objs = Rhino.RhinoDoc.ActiveDoc.Objects;

                // The count and each ElementAt below run the same filtered enumeration again. The
                // array keeps the document's enumeration order.
                n = objs.GetObjectList(filter).Count();
                curves = new ObjRef[n];

                for (int i = 0; i < n; i++)
                {
                    curves[i] = new ObjRef(objs.GetObjectList(filter).ElementAt(i));
                }

            }
            else
            {
                // Takes every picked object, even though SetDefault shows only the first name.
                curves = gocrv.Objects();
            }

            if (gosrf == null)
            {
                var filter2 = new ObjectEnumeratorSettings();
                filter2.NameFilter = SurfacesByName.Text;

                var objs = Rhino.RhinoDoc.ActiveDoc.Objects;

                // n is reused here, and the curve array's length is already fixed.
                n = objs.GetObjectList(filter2).Count();
                surfaces = new ObjRef[n];

                for (int i = 0; i < n; i++)
                {
                    surfaces[i] = new ObjRef(objs.GetObjectList(filter2).ElementAt(i));
                }

            }
            else
            {
                surfaces = gosrf.Objects();
            }

            double distance, length;
            distance = Util.DVal(Distance.Text);
            length = Util.DVal(Length.Text);

            // Both values must be positive, even when Segments has disabled the Distance box.
            // Otherwise nothing is created, but the dialog still closes.
            if (distance > 0 & length > 0)
            {
                // Passes the three check boxes in the order unify, flip, segments.
                CurveUtils.SurfPerpLines(curves, surfaces, distance, length, UniFy.Checked, Flip.Checked, Segments.Checked);
            }

            // OKButton has DialogResult.OK, so a ShowDialog caller gets OK even when the check
            // above skipped creation.
            Close();

        }


        private void CancelButton_Click(object sender, EventArgs e)
        {
            // Static fields changed by earlier picks keep their new values.
            Close();
        }

        /// <summary>
        /// With Segments checked the spacing box is locked, but its value is still read and checked
        /// in OKButton_Click.
        /// </summary>
        private void Segments_CheckedChanged(object sender, EventArgs e)
        {

            if (Segments.Checked)
            {
                Distance.Enabled = false;
            }
            else
            {
                Distance.Enabled = true;
            }

        }
        /// <summary>
        /// Shared KeyPress filter for every numeric box.
        /// </summary>
        private void NumericalKeyCheck(object sender, KeyPressEventArgs e)
        {
            // Wired to Distance, Length, MinAngle and MaxAngle. AngleVector has no KeyPress
            // handler, so its text is not filtered.
            McDialogs.NumericalChecker(sender, ref e);

        }

        private void PerpLinesForm_Load(object sender, EventArgs e)
        {
            // Load runs before Shown, so localized texts are in place before SetDefault writes the
            // name boxes.
            jaltaVel.LocalizeClass.ReadControlTextFromFile(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components = null;




        #region Windows Form Designer generated code


        /// <summary>
        /// groupBox3 holds the name boxes but is invisible and sits at x=409, beyond the 391-wide
        /// client area. Its text still drives the by-name lookup. UniFy starts checked, while Flip
        /// and Segments start unchecked.
        /// </summary>
        private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PerpLinesForm));
            Cancel = new Button();
            OKButton = new Button();
            groupBox1 = new GroupBox();
            Segments = new CheckBox();
            Flip = new CheckBox();
            UniFy = new CheckBox();
            Length = new TextBox();
            label5 = new Label();
            Distance = new TextBox();
            label2 = new Label();
            groupBox2 = new GroupBox();
            AngleVector = new TextBox();
            label1 = new Label();
            label3 = new Label();
            MaxAngle = new TextBox();
            label4 = new Label();
            button1 = new Button();
            MinAngle = new TextBox();
            PickMaxAngleButton = new Button();
            PickMinAnglebutton = new Button();
            groupBox3 = new GroupBox();
            label7 = new Label();
            label6 = new Label();
            CurvesByName = new TextBox();
            SurfacesByName = new TextBox();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            SuspendLayout();
            // 
            // Cancel
            // 
            Cancel.DialogResult = DialogResult.Cancel;
            Cancel.ImeMode = ImeMode.NoControl;
            Cancel.Location = new System.Drawing.Point(201, 357);
            Cancel.Name = "Cancel";
            Cancel.Size = new System.Drawing.Size(75, 23);
            Cancel.TabIndex = 52;
            Cancel.Text = "Cancel";
            Cancel.UseVisualStyleBackColor = true;
            Cancel.Click += new System.EventHandler(CancelButton_Click);
            // 
            // OKButton
            // 
            OKButton.DialogResult = DialogResult.OK;
            OKButton.ImeMode = ImeMode.NoControl;
            OKButton.Location = new System.Drawing.Point(110, 357);
            OKButton.Name = "OKButton";
            OKButton.Size = new System.Drawing.Size(75, 23);
            OKButton.TabIndex = 51;
            OKButton.Text = "OK";
            OKButton.UseVisualStyleBackColor = true;
            OKButton.Click += new System.EventHandler(OKButton_Click);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(Segments);
            groupBox1.Controls.Add(Flip);
            groupBox1.Controls.Add(UniFy);
            groupBox1.Controls.Add(Length);
            groupBox1.Controls.Add(label5);
            groupBox1.Controls.Add(Distance);
            groupBox1.Controls.Add(label2);
            groupBox1.Location = new System.Drawing.Point(12, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(367, 158);
            groupBox1.TabIndex = 2;
            groupBox1.TabStop = false;
            groupBox1.Text = "Settings";
            // 
            // Segments
            // 
            Segments.AutoSize = true;
            Segments.Location = new System.Drawing.Point(233, 29);
            Segments.Name = "Segments";
            Segments.Size = new System.Drawing.Size(84, 17);
            Segments.TabIndex = 27;
            Segments.Text = "At segments";
            Segments.UseVisualStyleBackColor = true;
            Segments.CheckedChanged += new EventHandler(Segments_CheckedChanged);
            // 
            // Flip
            // 
            Flip.AutoSize = true;
            Flip.Location = new System.Drawing.Point(186, 121);
            Flip.Name = "Flip";
            Flip.Size = new System.Drawing.Size(90, 17);
            Flip.TabIndex = 26;
            Flip.Text = "Flip directions";
            Flip.UseVisualStyleBackColor = true;
            // 
            // UniFy
            // 
            UniFy.AutoSize = true;
            UniFy.Checked = true;
            UniFy.CheckState = CheckState.Checked;
            UniFy.Location = new System.Drawing.Point(43, 121);
            UniFy.Name = "UniFy";
            UniFy.Size = new System.Drawing.Size(98, 17);
            UniFy.TabIndex = 25;
            UniFy.Text = "Unify directions";
            UniFy.UseVisualStyleBackColor = true;
            // 
            // Length
            // 
            Length.Location = new System.Drawing.Point(155, 66);
            Length.Name = "Length";
            Length.Size = new System.Drawing.Size(56, 20);
            Length.TabIndex = 22;
            Length.Text = "0";
            Length.KeyPress += new KeyPressEventHandler(NumericalKeyCheck);
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.ImeMode = ImeMode.NoControl;
            label5.Location = new System.Drawing.Point(74, 69);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(62, 13);
            label5.TabIndex = 24;
            label5.Text = "Line length:";
            // 
            // Distance
            // 
            Distance.Location = new System.Drawing.Point(155, 27);
            Distance.Name = "Distance";
            Distance.Size = new System.Drawing.Size(56, 20);
            Distance.TabIndex = 21;
            Distance.Text = "0";
            Distance.KeyPress += new KeyPressEventHandler(NumericalKeyCheck);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.ImeMode = ImeMode.NoControl;
            label2.Location = new System.Drawing.Point(16, 30);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(120, 13);
            label2.TabIndex = 23;
            label2.Text = "Distance between lines:";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(AngleVector);
            groupBox2.Controls.Add(label1);
            groupBox2.Controls.Add(label3);
            groupBox2.Controls.Add(MaxAngle);
            groupBox2.Controls.Add(label4);
            groupBox2.Controls.Add(button1);
            groupBox2.Controls.Add(MinAngle);
            groupBox2.Controls.Add(PickMaxAngleButton);
            groupBox2.Controls.Add(PickMinAnglebutton);
            groupBox2.Location = new System.Drawing.Point(12, 189);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(367, 142);
            groupBox2.TabIndex = 3;
            groupBox2.TabStop = false;
            groupBox2.Text = "Angle limit from vector";
            // 
            // AngleVector
            // 
            AngleVector.Location = new System.Drawing.Point(155, 26);
            AngleVector.Name = "AngleVector";
            AngleVector.Size = new System.Drawing.Size(56, 20);
            AngleVector.TabIndex = 31;
            AngleVector.Text = "0,0,1";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.ImeMode = ImeMode.NoControl;
            label1.Location = new System.Drawing.Point(65, 28);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(71, 13);
            label1.TabIndex = 34;
            label1.Text = "Angle Vector:";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.ImeMode = ImeMode.NoControl;
            label3.Location = new System.Drawing.Point(80, 109);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(56, 13);
            label3.TabIndex = 36;
            label3.Text = "Max angle";
            // 
            // MaxAngle
            // 
            MaxAngle.Location = new System.Drawing.Point(155, 106);
            MaxAngle.Name = "MaxAngle";
            MaxAngle.Size = new System.Drawing.Size(56, 20);
            MaxAngle.TabIndex = 33;
            MaxAngle.Text = "180";
            MaxAngle.KeyPress += new KeyPressEventHandler(NumericalKeyCheck);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.ImeMode = ImeMode.NoControl;
            label4.Location = new System.Drawing.Point(83, 69);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(53, 13);
            label4.TabIndex = 35;
            label4.Text = "Min angle";
            // 
            // button1
            // 
            button1.ImeMode = ImeMode.NoControl;
            button1.Location = new System.Drawing.Point(233, 23);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(75, 23);
            button1.TabIndex = 37;
            button1.Text = "Pick line";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new System.EventHandler(button1_Click);
            // 
            // MinAngle
            // 
            MinAngle.Location = new System.Drawing.Point(155, 66);
            MinAngle.Name = "MinAngle";
            MinAngle.Size = new System.Drawing.Size(56, 20);
            MinAngle.TabIndex = 32;
            MinAngle.Text = "0";
            MinAngle.KeyPress += new KeyPressEventHandler(NumericalKeyCheck);
            // 
            // PickMaxAngleButton
            // 
            PickMaxAngleButton.ImeMode = ImeMode.NoControl;
            PickMaxAngleButton.Location = new System.Drawing.Point(233, 104);
            PickMaxAngleButton.Name = "PickMaxAngleButton";
            PickMaxAngleButton.Size = new System.Drawing.Size(75, 23);
            PickMaxAngleButton.TabIndex = 39;
            PickMaxAngleButton.Text = "Pick line";
            PickMaxAngleButton.UseVisualStyleBackColor = true;
            PickMaxAngleButton.Click += new System.EventHandler(PickMaxAngleButton_Click);
            // 
            // PickMinAnglebutton
            // 
            PickMinAnglebutton.ImeMode = ImeMode.NoControl;
            PickMinAnglebutton.Location = new System.Drawing.Point(233, 64);
            PickMinAnglebutton.Name = "PickMinAnglebutton";
            PickMinAnglebutton.Size = new System.Drawing.Size(75, 23);
            PickMinAnglebutton.TabIndex = 38;
            PickMinAnglebutton.Text = "Pick line";
            PickMinAnglebutton.UseVisualStyleBackColor = true;
            PickMinAnglebutton.Click += new System.EventHandler(PickMinAnglebutton_Click);
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(label7);
            groupBox3.Controls.Add(label6);
            groupBox3.Controls.Add(CurvesByName);
            groupBox3.Controls.Add(SurfacesByName);
            groupBox3.Location = new System.Drawing.Point(409, 12);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(309, 117);
            groupBox3.TabIndex = 1;
            groupBox3.TabStop = false;
            groupBox3.Text = "Object Names";
            groupBox3.Visible = false;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.ImeMode = ImeMode.NoControl;
            label7.Location = new System.Drawing.Point(27, 66);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(78, 13);
            label7.TabIndex = 14;
            label7.Text = "Surface Name:";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.ImeMode = ImeMode.NoControl;
            label6.Location = new System.Drawing.Point(27, 27);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(69, 13);
            label6.TabIndex = 13;
            label6.Text = "Curve Name:";
            // 
            // CurvesByName
            // 
            CurvesByName.Location = new System.Drawing.Point(30, 41);
            CurvesByName.Name = "CurvesByName";
            CurvesByName.Size = new System.Drawing.Size(249, 20);
            CurvesByName.TabIndex = 11;
            // 
            // SurfacesByName
            // 
            SurfacesByName.Location = new System.Drawing.Point(30, 80);
            SurfacesByName.Name = "SurfacesByName";
            SurfacesByName.Size = new System.Drawing.Size(249, 20);
            SurfacesByName.TabIndex = 12;
            // 
            // PerpLinesForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(391, 402);
            Controls.Add(groupBox2);
            Controls.Add(groupBox1);
            Controls.Add(Cancel);
            Controls.Add(OKButton);
            Controls.Add(groupBox3);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "PerpLinesForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Perpendicular Lines";
            Load += new EventHandler(PerpLinesForm_Load);
            Shown += new EventHandler(PerpLinesForm_Shown);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
