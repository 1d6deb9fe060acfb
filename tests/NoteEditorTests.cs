using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Framework.Note.Editor.EventArgs;
using PELDEBEX.Client.Note.Editor;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Drives a NoteEditor as the host does, through its action keys; needs a display (Xvfb).
    /// </summary>
    public class NoteEditorTests
    {
        private NoteEditor m_editor = new NoteEditor();

        private void act(string action, EventArgs e)
        {
            m_editor.PerformAction("Note.Editor.SupportedKeys." + action, this, e);
        }

        /// <summary>
        /// Runs a dialog action and hands its window to inspect once the window is idle.
        /// </summary>
        private void actModal(string action, EventArgs e, Action<Form> inspect)
        {
            EventHandler idle = null;
            idle = delegate
            {
                Application.Idle -= idle;
                Form window = Application.OpenForms[0];
                inspect(window);
                window.Close();
            };
            Application.Idle += idle;
            act(action, e);
        }

        private static TextBox box(Form window)
        {
            return window.Controls.OfType<TextBox>().Single();
        }

        private static Button save(Form window)
        {
            return window.Controls.OfType<Button>().SingleOrDefault();
        }

        private void compose(string folder, string subject, string text)
        {
            string file = Path.Combine(folder, subject + ".txt");
            File.Delete(file);
            act("ComposeNote", new ComposeNewNoteArgs { Subject = subject, Text = text });
            Form window = Application.OpenForms[0];
            Assert.Equal(subject, window.Text);
            Assert.Equal(text, box(window).Text);
            save(window).PerformClick();
            Assert.Empty(Application.OpenForms);
            Assert.Equal(text, File.ReadAllText(file));
        }

        [Fact]
        public void StartingTheModuleLoadsTheSettingsDefault()
        {
            Assert.Equal(new[] { "Personal", "Shared" }, NoteEditor.Providers.OrderBy(name => name));
            Assert.Equal("Shared", NoteEditor.DefaultProviderName);
            Assert.Same(m_editor, NoteEditor.instanceOf());
        }

        [Fact]
        public void ComposeNoteSavesToTheDefaultFolder()
        {
            compose("shared-notes", "Compose", "some text");
        }

        [Fact]
        public void ComposeNoteDialogSavesWhatWasTyped()
        {
            File.Delete("shared-notes/Dialog.txt");
            actModal("ComposeNoteDialog", new ComposeNewNoteArgs { Subject = "Dialog", Text = "given" }, delegate(Form window)
            {
                box(window).Text = "typed";
                save(window).PerformClick();
            });
            Assert.Equal("typed", File.ReadAllText("shared-notes/Dialog.txt"));
        }

        [Fact]
        public void ViewNoteAndViewNoteDialogShowTheSavedTextReadOnly()
        {
            File.WriteAllText("shared-notes/Viewed.txt", "saved text");
            act("ViewNote", new ViewNoteArgs { Subject = "Viewed" });
            Form shown = Application.OpenForms[0];
            Assert.Equal("saved text", box(shown).Text);
            Assert.True(box(shown).ReadOnly);
            Assert.Null(save(shown));
            shown.Close();

            string text = null;
            actModal("ViewNoteDialog", new ViewNoteArgs { Subject = "Viewed" }, delegate(Form window)
            {
                text = box(window).Text;
                Assert.True(box(window).ReadOnly);
                Assert.Null(save(window));
            });
            Assert.Equal("saved text", text);
        }

        [Fact]
        public void SetDefaultProviderSwitchesTheFolderAndReusesCachedProviders()
        {
            NoteProvider shared = NoteProvider.Instance();
            NoteEditor.setDefaultProvider("Unknown");
            Assert.Equal("Shared", NoteEditor.DefaultProviderName);
            try
            {
                NoteEditor.setDefaultProvider("Personal");
                Assert.Equal("Personal", NoteEditor.DefaultProviderName);
                compose("notes", "Switched", "personal text");
            }
            finally
            {
                NoteEditor.setDefaultProvider("Shared");
            }
            Assert.Same(shared, NoteProvider.Instance());
        }

        [Fact]
        public void UnresolvableProviderTypeGivesNoProvider()
        {
            NoteConfiguration configured = NoteConfiguration.Instance;
            NoteConfiguration.Instance = NoteConfigurationTests.load("<add name='Personal' type='x' /><add name='Broken' type='No.Such.Type, Nowhere' />");
            try
            {
                NoteConfiguration.Instance.changeDefaultProvider("Broken");
                Assert.Null(NoteProvider.Instance());
            }
            finally
            {
                NoteConfiguration.Instance = configured;
            }
        }
    }
}
