using System;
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
        private readonly String oldDirectory = Environment.CurrentDirectory;
        private readonly String tempDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public EventMappingsTests()
        {
            Directory.CreateDirectory(tempDirectory);
            Environment.CurrentDirectory = tempDirectory;
        }

        public void Dispose()
        {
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

            EventMappings mappings = new EventMappings();
            Assert.Equal("layout=2x2", mappings.getCommandFromEvent("SelectLayout2x2"));
            Assert.Equal("camera=1 location=1", mappings.getCommandFromEvent("SelectCamera"));
            Assert.Equal("next", mappings.getCommandFromEvent("next"));
        }

        [Fact]
        public void WithoutTheFolderEveryEventComesBackUnchanged()
        {
            EventMappings mappings = new EventMappings();
            Assert.Equal("SelectLayout2x2", mappings.getCommandFromEvent("SelectLayout2x2"));
        }
    }
}
