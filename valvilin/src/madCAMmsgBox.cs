/*
 * Shows a modal Eto message dialog with a wrapping text label above a right-aligned row of
 * buttons, one button for each answer that Answers lists for the button set. The first overload
 * only maps the plug-in's own Icon and Buttons enums onto Eto's types. The second overload builds
 * the dialog, makes the first button the default and the last the abort button, and presets the
 * result.
 */
using Eto.Drawing;
using Eto.Forms;

namespace valvilin
{
    //----------------------------------------------------
    // Message box of a given size as an Eto dialog: the text and Yes/No(/Cancel) buttons.
    // A window closed without a button answers as its last button (No or Cancel).
    //----------------------------------------------------
    public class madCAMmsgBox
    {
        public enum Icon { Information, Question }
        public enum Buttons { YesNo, YesNoCancel }

        //-------------------------------
        public static DialogResult Show(string text, Icon icon, Buttons buttons, int width, int height)
        {
            // Any icon other than Question maps to Information, and any Buttons value other than
            // YesNo maps to YesNoCancel.
            return Show(text, icon == Icon.Question ? MessageBoxType.Question : MessageBoxType.Information,
                        buttons == Buttons.YesNo ? MessageBoxButtons.YesNo : MessageBoxButtons.YesNoCancel, width, height);
        }
        //-------------------------------
        public static DialogResult Show(string text, MessageBoxType type, MessageBoxButtons buttons, int width, int height)
        {
            Dialog<DialogResult> dlg = new Dialog<DialogResult>();
            dlg.Title = Mc.appstr;
            dlg.ClientSize = new Size(width, height);
            dlg.Resizable = false;

            TableLayout buttonrow = new TableLayout { Spacing = new Size(6, 6) };
            // The empty leading cell scales to take the spare width, which pushes the buttons to
            // the right.
            TableRow row = new TableRow(new TableCell(null, true));
            Button last = null;
            foreach (DialogResult answer in Answers(buttons))
            {
                // The button caption is the enum name, e.g. Yes, No, Cancel or Ok.
                Button button = new Button { Text = answer.ToString() };
                DialogResult result = answer;
                // Each closure closes the dialog with its own captured answer, which ShowModal
                // then returns.
                button.Click += (sender, e) => dlg.Close(result);
                row.Cells.Add(new TableCell(button));
                if (dlg.DefaultButton == null) dlg.DefaultButton = button;
                last = button;
            }
            buttonrow.Rows.Add(row);
            dlg.AbortButton = last;
            // For YesNoCancel this is Cancel, and for YesNo it is No.
            dlg.Result = Answers(buttons)[Answers(buttons).Length - 1];

            dlg.Content = new TableLayout
            {
                Padding = new Padding(10),
                Spacing = new Size(6, 6),
                Rows = { new TableRow(new Label { Text = text, Wrap = WrapMode.Word }) { ScaleHeight = true }, buttonrow }
            };
            return dlg.ShowModal();
        }
        //-------------------------------
        private static DialogResult[] Answers(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.YesNo: return new[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.OKCancel: return new[] { DialogResult.Ok, DialogResult.Cancel };
                // Any other button set, OK included, gets a single Ok button.
                default: return new[] { DialogResult.Ok };
            }
        }
    }
}
