namespace PELDEBEX.Client.Framework.Note.Editor.EventArgs
{
    public class ComposeNewNoteArgs : System.EventArgs
    {
    }
}
