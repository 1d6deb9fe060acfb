/*
 * Subject and starting text for a note to be composed.
 */
namespace PELDEBEX.Client.Framework.Note.Editor.EventArgs
{
    public class ComposeNewNoteArgs : System.EventArgs
    {
        public string Subject { get; set; }
        public string Text { get; set; }
    }
}
