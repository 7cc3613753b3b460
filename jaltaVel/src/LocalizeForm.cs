/*
 * Edits per-dialog language files. The window lists the dialog names registered with
 * LocalizeClass, plus the .rtf and .txt files found in the chosen folder. Selecting a name either
 * lets LocalizeClass show an Eto dialog, or shows the matching Windows Forms dialog beside this
 * window and loads its .rtf into the rich text box. Each line in the box holds "(name)" followed
 * by texts joined by LocalizeClass.separator. Apply pushes the lines into the shown dialog, Save
 * writes them to an .rtf and then applies them, Read Dialog rebuilds them from the dialog's
 * controls, and Make List turns them into C# source text. The static fields editform, editetoform
 * and LocalizeDir are shared by all instances and outlive a closed window.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Linq;

namespace jaltaVel
{
    public class LocalizeForm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListBox Dialog_List;
        private System.Windows.Forms.Button browsebutton;
        private System.Windows.Forms.TextBox FolderPath;
        private System.Windows.Forms.Label Folderlabel;
        private System.Windows.Forms.Button closebutton;
        private System.Windows.Forms.Button readformbutton;
        private System.Windows.Forms.Button savebutton;
        private System.Windows.Forms.Button applybutton;
        private System.Windows.Forms.RichTextBox LanguageTextBox;
        private System.Windows.Forms.FolderBrowserDialog LanguageFolderDialog;
        private System.Windows.Forms.SaveFileDialog SaveLanguageFileDialog;
        private System.Windows.Forms.Button listbutton;

        /// <summary>
        /// The Windows Forms dialog being edited. It is set only by FormExists and cleared on
        /// closing, and IsForm checks it before Apply or Read Dialog touch it.
        /// </summary>
        static Form editform = null;
        /// <summary>
        /// Hidden on each selection change when not null.
        /// </summary>
        static Eto.Forms.Dialog editetoform = null;
        /// <summary>
        /// The language folder. It is set by Browse, which also hands it to
        /// LocalizeClass.SetLanguagePath, and every file path here is built from it as folder + "\"
        /// + name + extension.
        /// </summary>
        static string LocalizeDir = "";

        #region initialize
        public LocalizeForm()
        {
            InitializeComponent();
        }
        #endregion

        //------------------------------------------------------------------------------------------------------
        //------------------------------------------------------------------------------------------------------
        #region general functions
        static void ApplyAllWindowForms()
        {
            // A throwaway RichTextBox parses each RTF file so that rt.Lines gives plain text
            // lines. For each registered form, InitControlText runs first, and then, if
            // <folder>\<form name>.rtf exists, its lines are applied.
            RichTextBox rt = new RichTextBox();
            foreach (Form f in LocalizeClass.editforms)
            {
                LocalizeClass.InitControlText(f, false);

                rt.Clear();
                string file = LocalizeDir + @"\" + f.Name + ".rtf";
                if (File.Exists(file))
                {
                    rt.LoadFile(file);
                    LocalizeClass.ApplyLanguageText(f, rt.Lines);
                }
            }
        }

        /// <summary>
        /// Does the same as one pass of the loop above, for a single form.
        /// </summary>
        static void ApplyWindowForm(Form form)
        {
            RichTextBox rt = new RichTextBox();
            LocalizeClass.InitControlText(form, false);

            rt.Clear();
            string file = LocalizeDir + @"\" + form.Name + ".rtf";
            if (File.Exists(file))
            {
                rt.LoadFile(file);
                LocalizeClass.ApplyLanguageText(form, rt.Lines);
            }
        }

        /// <summary>
        /// Returns the list entries and applies matching .rtf files as a side effect. For example,
        /// forms A and B with files B.rtf and C.rtf give the list A, B, C, and B gets its file
        /// applied. With null fileNames the list holds just the form names and nothing is applied.
        /// </summary>
        List<string> GetWindowsFormItems(string[] fileNames)
        {
            // First, get all items from .Net Framework implementation
            List<string> items = new List<string>();
            foreach (Form f in LocalizeClass.editforms)
            {
                if (fileNames != null)
                {
                    foreach (string rtf in fileNames)
                    {
                        // The comparison uses the base name only and is case sensitive. So
                        // "main.rtf" neither applies to a form named "Main" nor is merged with it:
                        // it is added as its own entry below.
                        if (Path.GetFileNameWithoutExtension(rtf.Trim()) == f.Name)
                        {
                            ApplyWindowForm(f);
                            break;
                        }
                    }
                }
                // Each form is listed whether or not a file matched.
                items.Add(f.Name);
            }

            // Second, get items that is missing from the .Net Framework implementation
            if (fileNames != null)
            {
                foreach (string rtf in fileNames)
                {
                    string name = Path.GetFileNameWithoutExtension(rtf);
                    // List.Contains is case sensitive, so only exact base names are treated as
                    // duplicates.
                    if (!items.Contains(name))
                    {
                        items.Add(name);
                    }
                }
            }

            return items;
        }

        /// <summary>
        /// Returns the names from LocalizeClass.GetClassNames in their order, followed by the base
        /// names of the given .txt files that are not already present.
        /// </summary>
        List<string> GetEtoFormItems(string[] fileNames)
        {
            // First, get all items from Eto implementation
            List<string> items = new List<string>();
            foreach (string name in LocalizeClass.GetClassNames())
            {
                if (fileNames != null)
                {
                    foreach (string txt in fileNames)
                    {
                        if (txt.Trim() == name.Trim())
                        {
                            //Apply separately possible
                            break;
                        }
                    }
                }
                items.Add(name);
            }

            // Second, get items that is missing from the Eto implementation
            if (fileNames != null)
            {
                foreach (string txt in fileNames)
                {
                    string name = Path.GetFileNameWithoutExtension(txt);
                    // The check uses the trimmed name, but the name is added untrimmed.
                    if (!items.Contains(name.Trim()))
                    {
                        items.Add(name);
                    }
                }
            }

            return items;
        }
        #endregion

        //------------------------------------------------------------------------------------------------------
        //------------------------------------------------------------------------------------------------------
        #region Events

        //------------------------------------------------------------------------------------------------------
        private void LocalizeForm_Shown(object sender, EventArgs e)
        {
            // Also called by Browse to rebuild the list after the folder changes.
            Dialog_List.Items.Clear();
            string[] fileNames = null;
            string[] fileTxts = null;
            // Without an existing folder both arrays stay null, so only registered names are
            // listed and no file is applied.
            if (LocalizeDir != null && Directory.Exists(LocalizeDir))
            {
                // GetFiles returns full paths; the helpers reduce them to base names.
                fileNames = Directory.GetFiles(LocalizeDir, "*.rtf");
                fileTxts = Directory.GetFiles(LocalizeDir, "*.txt");
            }

            List<string> items = GetWindowsFormItems(fileNames);
            foreach (string item in items)
            {
                Dialog_List.Items.Add(item);
            }
            // Windows Forms entries come first. Eto and .txt names are appended only when missing,
            // so a name that has both an .rtf and a .txt file appears once.
            items = GetEtoFormItems(fileTxts);
            foreach (string item in items)
            {
                if (!Dialog_List.Items.Contains(item))
                {
                    Dialog_List.Items.Add(item);
                }
            }

            // Keeps the folder dialog in step with LocalizeDir, because Save starts from
            // LanguageFolderDialog.SelectedPath.
            LanguageFolderDialog.SelectedPath = LocalizeDir;
            FolderPath.Text = LanguageFolderDialog.SelectedPath;
        }

        //------------------------------------------------------------------------------------------------------
        private void LocalizeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Edited forms are only hidden, not disposed, so a later selection can show them
            // again. Clearing editform makes IsForm false until the next selection.
            foreach (Form f in LocalizeClass.editforms)
            {
                if (f != null)
                {
                    f.Visible = false;
                }
            }

            editform = null;
        }

        //------------------------------------------------------------------------------------------------------
        bool IsForm()
        {
            // True only while the selected Windows Forms dialog is visible, so Apply and Read
            // Dialog do nothing for Eto entries or hidden forms.
            if (editform == null) return false;
            if (editform.Visible) return true;
            return false;
        }

        //------------------------------------------------------------------------------------------------------
        private void applybutton_Click(object sender, EventArgs e)
        {
            if (IsForm())
            {
                // Applies the box's current, possibly unsaved, lines straight to the dialog.
                LocalizeClass.ApplyLanguageText(editform, LanguageTextBox.Lines);
            }
        }

        //------------------------------------------------------------------------------------------------------
        private void savebutton_Click(object sender, EventArgs e)
        {
            // Proposes <folder>\<selected name>.rtf. With nothing selected the cast yields null
            // and the proposed name becomes "<folder>\.rtf".
            SaveLanguageFileDialog.InitialDirectory = LanguageFolderDialog.SelectedPath;

            SaveLanguageFileDialog.OverwritePrompt = true;

            SaveLanguageFileDialog.DefaultExt = ".rtf";
            SaveLanguageFileDialog.FileName = LanguageFolderDialog.SelectedPath + @"\" + (string)Dialog_List.SelectedItem + ".rtf";

            DialogResult res = SaveLanguageFileDialog.ShowDialog();
            if (res == DialogResult.OK)
            {
                // Writes RTF, so the colors set by AddText are kept in the file.
                LanguageTextBox.SaveFile(SaveLanguageFileDialog.FileName);

                // After saving, the same lines are applied to the shown dialog. This does nothing
                // unless IsForm holds.
                applybutton_Click(sender, e);
            }
        }

        //------------------------------------------------------------------------------------------------------
        private class RichText
        {
            /// <summary>
            /// Sets the selection color first and then appends str, so each piece of a line gets
            /// its own color.
            /// </summary>
            public void Txt(RichTextBox rt, string str, Color clr)
            {
                rt.SelectionColor = clr;
                rt.AppendText(str);
            }
        }

        /// <summary>
        /// Replaces the one character at index i with str plus a space in color clr, and returns i
        /// + str.Length. For example, i = 5 and str "abc" turn characters 5..8 into "abc " and
        /// return 8.
        /// </summary>
        static int AddToLine(RichTextBox rt, int i, string str, Color clr)
        {
            rt.Select(i, 1);
            rt.SelectionColor = clr;
            rt.SelectedText = str + " ";
            return i + str.Length;
        }

        /// <summary>
        /// Writes one line: "(name)" in red, then sep + txt in blue + sep when txt is not null,
        /// then sep + tt in green + sep when tt is not null, then a newline. With both texts the
        /// line is "(n)" sep txt sep sep tt sep.
        /// </summary>
        static void AddText(RichTextBox rt, string name, string txt, string tt)
        {
            string sep = LocalizeClass.separator;
            var richText = new RichText();
            Color clrBlack = Color.Black;
            richText.Txt(rt, "(" + name + ")", Color.Red);

            if (txt != null)
            {
                richText.Txt(rt, sep, clrBlack);
                richText.Txt(rt, txt, Color.Blue);
                richText.Txt(rt, sep, clrBlack);
            }

            if (tt != null)
            {
                richText.Txt(rt, sep, clrBlack);
                richText.Txt(rt, tt, Color.Green);
                richText.Txt(rt, sep, clrBlack);
            }

            richText.Txt(rt, "\n", clrBlack);
        }

        /// <summary>
        /// Redraws a line that was split on the separator. Element 0 goes in red parentheses, 1 in
        /// blue, 3 in green, and 2 and 4 in black; elements past index 4 are dropped. Splitting a
        /// line written by the overload above gives ["(n)", txt, "", tt, ""], so the round trip
        /// keeps the same text.
        /// </summary>
        static void AddText(RichTextBox rt, string[] strings)
        {
            string sep = LocalizeClass.separator;
            var richText = new RichText();
            Color clrBlack = Color.Black;
            richText.Txt(rt, "(" + strings[0] + ")", Color.Red);

            if (strings.Length > 2)
            {
                richText.Txt(rt, sep, clrBlack);
                richText.Txt(rt, strings[1], Color.Blue);
                richText.Txt(rt, sep, clrBlack);
                richText.Txt(rt, strings[2], clrBlack);
            }
            else if (strings.Length > 1)
            {
                richText.Txt(rt, sep, clrBlack);
                richText.Txt(rt, strings[1], Color.Blue);
                richText.Txt(rt, sep, clrBlack);
            }

            if (strings.Length > 4)
            {
                richText.Txt(rt, sep, clrBlack);
                richText.Txt(rt, strings[3], Color.Green);
                richText.Txt(rt, sep, clrBlack);
                richText.Txt(rt, strings[4], clrBlack);
            }
            else if (strings.Length > 3)
            {
                richText.Txt(rt, sep, clrBlack);
                richText.Txt(rt, strings[3], Color.Green);
                richText.Txt(rt, sep, clrBlack);
            }

            richText.Txt(rt, "\n", clrBlack);
        }

        //------------------------------------------------------------------------------------------------------
        private void readform_Click(object sender, EventArgs e)
        {
            // Without a shown Windows Forms dialog there are no control texts to read.
            if (!IsForm()) return;
            LocalizeClass.InitControlText(editform, false);

            // The old lines are kept before clearing so that existing translations survive the
            // rebuild.
            string[] lines = LanguageTextBox.Lines;
            LanguageTextBox.Clear();
            string[] sep = new string[] { LocalizeClass.separator };

            foreach (LocalizeClass.ControlText ctl in LocalizeClass.ControlTexts)
            {
                bool exit = false;
                foreach (string str in lines)
                {
                    // Matching uses a substring test, so the first line containing "(name)"
                    // anywhere wins, even inside another control's text.
                    if (str.Contains("(" + ctl.Name() + ")"))
                    {
                        string[] strings = str.Split(sep, StringSplitOptions.None);

                        if (strings.Length > 0)
                        {
                            // Replaces the old first field with the bare name because AddText adds
                            // the parentheses again; without this the result would be "((name))".
                            strings[0] = ctl.Name();
                            AddText(LanguageTextBox, strings);
                        }
                        exit = true;
                        break;
                    }

                }

                if (!exit)
                {
                    // A control with no line yet gets its current text and tooltip.
                    AddText(LanguageTextBox, ctl.Name(), ctl.Text(), ctl.TooltipText());
                }

            }
        }

        /// <summary>
        /// Converts the box's lines into C# source text. It writes a string[,] initializer with one
        /// row per line, then one property per line that returns GetString(name, index). Both
        /// passes use the same filter, so the row numbers and property indexes line up.
        /// </summary>
        private void listbutton_Click(object sender, EventArgs e)
        {
            string[] lines = LanguageTextBox.Lines;
            LanguageTextBox.Clear();
            string[] sep = new string[] { LocalizeClass.separator };

            int cnt = 0;

            LanguageTextBox.AppendText("        internal static string[,] strings =" + System.Environment.NewLine);
            LanguageTextBox.AppendText("        {" + System.Environment.NewLine);

            foreach (var line in lines)
            {
                string[] names = line.Split(sep, StringSplitOptions.None);
                // Lines without a separator, such as blank ones, are skipped and use up no index.
                if (names.Length > 1)
                {
                    // The parentheses stay in the array entry. For example, "(Title)" sep "Hello"
                    // sep becomes { "(Title)", "Hello", "" }, //0.
                    string str = "        { \"" + names[0] + "\", \"" + names[1] + "\", \"\" }, //" + cnt.ToString();
                    LanguageTextBox.AppendText(str + System.Environment.NewLine);
                    cnt++;
                }
            }
            LanguageTextBox.AppendText("        }" + System.Environment.NewLine);

            LanguageTextBox.AppendText(System.Environment.NewLine);
            LanguageTextBox.AppendText(System.Environment.NewLine);

            LanguageTextBox.AppendText("//------------------------------------------------------------------------------------------------------" + System.Environment.NewLine);

            LanguageTextBox.AppendText(System.Environment.NewLine);
            LanguageTextBox.AppendText(System.Environment.NewLine);

            char[] ch = new char[] { '(', ')' };
            cnt = 0;

            foreach (var line in lines)
            {
                string[] names = line.Split(sep, StringSplitOptions.None);
                if (names.Length > 1)
                {
                    string str;
                    // Trim(ch) strips every leading and trailing parenthesis, so "(Title)" becomes
                    // the property name Title.
                    str = "internal static string " + names[0].Trim(ch);
                    LanguageTextBox.AppendText(str + System.Environment.NewLine);
                    str = "{";
                    LanguageTextBox.AppendText(str + System.Environment.NewLine);
                    str = "   get";
                    LanguageTextBox.AppendText(str + System.Environment.NewLine);
                    str = "   {";
                    LanguageTextBox.AppendText(str + System.Environment.NewLine);
                    str = "      return GetString(\"" + names[0].Trim(ch) + "\", " + cnt.ToString() + ");";
                    LanguageTextBox.AppendText(str + System.Environment.NewLine);
                    str = "   }";
                    LanguageTextBox.AppendText(str + System.Environment.NewLine);
                    str = "}";
                    LanguageTextBox.AppendText(str + System.Environment.NewLine);
                    LanguageTextBox.AppendText(System.Environment.NewLine);

                    cnt++;
                }
            }
        }

        private void browsebutton_Click(object sender, EventArgs e)
        {
            // On Cancel the folder, LocalizeClass and the list stay unchanged.
            DialogResult res = LanguageFolderDialog.ShowDialog();
            if (res == DialogResult.OK)
            {
                FolderPath.Text = LanguageFolderDialog.SelectedPath;
                LocalizeDir = FolderPath.Text;

                LocalizeClass.SetLanguagePath(LocalizeDir);

                // Rebuilds the list and applies the new folder's .rtf files.
                LocalizeForm_Shown(sender, e);
            }
        }
        
        /// <summary>
        /// Wraps the Rhino main window handle so that shown dialogs are owned by it.
        /// </summary>
        static public IWin32Window RhinoMainWindow()
        {
            return new WindowWrapper(Rhino.RhinoApp.MainWindowHandle());
        }

        bool FormExists()
        {
            // Stores the registered form whose Name equals the selected entry in editform. If none
            // matches, editform keeps its previous, now hidden, value.
            foreach (Form f in LocalizeClass.editforms)
            {
                if (((string)Dialog_List.SelectedItem == f.Name))
                {
                    editform = f;
                    return true;
                }
            }

            return false;
        }

        //------------------------------------------------------------------------------------------------------
        private void Dialog_List_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Hides the previous dialogs first, so at most one edited dialog is left visible by
            // this handler.
            if (editform != null)
            {
                editform.Visible = false;
            }
            if (editetoform != null)
            {
                editetoform.Visible = false;
            }
            LanguageTextBox.Clear();

            // When LocalizeClass handles the name as an Eto dialog, the handler stops here. The
            // box stays empty and listbutton keeps its state.
            if (LocalizeClass.ShowEtoForm((string)Dialog_List.SelectedItem))
            {
                return;
            }

            // Make List is offered only for entries that are not registered Windows Forms.
            listbutton.Visible = true;
            if (FormExists())
            {
                listbutton.Visible = false;
                editform.StartPosition = FormStartPosition.Manual;
                // Places the dialog against the right edge of this window, aligned with its top.
                editform.Location = new Point(Left + Width, Top);
                editform.Show(RhinoMainWindow());

                LocalizeClass.InitControlText(editform, false);
            }

            // hier wird die rtf angezeigt, wenn die exitiert
            string rtfFile = LocalizeDir + @"\" + (string)Dialog_List.SelectedItem + ".rtf";
            // An existing .rtf takes precedence over the dialog's live control texts.
            if (File.Exists(rtfFile))
            {
                LanguageTextBox.LoadFile(rtfFile);
            }
            else
            {
                // hier wird der originale Text angezeigt, wenn noch nichts gemacht wurde
                foreach (var ctl in LocalizeClass.ControlTexts)
                {
                    // Each entry in LocalizeClass.ControlTexts becomes one colored line.
                    AddText(LanguageTextBox, ctl.Name(), ctl.Text(), ctl.TooltipText());
                }
            }
        }

        #endregion //------------------------------------------------------------------------------------------------------
        //------------------------------------------------------------------------------------------------------
        #region InitializeComponent

        private void closebutton_Click(object sender, EventArgs e)
        {
            // Closing runs LocalizeForm_FormClosing, which hides the edited forms.
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires up the button, list, Shown and FormClosing
        /// handlers. listbutton starts hidden until a non-form entry is selected.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LocalizeForm));
            Dialog_List = new System.Windows.Forms.ListBox();
            browsebutton = new System.Windows.Forms.Button();
            FolderPath = new System.Windows.Forms.TextBox();
            Folderlabel = new System.Windows.Forms.Label();
            closebutton = new System.Windows.Forms.Button();
            readformbutton = new System.Windows.Forms.Button();
            savebutton = new System.Windows.Forms.Button();
            applybutton = new System.Windows.Forms.Button();
            LanguageTextBox = new System.Windows.Forms.RichTextBox();
            LanguageFolderDialog = new System.Windows.Forms.FolderBrowserDialog();
            SaveLanguageFileDialog = new System.Windows.Forms.SaveFileDialog();
            listbutton = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // Dialog_List
            // 
            Dialog_List.BackColor = System.Drawing.SystemColors.Control;
            Dialog_List.FormattingEnabled = true;
            Dialog_List.HorizontalScrollbar = true;
            Dialog_List.Location = new System.Drawing.Point(23, 81);
            Dialog_List.Name = "Dialog_List";
            Dialog_List.Size = new System.Drawing.Size(193, 550);
            Dialog_List.TabIndex = 18;
            Dialog_List.SelectedIndexChanged += Dialog_List_SelectedIndexChanged;
            // 
            // browsebutton
            // 
            browsebutton.Location = new System.Drawing.Point(240, 37);
            browsebutton.Name = "browsebutton";
            browsebutton.Size = new System.Drawing.Size(75, 23);
            browsebutton.TabIndex = 17;
            browsebutton.Text = "Browse";
            browsebutton.UseVisualStyleBackColor = true;
            browsebutton.Click += browsebutton_Click;
            // 
            // FolderPath
            // 
            FolderPath.Location = new System.Drawing.Point(23, 40);
            FolderPath.Name = "FolderPath";
            FolderPath.Size = new System.Drawing.Size(211, 20);
            FolderPath.TabIndex = 16;
            // 
            // Folderlabel
            // 
            Folderlabel.AutoSize = true;
            Folderlabel.Location = new System.Drawing.Point(20, 24);
            Folderlabel.Name = "Folderlabel";
            Folderlabel.Size = new System.Drawing.Size(87, 13);
            Folderlabel.TabIndex = 15;
            Folderlabel.Text = "Language Folder";
            // 
            // closebutton
            // 
            closebutton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            closebutton.Location = new System.Drawing.Point(753, 596);
            closebutton.Name = "closebutton";
            closebutton.Size = new System.Drawing.Size(75, 23);
            closebutton.TabIndex = 14;
            closebutton.Text = "Close";
            closebutton.UseVisualStyleBackColor = true;
            closebutton.Click += closebutton_Click;
            // 
            // readformbutton
            // 
            readformbutton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            readformbutton.Location = new System.Drawing.Point(431, 596);
            readformbutton.Name = "readformbutton";
            readformbutton.Size = new System.Drawing.Size(75, 23);
            readformbutton.TabIndex = 13;
            readformbutton.Text = "Read Dialog";
            readformbutton.UseVisualStyleBackColor = true;
            readformbutton.Click += readform_Click;
            // 
            // savebutton
            // 
            savebutton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            savebutton.Location = new System.Drawing.Point(593, 596);
            savebutton.Name = "savebutton";
            savebutton.Size = new System.Drawing.Size(75, 23);
            savebutton.TabIndex = 12;
            savebutton.Text = "Save";
            savebutton.UseVisualStyleBackColor = true;
            savebutton.Click += savebutton_Click;
            // 
            // applybutton
            // 
            applybutton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            applybutton.Location = new System.Drawing.Point(512, 596);
            applybutton.Name = "applybutton";
            applybutton.Size = new System.Drawing.Size(75, 23);
            applybutton.TabIndex = 11;
            applybutton.Text = "Apply";
            applybutton.UseVisualStyleBackColor = true;
            applybutton.Click += applybutton_Click;
            // 
            // LanguageTextBox
            // 
            LanguageTextBox.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            LanguageTextBox.Location = new System.Drawing.Point(233, 81);
            LanguageTextBox.Name = "LanguageTextBox";
            LanguageTextBox.Size = new System.Drawing.Size(650, 482);
            LanguageTextBox.TabIndex = 10;
            LanguageTextBox.Text = "";
            LanguageTextBox.WordWrap = false;
            // 
            // listbutton
            // 
            listbutton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            listbutton.Location = new System.Drawing.Point(315, 596);
            listbutton.Name = "listbutton";
            listbutton.Size = new System.Drawing.Size(75, 23);
            listbutton.TabIndex = 19;
            listbutton.Text = "Make List";
            listbutton.UseVisualStyleBackColor = true;
            listbutton.Visible = false;
            listbutton.Click += listbutton_Click;
            // 
            // LocalizeForm
            //
            AllowDrop = true;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(895, 654);
            Controls.Add(listbutton);
            Controls.Add(Dialog_List);
            Controls.Add(browsebutton);
            Controls.Add(FolderPath);
            Controls.Add(Folderlabel);
            Controls.Add(closebutton);
            Controls.Add(readformbutton);
            Controls.Add(savebutton);
            Controls.Add(applybutton);
            Controls.Add(LanguageTextBox);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "LocalizeForm";
            Text = "madCAM Language Editor";
            FormClosing += LocalizeForm_FormClosing;
            Shown += LocalizeForm_Shown;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion


        /// <summary>
        /// Holds a raw window handle so that Form.Show can take it as owner. It does not release
        /// the handle.
        /// </summary>
        private class WindowWrapper : System.Windows.Forms.IWin32Window
        {
            IntPtr _hwnd;

            public WindowWrapper(IntPtr handle)
            {
                _hwnd = handle;
            }

            public IntPtr Handle { get { return _hwnd; } }
        }


    }
}
