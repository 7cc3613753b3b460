/*
 * Adds a Print extension that sends a RichTextBox's content to RichTextBoxPrintHelper.
 */
using System.Drawing.Printing;
using System.Windows.Forms;

public static class RichTextBoxExtensions
{
    public static void Print(this RichTextBox control)
    {
        RichTextBoxPrintHelper rtbp = new RichTextBoxPrintHelper(control);
        rtbp.PrintRTF();
    }
}
