/*
 * Command-line host that picks a note provider by name, runs one note action through the editor,
 * and keeps any non-modal window alive until it is closed.
 */
using System;
using System.Windows.Forms;
using log4net.Config;
using PELDEBEX.Client.Framework.Note.Editor.EventArgs;
using PELDEBEX.Client.Note.Editor;

namespace PELDEBEX.Client.Note.Example
{
    /// <summary>
    /// The host's part: Example.exe PROVIDER ACTION SUBJECT [TEXT]
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            BasicConfigurator.Configure();
            NoteEditor editor = new NoteEditor();
            Console.WriteLine("Providers: " + String.Join(", ", NoteEditor.Providers) + "; default: " + NoteEditor.DefaultProviderName);
            NoteEditor.setDefaultProvider(args[0]);
            Console.WriteLine("In use: " + NoteEditor.DefaultProviderName);
            EventArgs e = new ViewNoteArgs { Subject = args[2] };
            // Actions beginning with Compose get ComposeNewNoteArgs, with the optional fourth
            // argument as text (empty if absent). Every other action gets ViewNoteArgs.
            if (args[1].StartsWith("Compose"))
                e = new ComposeNewNoteArgs { Subject = args[2], Text = args.Length > 3 ? args[3] : "" };
            editor.PerformAction("Note.Editor.SupportedKeys." + args[1], null, e);
            // A window opened with Show is still open after the action returns, so Application.Run
            // keeps the process alive until that window closes.
            if (Application.OpenForms.Count > 0)
                Application.Run(Application.OpenForms[0]);
            editor.Dispose();
        }
    }
}
