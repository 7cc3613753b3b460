/*
 * Restyles an existing WinForms form as a borderless window with rounded top corners, colors from
 * Rhino's command prompt appearance settings, and a custom title bar holding the form's icon, its
 * text and a close button. The constructor first grows the form and pushes its controls down by
 * the title bar height. It then removes the native border, clips the form and the bar to the
 * rounded shape, and wires the paint, resize and mouse handlers. The three title bar mouse
 * handlers share the drag fields to move the borderless form by hand.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace valvilin;

public class DarkFormHelper
{
    #region Private Fields

    private Form targetForm;
    /// <summary>
    /// Radius in pixels for the rounded shapes; GetRoundedRectangle turns 15 into a 30-pixel arc
    /// diameter.
    /// </summary>
    private int cornerRadius = 15;
    private Panel titleBar;
    private Label titleLabel;
    private PictureBox iconBox;
    private Button closeButton;
    /// <summary>
    /// Drag state shared by the title bar mouse handlers: set on press, read on move, cleared on
    /// release.
    /// </summary>
    private bool dragging = false;
    private Point dragCursorPoint;
    private Point dragFormPoint;
    /// <summary>
    /// Used both as the extra form height and as the panel height, so the two stay in step.
    /// </summary>
    private int titleBarHeight = 40;

    private Color backgroundColor = Rhino.ApplicationSettings.AppearanceSettings.CommandPromptBackgroundColor;
    private Color textColor = Rhino.ApplicationSettings.AppearanceSettings.CommandPromptTextColor;
    private Color bordercolor = Color.FromArgb(80, 80, 80);

    #endregion
    public DarkFormHelper(Form form)
    {
        if (form != null)
        {
            // Don't style this form because it's already dark
            if ((form.Tag as string) == "no_styling")
            {
                return;
            }

            targetForm = form;
            // Must run before ApplyCustomStyle, because the rounded region is built from the
            // already grown ClientRectangle; the title bar does not exist yet at this point, so
            // every existing control is shifted down.
            AdjustFormSizeAndControls();
            ApplyCustomStyle();
        }
    }

    #region Private Methods
    private void ApplyCustomStyle()
    {
        targetForm.FormBorderStyle = FormBorderStyle.None;
        targetForm.BackColor = backgroundColor;
        var originalFont = targetForm.Font;

        // Clips the window so that nothing outside the rounded top corners is shown.
        targetForm.Region = new Region(GetRoundedRectangle(targetForm.ClientRectangle, cornerRadius));

        titleBar = new Panel
        {
            Height = titleBarHeight,
            Dock = DockStyle.Top,
            BackColor = backgroundColor
        };
        titleBar.Paint += TitleBar_Paint;

        titleBar.MouseDown += TitleBar_MouseDown;
        titleBar.MouseMove += TitleBar_MouseMove;
        titleBar.MouseUp += TitleBar_MouseUp;
        targetForm.Controls.Add(titleBar);

        Image newimage;
        if (targetForm.Icon != null)
        {
            newimage = targetForm.Icon.ToBitmap();
        }
        else
        {
            newimage =  SystemIcons.Application.ToBitmap();
        }

        // A 24-pixel icon at y 8 leaves 8 pixels above and below it inside the 40-pixel bar.
        iconBox = new PictureBox
        {
            Image = newimage,
            SizeMode = PictureBoxSizeMode.StretchImage,
            Size = new Size(24, 24),
            Location = new Point(10, 8)
        };
        titleBar.Controls.Add(iconBox);

        // At x 40 the text starts 6 pixels right of the icon's edge at 34.
        titleLabel = new Label
        {
            Text = targetForm.Text,
            ForeColor = textColor,
            AutoSize = true,
            Location = new Point(40, 10),
            Font = originalFont
        };
        titleBar.Controls.Add(titleLabel);

        closeButton = new Button
        {
            Text = "✖",
            ForeColor = textColor,
            BackColor = backgroundColor,
            FlatStyle = FlatStyle.Flat,
            Size = new Size(40, 30),
        };
        closeButton.FlatAppearance.BorderSize = 0;
        closeButton.Click += (s, e) => targetForm.Close();
        // Hovering turns the button red, and leaving restores the background color.
        closeButton.MouseEnter += (s, e) => closeButton.BackColor = Color.Red;
        closeButton.MouseLeave += (s, e) => closeButton.BackColor = backgroundColor;
        titleBar.Controls.Add(closeButton);
        PositionCloseButton();

        // Keeps the close button pinned to the right edge whenever the form is resized.
        targetForm.SizeChanged += (s, e) => PositionCloseButton();
        targetForm.Paint += TargetForm_Paint;
    }

    private void AdjustFormSizeAndControls()
    {
        targetForm.Height += titleBarHeight;

        foreach (Control control in targetForm.Controls)
        {
            if (control != titleBar)
            {
                control.Top += titleBarHeight;
            }
        }

        targetForm.PerformLayout();
        targetForm.Invalidate();
    }

    private void PositionCloseButton()
    {
        // With a 400-pixel bar, x is 400 - 40 - 10 = 350, and y 5 centers the 30-pixel button in
        // the 40-pixel bar.
        closeButton.Location = new Point(titleBar.Width - closeButton.Width - 10, 5);
    }

    /// <summary>
    /// Draws a border around the entire form using a specified border thickness.
    /// </summary>

    private void TargetForm_Paint(object sender, PaintEventArgs e)
    {
        int borderThickness = 3;
        using (var borderPen = new Pen(bordercolor, borderThickness))
        using (var path = GetRoundedRectangle(targetForm.ClientRectangle, cornerRadius))
        {
            e.Graphics.DrawPath(borderPen, path);
        }
    }

    private void TitleBar_Paint(object sender, PaintEventArgs e)
    {
        using (var path = GetRoundedRectangle(titleBar.ClientRectangle, cornerRadius))
        {
            // Rebuilds the bar's clipping on every paint from its current size, so it follows
            // resizes.
            titleBar.Region = new Region(path);
        }
    }

    /// <summary>
    /// Only the top corners are rounded; with radius 15 each arc fills a 30 by 30 square at a top
    /// corner.
    /// </summary>
    private GraphicsPath GetRoundedRectangle(Rectangle rect, int radius)
    {
        int diameter = radius * 2;
        GraphicsPath path = new GraphicsPath();
        path.StartFigure();
        path.AddArc(rect.X, rect.Y, diameter, diameter, 180, 90); // Top-left
        path.AddArc(rect.Right - diameter, rect.Y, diameter, diameter, 270, 90); // Top-right
        // Segments of one figure are joined, so the right edge is the connecting line down to
        // here, and CloseFigure adds the left edge.
        path.AddLine(rect.Right, rect.Bottom, rect.X, rect.Bottom); // Bottom right to left
        path.CloseFigure();
        return path;
    }

    private static void ApplyTopPanelBorder(Panel panel, Color borderColor, int radius = 15)
    {
        // Drawing happens inside the Paint handler so the border is redrawn on every repaint;
        // Invalidate forces the first paint.
        panel.Paint += (sender, e) =>
        {
            DrawTopRoundedBorder(e.Graphics, panel.Width, panel.Height, radius, borderColor);
        };

        panel.Invalidate(); // Trigger repaint
    }

    private static void DrawTopRoundedBorder(Graphics g, int width, int height, int radius, Color borderColor)
    {
        using (Pen pen = new Pen(borderColor, 2))
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;

                // Top-left corner rounded
                path.AddArc(0, 0, radius * 2, radius * 2, 180, 90);

                // Top border
                path.AddLine(radius, 0, width - radius, 0);

                // Top-right corner rounded
                path.AddArc(width - (radius * 2), 0, radius * 2, radius * 2, 270, 90);

                // Right border
                path.AddLine(width - 1, radius, width - 1, height);

                // Bottom and Left borders (sharp edges)
                path.AddLine(0, height, 0, radius);

                // The gap between the right edge's end and (0, height) is joined into the bottom
                // edge; the right edge sits at width - 1 so it stays on the panel's last pixel
                // column.
                g.DrawPath(pen, path);
            }
        }
    }
    #endregion
    #region Form Moviing Logic
    private void TitleBar_MouseDown(object sender, MouseEventArgs e)
    {
        dragging = true;
        // Screen coordinates are used, so moving the form does not shift the reference point.
        dragCursorPoint = Cursor.Position;
        dragFormPoint = targetForm.Location;
    }

    private void TitleBar_MouseMove(object sender, MouseEventArgs e)
    {
        if (dragging)
        {
            // Pressing at (500, 300) with the form at (100, 100) and moving to (520, 310) gives a
            // diff of (20, 10) and a new form location of (120, 110).
            Point diff = Point.Subtract(Cursor.Position, new Size(dragCursorPoint));
            targetForm.Location = Point.Add(dragFormPoint, new Size(diff));
        }
    }

    private void TitleBar_MouseUp(object sender, MouseEventArgs e)
    {
        dragging = false;
    }
    #endregion
}
