/*
 * Checks that EventMappings turns an event name into the command text mapped to it in
 * EventMappings/USBCommands.xml under the working directory, and returns the event name unchanged
 * when no mapping matches or the file is absent. Each test instance switches the working directory
 * to its own new temporary folder, and Dispose switches it back and removes that folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace GallaRen.Tests
{
    /// <summary>
    /// Reading EventMappings/USBCommands.xml under the working directory. These tests change the
    /// working directory, so they stay in this one class.
    /// </summary>
    public class EventMappingsTests : IDisposable
    {
        /// <summary>
        /// Read when the instance is built, before the constructor changes the working directory,
        /// so Dispose can restore it.
        /// </summary>
        private readonly String oldDirectory = Environment.CurrentDirectory;
        private readonly String tempDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public EventMappingsTests()
        {
            // xUnit builds a new instance for every test, so each test starts in an empty folder;
            // the second test depends on this to find no EventMappings folder.
            Directory.CreateDirectory(tempDirectory);
            Environment.CurrentDirectory = tempDirectory;
        }

        public void Dispose()
        {
            // The working directory is restored before the delete, so the folder being removed is
            // no longer the current one.
            Environment.CurrentDirectory = oldDirectory;
            Directory.Delete(tempDirectory, true);
        }

        [Fact]
        public void MappedEventsGiveTheirCommands()
        {
            Directory.CreateDirectory(Path.Combine(tempDirectory, "EventMappings"));
            File.WriteAllText(Path.Combine(tempDirectory, "EventMappings", "USBCommands.xml"),
                "<root><mapping><event>SelectLayout2x2</event><command>layout=2x2</command></mapping>"
                + "<mapping><event>SelectCamera</event><command>camera=1 location=1</command></mapping></root>");

            StringWriter log = new StringWriter();
            TextWriterTraceListener listener = new TextWriterTraceListener(log);
            // The listener is attached before EventMappings is built, so the directory message
            // written by its constructor is captured too.
            Trace.Listeners.Add(listener);
            EventMappings mappings = new EventMappings();
            Assert.Equal("layout=2x2", mappings.getCommandFromEvent("SelectLayout2x2"));
            Assert.Equal("camera=1 location=1", mappings.getCommandFromEvent("SelectCamera"));
            // No mapping has the event 'next', so the event text itself comes back and a not-found
            // message is traced.
            Assert.Equal("next", mappings.getCommandFromEvent("next"));
            Trace.Listeners.Remove(listener);

            // The debug messages show the path or event in place of their placeholder.
            Assert.Contains("Reading Event Mappings from directory: " + tempDirectory, log.ToString());
            Assert.Contains("Could not find event 'next'", log.ToString());
        }

        [Fact]
        public void WithoutTheFolderEveryEventComesBackUnchanged()
        {
            EventMappings mappings = new EventMappings();
            Assert.Equal("SelectLayout2x2", mappings.getCommandFromEvent("SelectLayout2x2"));
        }
    }
}
