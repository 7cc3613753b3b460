/*
 * Provides a non-modal editor window for the localization text of another Eto dialog. Show stores
 * the owner, culture and name in static fields; the owner must be set before construction because
 * the constructor reads its icon. Show then caches the owner's controls and fills the text area
 * with their current strings. When the window is shown, it loads the embedded text for the owner's
 * name and culture, applies it and puts it in the text area. Apply pushes edits back, Open and
 * Save move the text to and from files, and closing this window also closes the owner.
 */
namespace selmeLin
{
    using Eto.Drawing;
    using Eto.Forms;
    using Rhino;

    public class LocalizeDLG : Form
    {
        /// <summary>
        /// Show resets it to true, and only the Close button sets it to false.
        /// </summary>
        private static bool dialogresult = true;
        private static int padding = 10;
        private static int spacing = 10;
        private static string DialogName = "";
        private static string DialogCulture = "";

        private TableLayout InputLayout()
        {
            textArea = new TextArea();
            textArea.ReadOnly = false;

            textArea.Height = 500;
            textArea.Width = 500;

            TableLayout layout = new TableLayout
            {
                Padding = new Padding(padding, padding),
                Spacing = new Size(spacing, spacing),
                Rows =
                {
                    new TableRow(null, textArea, null),
                }
            };

            return layout;
        }

        private TableLayout ButtonsLayout()
        {
            var openFileButton = new Button { Text = "Open" };
            openFileButton.Click += OpenFileButtonClick;

            var saveFileButton = new Button { Text = "Save" };
            saveFileButton.Click += SaveFileButtonClick;

            var applyButton = new Button { Text = "Apply" };
            applyButton.Click += ApplyButtonClick;

            var closeButton = new Button { Text = "Close" };
            closeButton.Click += OnCloseButtonClick;

            TableLayout layout = new TableLayout
            {
                Padding = new Padding(padding, padding),
                Spacing = new Size(spacing, spacing),
                Rows =
                {
                    new TableRow(null, openFileButton, saveFileButton, applyButton, closeButton, null),
                }
            };

            return layout;
        }

        /// <summary>
        /// Static so that the static Show can fill it. Each construction replaces it through
        /// InputLayout, so only the newest window's text area can be reached.
        /// </summary>
        private static TextArea textArea;

        /// <summary>
        /// The dialog being localized. Show sets it before construction, and the constructor, the
        /// event handlers and Apply all use it.
        /// </summary>
        private static Dialog Owner;

        private void ReadFile(string fileName)
        {
            try
            {
                textArea.Text = System.IO.File.ReadAllText(fileName);
            }
            catch (System.Exception ex)
            {
                RhinoApp.WriteLine("Error loading file: " + ex.Message, "Error");
            }
        }

        private void OpenFileButtonClick(object sender, System.EventArgs e)
        {
            var dlg = new OpenFileDialog
            {
                Title = "Open File",
            };
            dlg.Filters.Add(new FileFilter("Text Files", "*.txt"));
            // The proposed name is the owner's Name plus ".txt", while Save proposes the bare
            // Name.
            dlg.FileName = DialogName + ".txt";
            RhinoApp.WriteLine(dlg.FileName);
            if (dlg.ShowDialog(this) == DialogResult.Ok)
            {
                this.ReadFile(dlg.FileName);
            }
        }

        private void SaveFileButtonClick(object sender, System.EventArgs e)
        {
            var dlg = new SaveFileDialog
            {
                Title = "Save File"
            };
            dlg.Filters.Add(new FileFilter("Text Files", "*.txt"));
            dlg.FileName = DialogName;
            if (dlg.ShowDialog(this) == DialogResult.Ok)
            {
                try
                {
                    System.IO.File.WriteAllText(dlg.FileName, textArea.Text, System.Text.Encoding.UTF8);
                }
                catch (System.Exception ex)
                {
                    RhinoApp.WriteLine("Error saving file: " + ex.Message);
                }
            }
        }

        private void ApplyButtonClick(object sender, System.EventArgs e)
        {
            // Applies the edited lines to the owner without saving them. Lines whose key matches
            // nothing are ignored.
            jaltaVel.LocalizeEtoClass.SetAllStrings(Owner, textArea.Text);
        }

        private void OnCloseButtonClick(object sender, System.EventArgs e)
        {
            dialogresult = false;
            this.Close();
        }

        private void LocalizeDLG_Shown(object sender, System.EventArgs e)
        {
            // Places this window directly left of the owner, with the top edges aligned.
            this.Location = new Point(Owner.Location.X - this.Width, Owner.Location.Y);
            // If no resource exists, text is null, so nothing is applied. The text area then
            // receives null in place of the strings Show put there.
            var text = jaltaVel.LocalizeEtoClass.ReadFile(DialogName, DialogCulture);
            jaltaVel.LocalizeEtoClass.SetAllStrings(Owner, text);
            textArea.Text = text;
        }

        private void LocalizeDLG_Closed(object sender, System.EventArgs e)
        {
            // Closing this window, whether by the Close button or by the window frame, closes the
            // owner too.
            Owner.Close();
        }

        /// <summary>
        /// Private, so only Show creates instances, and only after Owner is set.
        /// </summary>
        private LocalizeDLG()
        {
                Title = "Localize";
                Shown += LocalizeDLG_Shown;
                Closed += LocalizeDLG_Closed;
                Resizable = false;

                Icon = Owner.Icon;

                Content = new TableLayout
                {
                    Padding = new Padding(2 * padding),
                    Spacing = new Size(spacing, spacing),
                    Rows =
                    {
                    InputLayout(),
                    ButtonsLayout(),
                    }
                };
        }

        public static bool Show(string title, Dialog owner, string culture)
        {
            DialogCulture = culture;
            dialogresult = true;

            Owner = owner;
            var dlg = new LocalizeDLG
            {
                WindowState = WindowState.Normal,
                Topmost = true,
            };

            // Must run before GetAllStrings, which reads the cached control list.
            jaltaVel.LocalizeEtoClass.InitControls(Owner);

            textArea.Text = jaltaVel.LocalizeEtoClass.GetAllStrings(owner);

            owner.Properties.TryGetValue("Name", out object name);

            // Set before dlg.Show() so the Shown handler and the file dialogs find the name. The
            // cast throws if Name holds a non-string.
            DialogName = (string)name;
            dlg.Show();
            // Returns the flag as it stands when dlg.Show() returns; it was reset to true above.
            return dialogresult;
        }
    }
}
