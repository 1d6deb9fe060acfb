/*
 * Stores notes as plain text files in one folder and shows them in simple Windows Forms windows.
 * Initialize reads the folder from the entry's path attribute and creates it, so it must run
 * before any other call. Compose methods open an editable window whose Save writes the file. View
 * methods read the file first and then open a read-only window. The non-dialog methods return at
 * once; the dialog ones block until the window closes.
 */
using System.Collections.Specialized;
using System.IO;
using System.Windows.Forms;
using PELDEBEX.Client.Framework.Note.Editor.EventArgs;

namespace PELDEBEX.Client.Note.Editor
{
    /// <summary>
    /// Keeps each note as "subject.txt" in the folder named by the provider entry's "path".
    /// </summary>
    public class FileNoteProvider : NoteProvider
    {
        private string m_path;

        public override void Initialize(NameValueCollection configValue)
        {
            m_path = configValue["path"];
            // CreateDirectory also succeeds when the folder already exists.
            Directory.CreateDirectory(m_path);
        }

        public override void composeNewNote(ComposeNewNoteArgs args)
        {
            createWindow(args.Subject, args.Text, true).Show();
        }

        public override void onComposeNewNoteDialog(ComposeNewNoteArgs args)
        {
            createWindow(args.Subject, args.Text, true).ShowDialog();
        }

        public override void viewNote(ViewNoteArgs args)
        {
            // ReadAllText throws if the subject has no file, before any window is built.
            createWindow(args.Subject, File.ReadAllText(fileOf(args.Subject)), false).Show();
        }

        public override void viewNoteDialog(ViewNoteArgs args)
        {
            createWindow(args.Subject, File.ReadAllText(fileOf(args.Subject)), false).ShowDialog();
        }

        private string fileOf(string subject)
        {
            // Example: path notes and subject Idea give notes/Idea.txt, with the platform's
            // separator.
            return Path.Combine(m_path, subject + ".txt");
        }

        /// <summary>
        /// A window titled subject showing text; an editable one has a Save button that writes the
        /// note's file and closes the window.
        /// </summary>
        private Form createWindow(string subject, string text, bool editable)
        {
            Form window = new Form();
            window.Text = subject;
            TextBox box = new TextBox();
            box.Multiline = true;
            box.Dock = DockStyle.Fill;
            box.Text = text;
            box.ReadOnly = !editable;
            window.Controls.Add(box);
            if (editable)
            {
                Button save = new Button();
                save.Text = "Save";
                save.Dock = DockStyle.Bottom;
                // The handler captures subject and box, so Save writes whatever the box holds at
                // click time.
                save.Click += delegate
                {
                    File.WriteAllText(fileOf(subject), box.Text);
                    window.Close();
                };
                window.Controls.Add(save);
            }
            return window;
        }
    }
}
