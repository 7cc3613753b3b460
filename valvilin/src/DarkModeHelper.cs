/*
 * Recolors a WinForms control tree to match Rhino's dark mode. ApplyRhinoTheme is the entry point:
 * it exits unless Rhino runs in dark mode, reads the command-prompt background and text colors,
 * and paints the root. It then hands each child to ApplyThemeToControl, which picks a styler for
 * the control's type and recurses into that control's own children. Tool strips get a renderer
 * built on DarkColorTable plus per-item coloring. Several stylers attach mouse, paint or draw
 * handlers, so the final look depends on those handlers staying subscribed for the control's
 * lifetime.
 */
using System.Drawing;
using System.Windows.Forms;
using valvilin.Properties;
using Rhino;
using Rhino.ApplicationSettings;
using Rhino.Runtime;

namespace valvilin;

internal class DarkModeHelper
{
    /// <summary>
    /// Assigning Renderer is what lets DarkColorTable control the strip's gradients, borders and
    /// dropdown backgrounds. The loop then styles only the top-level items; deeper menu levels are
    /// reached through ApplyDarkThemeToMenuItems.
    /// </summary>
    public static void ApplyDarkThemeToToolStrip(ToolStrip toolStrip)
    {
        toolStrip.Renderer = new DarkToolStripRenderer();
        toolStrip.BackColor = Color.FromArgb(50, 50, 50);
        toolStrip.ForeColor = Color.White;

        foreach (ToolStripItem item in toolStrip.Items)
        {
            if (item is ToolStripButton btn)
            {
                StyleToolStripButton(btn);
            }
            else if (item is ToolStripDropDownButton dropDownBtn)
            {
                StyleToolStripDropDownButton(dropDownBtn);
            }
            else if (item is ToolStripSeparator sep)
            {
                sep.ForeColor = Color.DarkGray;
            }

            // This is a second, separate type test after the first chain. The first chain matches
            // neither split buttons nor menu items, so these two types get their colors here, and
            // their dropdown trees are walked from here.
            if (item is ToolStripSplitButton splitBtn)
            {
                splitBtn.ForeColor = Color.White;
                splitBtn.BackColor = Color.FromArgb(40, 40, 40);

                ApplyDarkThemeToMenuItems(splitBtn.DropDownItems);
            }
            else if (item is ToolStripMenuItem menuItem)
            {
                menuItem.ForeColor = Color.White;
                menuItem.BackColor = Color.FromArgb(40, 40, 40);

                ApplyDarkThemeToMenuItems(menuItem.DropDownItems);
            }
        }
    }

    /// <summary>
    /// Recurses depth-first through each nested DropDownItems collection. Items that are not
    /// ToolStripMenuItem are skipped unchanged and their children are not visited. An empty
    /// collection ends the recursion.
    /// </summary>
    private static void ApplyDarkThemeToMenuItems(ToolStripItemCollection menuItems)
    {
        foreach (var item in menuItems)
        {
            if (item is ToolStripMenuItem menuItem)
            {
                menuItem.ForeColor = Color.White;

                menuItem.BackColor = Color.FromArgb(40, 40, 40);

                ApplyDarkThemeToMenuItems(menuItem.DropDownItems);
            }
        }
    }

    /// <summary>
    /// Passes DarkColorTable to the professional renderer so the surfaces it paints use the
    /// overrides below. Any color not overridden still comes from the default professional table.
    /// </summary>
    public class DarkToolStripRenderer : ToolStripProfessionalRenderer
    {
        public DarkToolStripRenderer()
            : base(new DarkColorTable()) { }
    }

    /// <summary>
    /// Begin, middle and end stops share one value, so each bar paints as a flat color with no
    /// gradient. Strips use gray 50, menu strips 45, dropdowns 40 and the image margin 55.
    /// </summary>
    public class DarkColorTable : ProfessionalColorTable
    {
        public override Color ToolStripGradientBegin => Color.FromArgb(50, 50, 50);
        public override Color ToolStripGradientMiddle => Color.FromArgb(50, 50, 50);
        public override Color ToolStripGradientEnd => Color.FromArgb(50, 50, 50);
        public override Color MenuStripGradientBegin => Color.FromArgb(45, 45, 45);
        public override Color MenuStripGradientEnd => Color.FromArgb(45, 45, 45);
        public override Color ToolStripBorder => Color.FromArgb(70, 70, 70);

        // Dropdown colors
        public override Color ToolStripDropDownBackground => Color.FromArgb(40, 40, 40);
        public override Color ImageMarginGradientBegin => Color.FromArgb(55, 55, 55);
        public override Color ImageMarginGradientMiddle => Color.FromArgb(55, 55, 55);
        public override Color ImageMarginGradientEnd => Color.FromArgb(55, 55, 55);
        public override Color SeparatorDark => Color.FromArgb(100, 100, 100);
        public override Color SeparatorLight => Color.FromArgb(150, 150, 150);
    }

