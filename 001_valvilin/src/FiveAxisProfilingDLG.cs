using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace valvilin
{
    /// <summary>
    /// Five-axis profiling along edge and trimming curves: the tool axis is taken perpendicular
    /// to the surface or tilted by a lead and a tilt angle, the tab chosen deciding which.
    /// </summary>
    public class FiveAxisProfilingDLG : Form
    {
        private IContainer components;
        private TabControl ToolAxis;
        private TabPage SurfaceTab;
        private TabPage TiltTab;
        private GroupBox Surface_Axis;
        private CheckBox Flip;
        private GroupBox Tilted_Axis;
        private Label label1;
        private TextBox Lead_Angle;
        private Label label2;
        private TextBox Tilt_Angle;
        private GroupBox Step_Size;
        private Label label3;
        private TextBox Depth;
        private Label label4;
        private TextBox StepDown;
        private Label label5;
        private TextBox Stock_To_Leave;
        private GroupBox Traverse;
        private Label label6;
        private TextBox Safe_Clearance;
        private Button OKButton;
        private Button Cancel;
        private Button Help;
        private Button PickButton1;
        private Label Cutterlabel;

        public FiveAxisProfilingDLG()
        {
            InitializeComponent();
            DarkModeHelper.ApplyRhinoTheme(this);
        }

        public void DefaultSettings(double d, double tool, double offset)
        {
            Depth.Text = Util.DoubleToStr(0.5 * d);
            StepDown.Text = Util.DoubleToStr(0.25 * d);
            Stock_To_Leave.Text = Util.DoubleToStr(offset);
            Safe_Clearance.Text = Util.DoubleToStr(0.5 * d);
        }

        /// <summary>
        /// Called after OK: only the group of the selected page stays enabled, so the parameter
        /// string holds either the surface axis or the tilted axis group.
        /// </summary>
        public void CheckSelectedTab()
        {
            Surface_Axis.Enabled = (ToolAxis.SelectedTab == SurfaceTab);
            Tilted_Axis.Enabled = (ToolAxis.SelectedTab == TiltTab);
            // a page chosen from the command line raises SelectedIndexChanged only once the tab
            // control has its window
            if (!ToolAxis.IsHandleCreated)
            {
                IntPtr handle = ToolAxis.Handle;
            }
        }

        private void HelpButton_Click(object sender, EventArgs e)
        {
            Mc.ViewHelp("html/hs320.htm");
        }

        private void FiveAxisProfilingDLG_Load(object sender, EventArgs e)
        {
            Cutterlabel.Text = Mc.Cutter.CutterName;
            CheckSelectedTab();
        }

        private void PickButton1_Click(object sender, EventArgs e)
        {
            if (McDialogs.Cutter.ShowDialog() == DialogResult.OK && McDialogs.Cutter.SetCutter() && !RegionTools.ClippingPlanes.IsPlanesVisible())
            {
                RegionTools.ClippingPlanes.ReSetClippingPlanes();
            }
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

        private TextBox NumberBox(string name, int x, int tab, string text)
        {
            TextBox t = new TextBox { Name = name, Location = new Point(x, 37), Size = new Size(76, 20), TabIndex = tab, Text = text };
            t.KeyPress += NumericalKeyCheck;
            return t;
        }

        private Label TextLabel(string name, int x, string text)
        {
            return new Label { Name = name, AutoSize = true, Location = new Point(x, 20), Text = text };
        }

        private void InitializeComponent()
        {
            components = new Container();
            Flip = new CheckBox { Name = "Flip", AutoSize = true, Location = new Point(21, 24), TabIndex = 1, Text = "Flip tool axis" };
            Surface_Axis = new GroupBox { Name = "Surface_Axis", Location = new Point(6, 6), Size = new Size(447, 60), TabIndex = 1, TabStop = false, Text = "Perpendicular to surface" };
            Surface_Axis.Controls.Add(Flip);
            label1 = TextLabel("label1", 21, "Lead angle");
            Lead_Angle = NumberBox("Lead_Angle", 21, 1, "0");
            label2 = TextLabel("label2", 131, "Tilt angle");
            Tilt_Angle = NumberBox("Tilt_Angle", 131, 2, "0");
            Tilted_Axis = new GroupBox { Name = "Tilted_Axis", Location = new Point(6, 6), Size = new Size(447, 70), TabIndex = 1, TabStop = false, Text = "Tilted tool axis" };
            Tilted_Axis.Controls.AddRange(new Control[] { label1, Lead_Angle, label2, Tilt_Angle });
            SurfaceTab = new TabPage { Name = "SurfaceTab", Text = "Surface" };
            SurfaceTab.Controls.Add(Surface_Axis);
            TiltTab = new TabPage { Name = "TiltTab", Text = "Tilt" };
            TiltTab.Controls.Add(Tilted_Axis);
            ToolAxis = new TabControl { Name = "ToolAxis", Location = new Point(12, 50), Size = new Size(467, 110), TabIndex = 1 };
            ToolAxis.TabPages.Add(SurfaceTab);
            ToolAxis.TabPages.Add(TiltTab);
            ToolAxis.SelectedIndexChanged += (sender, e) => CheckSelectedTab();
            label3 = TextLabel("label3", 21, "Depth");
            Depth = NumberBox("Depth", 21, 1, "2");
            label4 = TextLabel("label4", 131, "Step Down");
            StepDown = NumberBox("StepDown", 131, 2, "2");
            label5 = TextLabel("label5", 241, "Stock to leave");
            Stock_To_Leave = NumberBox("Stock_To_Leave", 241, 3, "0");
            Step_Size = new GroupBox { Name = "Step_Size", Location = new Point(12, 166), Size = new Size(467, 70), TabIndex = 2, TabStop = false, Text = "Step Size" };
            Step_Size.Controls.AddRange(new Control[] { label3, Depth, label4, StepDown, label5, Stock_To_Leave });
            label6 = TextLabel("label6", 21, "Safe Clearance");
            Safe_Clearance = NumberBox("Safe_Clearance", 21, 1, "5");
            Traverse = new GroupBox { Name = "Traverse", Location = new Point(12, 242), Size = new Size(467, 70), TabIndex = 3, TabStop = false, Text = "SafeClearance" };
            Traverse.Controls.AddRange(new Control[] { label6, Safe_Clearance });
            OKButton = new Button { Name = "OKButton", DialogResult = DialogResult.OK, Location = new Point(124, 330), Size = new Size(75, 23), TabIndex = 4, Text = "OK" };
            Cancel = new Button { Name = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(205, 330), Size = new Size(75, 23), TabIndex = 5, Text = "Cancel" };
            Help = new Button { Name = "Help", Location = new Point(286, 330), Size = new Size(75, 23), TabIndex = 6, Text = "Help" };
            Help.Click += HelpButton_Click;
            PickButton1 = new Button { Name = "PickButton1", Location = new Point(361, 15), Size = new Size(118, 23), TabIndex = 42, Text = "Select Cutter" };
            PickButton1.Click += PickButton1_Click;
            Cutterlabel = new Label { Name = "Cutterlabel", Font = new Font("Microsoft Sans Serif", 9.75f), Location = new Point(12, 15), Size = new Size(343, 23), TabIndex = 43, TextAlign = ContentAlignment.MiddleRight };
            AcceptButton = OKButton;
            CancelButton = Cancel;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(491, 370);
            Controls.AddRange(new Control[] { Cutterlabel, PickButton1, ToolAxis, Step_Size, Traverse, OKButton, Cancel, Help });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "FiveAxisProfilingDLG";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Five-Axis Profiling";
            Load += FiveAxisProfilingDLG_Load;
        }
    }
}
