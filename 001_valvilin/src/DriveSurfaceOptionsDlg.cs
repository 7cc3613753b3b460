using System;
using System.Drawing;
using System.Windows.Forms;

namespace valvilin
{
    /// <summary>
    /// Modeless options of the drive surface: the height above and the depth below the surface
    /// the drive surface model spans. A changed value is taken at once, so the scripted command
    /// needs no OK.
    /// </summary>
    public class DriveSurfaceOptionsDlg : Form
    {
        private GroupBox Drive_Surface;
        private Label label1;
        private Label label2;
        private TextBox SrfHeight;
        private TextBox SrfDepth;
        private Button Close_Button;

        public DriveSurfaceOptionsDlg()
        {
            InitializeComponent();
            DarkModeHelper.ApplyRhinoTheme(this);
            SrfHeight.Text = Util.DoubleToStr(McDriveSurface.SrfHeight);
            SrfDepth.Text = Util.DoubleToStr(McDriveSurface.SrfDepth);
            SrfHeight.TextChanged += (sender, e) => McDriveSurface.SrfHeight = Util.DVal(SrfHeight.Text);
            SrfDepth.TextChanged += (sender, e) => McDriveSurface.SrfDepth = Util.DVal(SrfDepth.Text);
        }

        private void NumericalKeyCheck(object sender, KeyPressEventArgs e)
        {
            McDialogs.NumericalChecker(sender, ref e);
        }

        private void InitializeComponent()
        {
            label1 = new Label { Name = "label1", Text = "Height", Location = new Point(10, 23), AutoSize = true };
            label2 = new Label { Name = "label2", Text = "Depth", Location = new Point(10, 49), AutoSize = true };
            SrfHeight = new TextBox { Name = "SrfHeight", Location = new Point(110, 20), Size = new Size(60, 20), TabIndex = 0 };
            SrfDepth = new TextBox { Name = "SrfDepth", Location = new Point(110, 46), Size = new Size(60, 20), TabIndex = 1 };
            SrfHeight.KeyPress += NumericalKeyCheck;
            SrfDepth.KeyPress += NumericalKeyCheck;
            Drive_Surface = new GroupBox { Name = "Drive_Surface", Text = "Drive surface", Location = new Point(12, 12), Size = new Size(190, 80), TabIndex = 0 };
            Drive_Surface.Controls.AddRange(new Control[] { label1, SrfHeight, label2, SrfDepth });
            Close_Button = new Button { Name = "Close_Button", Text = "Close", Location = new Point(127, 104), TabIndex = 1 };
            Close_Button.Click += (sender, e) => Hide();
            FormClosed += (sender, e) => McDialogs.DriveSurfaceOptions = null;
            ClientSize = new Size(214, 139);
            Controls.AddRange(new Control[] { Drive_Surface, Close_Button });
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "DriveSurfaceOptionsDlg";
            ShowInTaskbar = false;
            Text = "Drive Surface Options";
        }
    }
}
