using System;
using System.Drawing;
using System.Windows.Forms;

namespace valvilin
{
    /// <summary>
    /// Axis angle limits of the machine's five-axis head, sent to the machine's custom DLL. The
    /// text boxes are named as AngleLimitsCommand reads them from the dialog's parameter string.
    /// </summary>
    public class AngleLimitsForm : Form
    {
        private GroupBox A_Axis;
        private GroupBox B_Axis;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private TextBox a_minangle;
        private TextBox a_maxangle;
        private TextBox b_minangle;
        private TextBox b_maxangle;
        private Button OKButton;
        private Button Cancel;

        public AngleLimitsForm()
        {
            InitializeComponent();
            DarkModeHelper.ApplyRhinoTheme(this);
        }

        /// <summary>
        /// A four-axis machine turns about the A axis alone, so the B limits are left out there.
        /// </summary>
        public void SetFormVisibility()
        {
            B_Axis.Enabled = McAxismode.CurrentAxisMode != 2;
            B_Axis.Visible = B_Axis.Enabled;
        }

        private void AngleLimitsForm_Load(object sender, EventArgs e)
        {
            SetFormVisibility();
            string[] keys = { "A Min Angle", "A Max Angle", "B Min Angle", "B Max Angle" };
            TextBox[] boxes = { a_minangle, a_maxangle, b_minangle, b_maxangle };
            for (int i = 0; i < keys.Length; i++)
            {
                string s = Mc.RegistryRead(keys[i]);
                if (s != "")
                {
                    boxes[i].Text = s;
                }
            }
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            if (!Machine.CustomDLL.SetAxisAngleLimits((int)Util.DVal(a_minangle.Text), (int)Util.DVal(a_maxangle.Text),
                                                      (int)Util.DVal(b_minangle.Text), (int)Util.DVal(b_maxangle.Text)))
            {
                MessageBox.Show("This option is not supported in your custom DLL.");
            }
        }

        private void NumericalKeyCheck(object sender, KeyPressEventArgs e)
        {
            McDialogs.NumericalChecker(sender, ref e);
        }

        private TextBox AngleBox(string name, int y, int tab)
        {
            TextBox t = new TextBox { Name = name, Location = new Point(110, y), Size = new Size(60, 20), TabIndex = tab, Text = "0" };
            t.KeyPress += NumericalKeyCheck;
            return t;
        }

        private void InitializeComponent()
        {
            a_minangle = AngleBox("a_minangle", 20, 0);
            a_maxangle = AngleBox("a_maxangle", 46, 1);
            b_minangle = AngleBox("b_minangle", 20, 0);
            b_maxangle = AngleBox("b_maxangle", 46, 1);
            label1 = new Label { Name = "label1", Text = "Min angle", Location = new Point(10, 23), AutoSize = true };
            label2 = new Label { Name = "label2", Text = "Max angle", Location = new Point(10, 49), AutoSize = true };
            label3 = new Label { Name = "label3", Text = "Min angle", Location = new Point(10, 23), AutoSize = true };
            label4 = new Label { Name = "label4", Text = "Max angle", Location = new Point(10, 49), AutoSize = true };
            A_Axis = new GroupBox { Name = "A_Axis", Text = "A axis", Location = new Point(12, 12), Size = new Size(190, 80), TabIndex = 0 };
            A_Axis.Controls.AddRange(new Control[] { label1, a_minangle, label2, a_maxangle });
            B_Axis = new GroupBox { Name = "B_Axis", Text = "B axis", Location = new Point(12, 98), Size = new Size(190, 80), TabIndex = 1 };
            B_Axis.Controls.AddRange(new Control[] { label3, b_minangle, label4, b_maxangle });
            OKButton = new Button { Name = "OKButton", Text = "OK", Location = new Point(12, 190), DialogResult = DialogResult.OK, TabIndex = 2 };
            OKButton.Click += OKButton_Click;
            Cancel = new Button { Name = "Cancel", Text = "Cancel", Location = new Point(127, 190), DialogResult = DialogResult.Cancel, TabIndex = 3 };
            AcceptButton = OKButton;
            CancelButton = Cancel;
            ClientSize = new Size(214, 225);
            Controls.AddRange(new Control[] { A_Axis, B_Axis, OKButton, Cancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AngleLimitsForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Axis Angle Limits";
            Load += AngleLimitsForm_Load;
        }
    }
}
