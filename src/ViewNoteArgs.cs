/*
 * Names the subject of a note to display.
 */
namespace PELDEBEX.Client.Framework.Note.Editor.EventArgs
{
    public class ViewNoteArgs : System.EventArgs
    {
        public string Subject { get; set; }
    }
}
