/*
 * Collects settings for a toolpath between two curves. The caller fills the fields through
 * DefaultSettings, Load shows the current cutter and may lock the direction, and Select Cutter can
 * swap the cutter. All five text boxes filter keystrokes through McDialogs.NumericalChecker.
 */
using System.Windows.Forms;

namespace valvilin
{
    public partial class BetweenCurvesDLG : Form
    {
        public BetweenCurvesDLG()
        {
            InitializeComponent();
            DarkModeHelper.ApplyRhinoTheme(this);
        }

        public void DefaultSettings(double d, double tol, double offset)
        {
            Stock_To_Leave.Text = Util.DoubleToStr(offset);
            // Chord width 2·√(tol·(d − tol)); e.g. d = 10, tol = 0.5 gives 2·√4.75 ≈ 4.36. It
            // is NaN when tol is outside 0..d.
            double stepover = 2.0 * System.Math.Sqrt(d * tol - tol * tol);
            StepOver.Text = Util.DoubleToStr(stepover);
            // Ramp depth starts equal to the step-over, and safe clearance is half of d (d = 10
            // gives 5).
            Ramp_depth.Text = Util.DoubleToStr(stepover);
            Ramp_angle.Text = "45";

            Safe_Clearance.Text = Util.DoubleToStr(0.5 * d);
        }

        private void HelpButton_Click(object sender, System.EventArgs e)
        {
            Mc.ViewHelp(@"html/hs290.htm");
        }

        private void BetweenCurvesDLG_Load(object sender, System.EventArgs e)
        {
            // Below licence level 1.5, Across is forced on and the Direction group is disabled so
            // it can't be changed.
            if (Mc.GetLicenseLevel() < 1.5)
            {
                Across.Checked = true;
                Direction.Enabled = false;
            }

            Cutterlabel.Text = Mc.Cutter.CutterName;
        }

        private void PickButton1_Click(object sender, System.EventArgs e)
        {
            if (McDialogs.Cutter.ShowDialog() == DialogResult.OK)
            {
                if (McDialogs.Cutter.SetCutter())
                {
                    // Clipping planes are reset only if the new cutter was applied and the planes
                    // are hidden.
                    if (!RegionTools.ClippingPlanes.IsPlanesVisible())
                    { RegionTools.ClippingPlanes.ReSetClippingPlanes(); }
                }
            }
            // The label refreshes even after Cancel.
            Cutterlabel.Text = Mc.Cutter.CutterName;
        }
        private void NumericalKeyChecker(object sender, KeyPressEventArgs e)
        {
            McDialogs.NumericalChecker(sender, ref e);
        }
    }
}
