/*
 * Exercises the note editor end to end through its action keys. It relies on a test configuration
 * with two providers, Personal and Shared, whose folders are notes and shared-notes. Non-modal
 * windows are checked through Application.OpenForms right after the action. Modal ones are
 * inspected from an Application.Idle callback queued before the action, since ShowDialog blocks
 * until the window closes.
 */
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
    /// Drives a NoteEditor as the host does, by its action keys; needs a display (Xvfb).
    /// </summary>
    public class NoteEditorTests
    {
        /// <summary>
        /// Each test gets a fresh editor, because xUnit creates a new class instance for every
        /// test.
        /// </summary>
        private NoteEditor m_editor = new NoteEditor();

        private void act(string action, EventArgs e)
        {
            m_editor.PerformAction("Note.Editor.SupportedKeys." + action, this, e);
        }

        /// <summary>
        /// Hands a dialog's window to inspect once its modal loop is idle.
        /// </summary>
        private static void onIdle(Action<Form> inspect)
        {
            // idle starts as null so the delegate can refer to itself and unsubscribe, which makes
            // the callback run only once.
            EventHandler idle = null;
            idle = delegate
            {
                Application.Idle -= idle;
                // Expects the dialog to be the only open form at that moment.
                inspect(Application.OpenForms[0]);
            };
            Application.Idle += idle;
        }

        private static TextBox box(Form window)
        {
            return window.Controls.OfType<TextBox>().Single();
        }

        private static void save(Form window)
        {
            window.Controls.OfType<Button>().Single().PerformClick();
        }

        private void compose(string folder)
        {
            // Deleting first makes the later file check prove that this call wrote the file.
            File.Delete(folder + "/Compose.txt");
            act("ComposeNote", new ComposeNewNoteArgs { Subject = "Compose", Text = "some text" });
            Form window = Application.OpenForms[0];
            Assert.Equal("Compose", window.Text);
            Assert.Equal("some text", box(window).Text);
            save(window);
            // Save must also close the window, leaving no open forms.
            Assert.Empty(Application.OpenForms);
            Assert.Equal("some text", File.ReadAllText(folder + "/Compose.txt"));
        }

        private static void assertViewed(Form window)
        {
            Assert.Equal("saved text", box(window).Text);
            Assert.True(box(window).ReadOnly);
            Assert.Empty(window.Controls.OfType<Button>());
        }

        [Fact]
        public void StartingTheModuleLoadsTheConfiguredProviders()
        {
            Assert.Equal(new[] { "Personal", "Shared" }, NoteEditor.Providers.OrderBy(name => name));
            Assert.Equal("Shared", NoteEditor.DefaultProviderName);
            Assert.Same(m_editor, NoteEditor.instanceOf());
        }

        [Fact]
        public void ComposeNoteSavesToTheDefaultFolder()
        {
            compose("shared-notes");
        }

        [Fact]
        public void ComposeNoteDialogSavesWhatWasTyped()
        {
            File.Delete("shared-notes/Dialog.txt");
            onIdle(delegate(Form window)
            {
                box(window).Text = "typed";
                save(window);
            });
            // The idle callback types into the box and saves before ShowDialog returns, so the
            // file holds the typed text rather than the given text.
            act("ComposeNoteDialog", new ComposeNewNoteArgs { Subject = "Dialog", Text = "given" });
            Assert.Equal("typed", File.ReadAllText("shared-notes/Dialog.txt"));
        }

        [Fact]
        public void ViewNoteAndViewNoteDialogShowTheSavedTextReadOnly()
        {
            File.WriteAllText("shared-notes/Viewed.txt", "saved text");
            act("ViewNote", new ViewNoteArgs { Subject = "Viewed" });
            Form shown = Application.OpenForms[0];
            assertViewed(shown);
            // Closing the window leaves OpenForms empty, so the dialog found by onIdle is the only
            // form.
            shown.Close();

            onIdle(delegate(Form window)
            {
                // The window is captured before closing so it can still be checked after
                // ShowDialog returns.
                shown = window;
                window.Close();
            });
            act("ViewNoteDialog", new ViewNoteArgs { Subject = "Viewed" });
            assertViewed(shown);
        }

        [Fact]
        public void SetDefaultProviderSwitchesTheFolderAndReusesCachedProviders()
        {
            NoteProvider shared = NoteProvider.Instance();
            // An unknown name is expected to leave the default unchanged.
            NoteEditor.setDefaultProvider("Unknown");
            Assert.Equal("Shared", NoteEditor.DefaultProviderName);
            try
            {
                NoteEditor.setDefaultProvider("Personal");
                Assert.Equal("Personal", NoteEditor.DefaultProviderName);
                compose("notes");
            }
            finally
            {
                // Restoring Shared in finally keeps later tests on the expected default even when
                // an assertion fails.
                NoteEditor.setDefaultProvider("Shared");
            }
            // The same Shared provider object comes back after switching, so providers are cached
            // rather than rebuilt.
            Assert.Same(shared, NoteProvider.Instance());
        }

        [Fact]
        public void UnresolvableProviderTypeStopsTheModuleFromStarting()
        {
            NoteConfiguration configured = NoteConfiguration.Instance;
            // Swapping the static instance affects every user of it, which is why these tests
            // never run in parallel.
            NoteConfiguration.Instance = NoteConfigurationTests.load("Broken", "<add name='Broken' type='No.Such.Type, Nowhere' />");
            try
            {
                Assert.Throws<System.Configuration.ConfigurationErrorsException>(() => new NoteEditor());
            }
            finally
            {
                NoteConfiguration.Instance = configured;
            }
        }
    }
}