    /// <summary>
    /// The handlers close over btn and set BackColor from fixed grays: 60 at rest, 80 under the
    /// cursor and 100 on press. Nothing resets the color on MouseUp, so a pressed button stays at
    /// 100 until the cursor leaves.
    /// </summary>
    private static void StyleToolStripButton(ToolStripButton btn)
    {
        // Set button colors to match dark theme
        btn.BackColor = Color.FromArgb(60, 60, 60); // Dark button background
        btn.ForeColor = Color.White; // White text
        btn.Margin = new Padding(2, 2, 2, 2);

        // Add hover effects
        btn.MouseEnter += (s, e) =>
        {
            btn.BackColor = Color.FromArgb(80, 80, 80); // Lighter on hover
        };

        btn.MouseLeave += (s, e) =>
        {
            btn.BackColor = Color.FromArgb(60, 60, 60); // Back to normal
        };

        btn.MouseDown += (s, e) =>
        {
            btn.BackColor = Color.FromArgb(100, 100, 100); // Darker when pressed
        };
    }

    /// <summary>
    /// Uses the same gray states as StyleToolStripButton. In addition, the button holds the pressed
    /// gray 100 from DropDownOpening until DropDownClosed, which marks it as active while its menu
    /// is open.
    /// </summary>
    private static void StyleToolStripDropDownButton(ToolStripDropDownButton dropDownBtn)
    {
        // Set button colors to match dark theme
        dropDownBtn.BackColor = Color.FromArgb(60, 60, 60); // Dark button background
        dropDownBtn.ForeColor = Color.White; // White text
        dropDownBtn.Margin = new Padding(2, 2, 2, 2);

        dropDownBtn.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
        // Add hover effects
        dropDownBtn.MouseEnter += (s, e) =>
        {
            dropDownBtn.BackColor = Color.FromArgb(80, 80, 80); // Lighter on hover
        };

        dropDownBtn.MouseLeave += (s, e) =>
        {
            dropDownBtn.BackColor = Color.FromArgb(60, 60, 60); // Back to normal
        };

        dropDownBtn.MouseDown += (s, e) =>
        {
            dropDownBtn.BackColor = Color.FromArgb(100, 100, 100); // Darker when pressed
        };

        // Dark theme for the dropdown arrow and items
        dropDownBtn.DropDownOpening += (s, e) =>
        {
            dropDownBtn.BackColor = Color.FromArgb(100, 100, 100); // Darker when pressed
        };
        dropDownBtn.DropDownClosed += (s, e) =>
        {
            dropDownBtn.BackColor = Color.FromArgb(60, 60, 60); // Back to normal
        };

        // Style dropdown items
        dropDownBtn.DropDownOpening += (s, e) =>
        {
            // Ensure the dropdown menu has dark colors
            foreach (ToolStripItem item in dropDownBtn.DropDownItems)
            {
                item.BackColor = Color.FromArgb(40, 40, 40);
                item.ForeColor = Color.White;
            }
        };
    }

    /// <summary>
    /// Boxes without an image return early, so empty placeholders stay empty. Otherwise one of four
    /// dark cutter images replaces the current one, depending on Tag; any other Tag leaves the
    /// image as it is.
    /// </summary>
    private static void ApplyDarkThemeToPictureBox(PictureBox pictureBox)
    {
        // Only toggle for cutter images
        if (pictureBox.Image == null)
            return;

        if (pictureBox.Tag == "ballcutter")
        {
            pictureBox.Image = Resources.ballcutter_dark;
        }
        else if (pictureBox.Tag == "flatcutter")
        {
            pictureBox.Image = Resources.flatcutter_dark;
        }
        else if (pictureBox.Tag == "cornercutter")
        {
            pictureBox.Image = Resources.cornercutter_dark;
        }
        else if (pictureBox.Tag == "tapercutter")
        {
            pictureBox.Image = Resources.taperedcutter_dark;
        }
    }

    private static void ApplyDarkThemeToTabControl(TabControl tabControl)
    {
        foreach (TabPage page in tabControl.TabPages)
        {
            page.BackColor = Color.FromArgb(40, 40, 40);
            page.ForeColor = Color.White;
        }

        // Invalidate forces a repaint so the tab area shows the new page colors immediately.
        tabControl.Invalidate();
    }

    private static void ApplyDarkThemeToListBox(ListBox listBox)
    {
        listBox.BackColor = Color.FromArgb(40, 40, 40);
        listBox.ForeColor = Color.White;
        listBox.BorderStyle = BorderStyle.FixedSingle;
    }

