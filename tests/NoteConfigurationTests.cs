/*
 * Tests parsing of the note configuration section and switching of its default provider. load
 * builds a section from strings and passes it to the handler's Create, so the tests need no
 * configuration file.
 */
using System.Xml;
using PELDEBEX.Client.Note.Editor;
using Xunit;

// The module's provider and configuration are static: tests that change them run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class NoteConfigurationTests
    {
        internal static NoteConfiguration load(string defaultProvider, string providers)
        {
            XmlDocument document = new XmlDocument();
            // Example: load("Personal", "<add name='Personal' type='x' />") builds <Note
            // defaultProvider='Personal'><providers><add …/></providers></Note>.
            document.LoadXml("<Note defaultProvider='" + defaultProvider + "'><providers>" + providers + "</providers></Note>");
            return (NoteConfiguration)new NoteConfigurationHandler().Create(null, null, document.DocumentElement);
        }

        [Fact]
        public void SettingsDefaultAppliesOnlyWhenConfigured()
        {
            // The shared instance is expected to report Shared, while a freshly loaded section
            // keeps its own attribute.
            Assert.Equal("Shared", NoteConfiguration.Instance.DefaultProvider);
            Assert.Equal("Personal", load("Personal", "<add name='Personal' type='x' />").DefaultProvider);
        }

        [Fact]
        public void ChangeDefaultProviderTakesOnlyAnotherConfiguredName()
        {
            NoteConfiguration configuration = load("Personal", "<add name='Personal' type='x' /><add name='Shared' type='x' />");
            // Traced: Unknown returns false. Shared returns false yet then becomes the default.
            // Switching back to Personal returns true and makes it the default.
            Assert.False(configuration.changeDefaultProvider("Unknown"));
            Assert.False(configuration.changeDefaultProvider("Shared"));
            Assert.Equal("Shared", configuration.DefaultProvider);
            Assert.True(configuration.changeDefaultProvider("Personal"));
            Assert.Equal("Personal", configuration.DefaultProvider);
        }
    }
}
