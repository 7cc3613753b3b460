/*
 * Collects the visible texts of an Eto dialog as "key><text><" lines and writes edited lines back.
 * InitControls walks the control tree once and keeps the flat list in a static field.
 * GetAllStrings reads that list to build lines, and SetAllStrings scans it to find controls by
 * key. Both must run after InitControls for the same dialog, or only the dialog title is handled.
 * ReadFile loads text in the same format from embedded resources chosen by culture.
 */
namespace jaltaVel
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using Eto.Forms;

    public static class LocalizeEtoClass
    {
        /// <summary>
        /// Used both for writing lines and for splitting them, so text saved with another separator
        /// will not parse.
        /// </summary>
        public static string sep = "><";

        /// <summary>
        /// Holds one dialog's controls at a time and is replaced by each InitControls call.
        /// </summary>
        static IEnumerable<Control> controls = null;

        /// <summary>
        /// Walks the tree depth-first with an explicit stack and never yields the root. Each
        /// container's children are yielded in order as they are pushed. Because the stack pops the
        /// last child first, descendants of later siblings come out first.
        /// </summary>
        static IEnumerable<Control> GetControlList(Control root)
        {
            Stack<Control> stack = new Stack<Control>();

            stack.Push(root);

            while (stack.Count > 0)
            {
                if (stack.Pop() is Container container)
                {
                    foreach (Control c in container.Controls)
                    {
                        stack.Push(c);
                        yield return c;
                    }
                }
            }
        }

        public static void InitControls(Control root)
        {
            // ToList runs the lazy walk once, so controls added to the dialog later are not seen.
            // Reverse puts the last-visited controls first.
            controls = GetControlList(root).Reverse().ToList();
        }

        public static string ReadFile(string name, string culture)
        {
            try
            {
                // Culture "de-DE" maps to the resource "jaltaVel.Language.de_DE.<name>.txt".
                string lang = culture.Replace('-', '_');
                string file = $"jaltaVel.Language.{lang}.{name}.txt";

                // The resources live in the jaltaVel assembly, which must be loadable by that name.
                var assembly = Assembly.Load("jaltaVel");
                using Stream stream = assembly.GetManifestResourceStream(file);

                // A missing resource, like any exception below, yields null, and SetAllStrings
                // treats null as nothing to apply.
                if (stream == null)
                {
                    Rhino.RhinoApp.WriteLine("Eto language resource not found: " + file);
                    return null;
                }

                using var reader = new StreamReader(stream, System.Text.Encoding.UTF8);
                return reader.ReadToEnd();
            }
            catch (System.Exception ex)
            {
                Rhino.RhinoApp.WriteLine("Error reading Eto language resource: " + ex.Message);
                return null;
            }
        }

        static string GetControlKey(Control ctrl)
        {
            // Controls without a Name entry get no key, so they are skipped both when reading and
            // when writing.
            if (ctrl.Properties.TryGetValue("Name", out object value))
            {
                string name = (string)value;
                if (name != null)
                {
                    // Trim removes any of the characters E, t, o, '.', F, r, m, s from both ends,
                    // not the prefix as a whole. If ToString gives "Eto.Forms.Label" and Name is
                    // "ok", the key is "Label_ok".
                    return ctrl.ToString().Trim("Eto.Forms.".ToCharArray()) + "_" + name;
                }
            }

            return null;
        }

        static string GetDialogText(Dialog dlg)
        {
            if (dlg.Properties.TryGetValue("Name", out object value))
            {
                string name = (string)value;
                if (name != null && dlg.Title != null)
                {
                    // The dialog line uses the bare Name as its key, and SetAllStrings compares
                    // against it to send that text to Title.
                    return name + sep + dlg.Title + sep + System.Environment.NewLine;
                }
            }

            return "";
        }

        static string GetControlText(Control ctrl)
        {
            string name = GetControlKey(ctrl);
            if (name == null)
            {
                return "";
            }

            PropertyInfo property = ctrl.GetType().GetProperty("Text");
            if (property == null)
            {
                return "";
            }

            // A null Text becomes an empty string, giving "key><><". When parsed back, that line
            // sets the text to "".
            object value = property.GetValue(ctrl);
            return name + sep + value + sep + System.Environment.NewLine;
        }

        public static string GetAllStrings(Dialog dlg)
        {
            StringBuilder sb = new StringBuilder();

            // The title line comes first; before InitControls has run, it is the only output.
            sb.Append(GetDialogText(dlg));

            if (controls != null)
            {
                foreach (Control ctrl in controls)
                {
                    sb.Append(GetControlText(ctrl));
                }
            }

            return sb.ToString();
        }

        static void SetDialogText(Dialog dlg, string text)
        {
            if (dlg != null)
            {
                dlg.Title = text;
            }
        }

        static void SetControlText(string name, string text)
        {
            if (controls != null)
            {
                foreach (Control ctrl in controls)
                {
                    // Only the first control with a matching key is handled, even if its Text
                    // cannot be written. Later controls with the same key stay unchanged.
                    if (GetControlKey(ctrl) == name)
                    {
                        PropertyInfo property = ctrl.GetType().GetProperty("Text");
                        if (property != null && property.CanWrite)
                        {
                            property.SetValue(ctrl, text);
                        }

                        return;
                    }
                }
            }
        }

        public static void SetAllStrings(Dialog dlg, string strings)
        {
            // Null or empty input, such as a failed ReadFile, changes nothing.
            if (string.IsNullOrEmpty(strings))
            {
                return;
            }

            object name = null;
            dlg.Properties.TryGetValue("Name", out name);

            using var sr = new StringReader(strings);
            string line;
            while ((line = sr.ReadLine()) != null)
            {
                string[] words = line.Split(new string[] { sep }, System.StringSplitOptions.None);
                // Lines with fewer than three parts are ignored. For example, "key><text" without
                // a trailing separator splits into two.
                if (words.Length >= 3)
                {
                    // With more than three parts the third part is taken, so "key><a><b><" yields
                    // "b".
                    string controlName = words[0];
                    // "key><text><" leaves only the empty remainder in words[2]; the text is words[1].
                    string text = words.Length == 3 && words[2].Length == 0 ? words[1] : words[2];
                    if (text.EndsWith(sep))
                    {
                        text = text.Substring(0, text.Length - sep.Length);
                    }

                    // A key equal to the dialog's Name sets the title; every other key is looked
                    // up among the cached controls.
                    if (name != null && controlName == (string)name)
                    {
                        SetDialogText(dlg, text);
                    }
                    else
                    {
                        SetControlText(controlName, text);
                    }
                }
            }
        }
    }
}