    /// <summary>
    /// Adds a Paint handler that clears the box and draws its own frame and caption instead of the
    /// native look. The 2-pixel rectangle starts half a caption height down, so its top edge runs
    /// through the middle of the text. For a 200 x 100 box with a 16-pixel caption, the rectangle
    /// is (1, 8, 198, 84). The caption area at x 10 is filled with the back color before the text
    /// is drawn, erasing the frame line behind it.
    /// </summary>
    public static void ApplyBorderColor(GroupBox groupBox, Color borderColor)
    {
        groupBox.Paint += (sender, e) =>
        {
            if (sender is not GroupBox gb)
                return;

            // Clear background
            e.Graphics.Clear(gb.BackColor);

            // Measure text
            var textSize = e.Graphics.MeasureString(gb.Text, gb.Font);
            int textX = 10;
            int textY = 0;
            int textWidth = (int)textSize.Width;
            int textHeight = (int)textSize.Height;

            // Draw border
            using (var borderPen = new Pen(borderColor, 2))
            {
                e.Graphics.DrawRectangle(
                    borderPen,
                    new Rectangle(1, textHeight / 2, gb.Width - 2, gb.Height - textHeight / 2 - 2)
                );
            }

            // Draw text background to clear the border line behind text
            using (var backBrush = new SolidBrush(gb.BackColor))
            using (var textBrush = new SolidBrush(gb.ForeColor))
            {
                e.Graphics.FillRectangle(backBrush, textX, textY, textWidth, textHeight);

                e.Graphics.DrawString(gb.Text, gb.Font, textBrush, textX, textY);
            }
        };
        // Invalidate makes the new Paint handler take effect right away instead of at the next
        // natural repaint.
        groupBox.Invalidate();
    }

    /// <summary>
    /// OwnerDrawFixed hands the painting of every list entry to the DrawItem handler below.
    /// DropDownList removes the editable text area, leaving only choices from Items.
    /// </summary>
    private static void ApplyDarkThemeToComboBox(ComboBox comboBox)
    {
        comboBox.BackColor = Color.FromArgb(30, 30, 30);
        comboBox.ForeColor = Color.White;
        comboBox.FlatStyle = FlatStyle.Flat;

        // Custom drawing for selected items
        comboBox.DrawMode = DrawMode.OwnerDrawFixed;
        comboBox.DropDownStyle = ComboBoxStyle.DropDownList; // For fixed selection

        comboBox.DrawItem += (sender, e) =>
        {
            // Index is -1 when there is no item to draw, for example with no selection, and in
            // that case nothing is painted.
            if (e.Index < 0)
                return;

            e.DrawBackground();

            // Highlighted if selected
            Color backColor =
                (e.State & DrawItemState.Selected) == DrawItemState.Selected
                    ? Color.FromArgb(50, 50, 50)
                    : Color.FromArgb(30, 30, 30);
            Color textColor = Color.White;

            using (var backBrush = new SolidBrush(backColor))
            using (var textBrush = new SolidBrush(textColor))
            {
                e.Graphics.FillRectangle(backBrush, e.Bounds);
                // The text comes from each item's ToString, so items need a readable ToString to
                // display properly.
                e.Graphics.DrawString(
                    comboBox.Items[e.Index].ToString(),
                    e.Font,
                    textBrush,
                    e.Bounds
                );
            }

            e.DrawFocusRectangle();
        };
    }

    private static void ApplyDarkThemeToDataGridView(DataGridView grid)
    {
        grid.BackgroundColor = Color.FromArgb(30, 30, 30);
        grid.ForeColor = Color.White;
        grid.GridColor = Color.FromArgb(80, 80, 80);

        grid.DefaultCellStyle.BackColor = Color.FromArgb(40, 40, 40);
        grid.DefaultCellStyle.ForeColor = Color.White;
        grid.DefaultCellStyle.SelectionBackColor = Color.FromArgb(70, 70, 70);
        grid.DefaultCellStyle.SelectionForeColor = Color.White;

        grid.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(50, 50, 50);
        grid.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
        grid.ColumnHeadersDefaultCellStyle.SelectionBackColor = Color.FromArgb(80, 80, 80);
        grid.ColumnHeadersDefaultCellStyle.SelectionForeColor = Color.White;

        // With header visual styles enabled, the system theme paints the headers and the header
        // colors set above would not show.
        grid.EnableHeadersVisualStyles = false;

        grid.RowHeadersDefaultCellStyle.BackColor = Color.FromArgb(50, 50, 50);
        grid.RowHeadersDefaultCellStyle.ForeColor = Color.White;

        grid.BorderStyle = BorderStyle.None;
        grid.CellBorderStyle = DataGridViewCellBorderStyle.Single;
        grid.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
    }

    private static void ApplyDarkThemeToTrackBar(TrackBar trackBar)
    {
        trackBar.BackColor = Color.FromArgb(50, 50, 50);
        trackBar.ForeColor = Color.White;
    }

    private static void ApplyDarkThemeToRichTextBox(RichTextBox rtb)
    {
        rtb.BackColor = Color.FromArgb(30, 30, 30);
        rtb.ForeColor = Color.White;
        rtb.BorderStyle = BorderStyle.None;
    }

    /// <summary>
    /// Picks at most one styler by testing the control's type in order, then recurses into its
    /// children whichever branch ran. The order matters where types inherit: TabPage derives from
    /// Panel, so its branch must come before the Panel test or tab pages would get the panel
    /// colors. mainform is only passed along to the recursion.
    /// </summary>
    private static void ApplyThemeToControl(
        Form mainform,
        Control control,
        Color background,
        Color text,
        Color border
    )
    {
        // Labels, CheckBoxes, RadioButtons
        if (
            control is Label
            || control is CheckBox
            || control is RadioButton
        )
        {
            control.BackColor = background;
            control.ForeColor = text;
        }
        else if (control is Button btn)
        {
            btn.FlatStyle = FlatStyle.Flat;
            btn.FlatAppearance.BorderSize = 1;
            btn.FlatAppearance.BorderColor = border;
            btn.BackColor = background;
            btn.ForeColor = Color.White;
            // Hovering changes only the border color, to LightGray on enter and back to the given
            // border color on leave; the fill stays the same.
            btn.MouseEnter += (s, e) =>
            {
                btn.FlatAppearance.BorderColor = Color.LightGray;
            };
            btn.MouseLeave += (s, e) =>
            {
                btn.FlatAppearance.BorderColor = border;
            };
        }
        // TextBoxes
        else if (control is TextBox tb)
        {
            control.BackColor = background;
            control.ForeColor = text;
            tb.BorderStyle = BorderStyle.FixedSingle;
        }
        else if (control is GroupBox gb)
        {
            control.BackColor = background;
            control.ForeColor = text;
            ApplyBorderColor(gb, border);
        }
        else if (control is ToolStrip toolStrip)
        {
            ApplyDarkThemeToToolStrip(toolStrip);
        }
        else if (control is PictureBox pictureBox)
        {
            ApplyDarkThemeToPictureBox(pictureBox);
        }
        else if (control is ListBox listBox)
        {
            ApplyDarkThemeToListBox(listBox);
        }
        else if (control is ComboBox comboBox)
        {
            ApplyDarkThemeToComboBox(comboBox);
        }
        else if (control is DataGridView grid)
        {
            ApplyDarkThemeToDataGridView(grid);
        }
        else if (control is TabPage tabPage)
        {
            // Tab pages get the fixed gray 40 instead of the theme background, and their ForeColor
            // is left unchanged.
            tabPage.BackColor = Color.FromArgb(40, 40, 40);
        }
        else if (control is TrackBar trackBar)
        {
            ApplyDarkThemeToTrackBar(trackBar);
        }
        else if (control is RichTextBox rtb)
        {
            ApplyDarkThemeToRichTextBox(rtb);
        }
        else if (control is Panel panel)
        {
            // A panel tagged for cutter settings gets the fixed gray 40 instead of the theme
            // background; every other panel gets the theme background.
            if (control.Tag == "cuttersettings")
            {
                control.BackColor = Color.FromArgb(40, 40, 40);
            }
            else
            {
                control.BackColor = background;
            }
            control.ForeColor = text;
        }

        // Recursively apply to child controls
        foreach (Control child in control.Controls)
        {
            ApplyThemeToControl(mainform, child, background, text, border);
        }
    }

    /// <summary>
    /// Does nothing unless Rhino reports dark mode, so in light mode the default WinForms look
    /// stays. Colors are read from Rhino's command-prompt settings on each call, and the border
    /// gray is fixed at 80.
    /// </summary>
    public static void ApplyRhinoTheme(Control control)
    {
        if (!HostUtils.RunningInDarkMode)
            return;

        // Rhino dark colors from CommandPromptBackgroundColor
        var backgroundColor = AppearanceSettings.CommandPromptBackgroundColor;
        var textColor = AppearanceSettings.CommandPromptTextColor;
        var borderColor = Color.FromArgb(80, 80, 80);

        // Apply to form itself
        Form form = control as Form;
        // The root gets only its back and fore colors; type-specific styling applies to its
        // descendants alone.
        control.BackColor = backgroundColor;
        control.ForeColor = textColor;

        // Recursively apply to child controls
        foreach (Control child in control.Controls)
        {
            // form is null when the root is not a Form, and it is only forwarded down the
            // recursion.
            ApplyThemeToControl(form, child, backgroundColor, textColor, borderColor);
        }
    }
}
