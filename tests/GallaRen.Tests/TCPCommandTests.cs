/*
 * Checks how TCPCommand turns one line of text into a command type and its values, either through
 * the constructor or by assigning Command again on the same instance. A later assignment parses
 * the new text but does not clear every earlier value. A malformed value can leave the old numbers
 * in place, or set a fixed value such as -1. A null or empty assignment changes nothing.
 */
using System;
using GallaRen.Commands;
using Xunit;

namespace GallaRen.Tests
{
    /// <summary>
    /// Parsing one text command, and the rules that parsing rests on.
    /// </summary>
    public class TCPCommandTests
    {
        [Fact]
        public void ParsesEachKindOfCommand()
        {
            TCPCommand layout = new TCPCommand("layout=3x2");
            Assert.Equal(TCPCommandType.SelectLayout, layout.CommandType);
            Assert.Equal(3, layout.LayoutRows);
            Assert.Equal(2, layout.LayoutCols);
            Assert.Equal(GridViewType.Grid_3x2, layout.GridView);

            TCPCommand camera = new TCPCommand("camera=5 location=2");
            Assert.Equal(TCPCommandType.DisplayCamera, camera.CommandType);
            Assert.Equal(5, camera.CameraNumber);
            Assert.Equal(2, camera.GridLocation);

            TCPCommand fullscreen = new TCPCommand("fullscreen=4");
            Assert.Equal(TCPCommandType.Fullscreen, fullscreen.CommandType);
            Assert.Equal(4, fullscreen.CameraNumber);

            TCPCommand preset = new TCPCommand("preset=Lobby");
            Assert.Equal(TCPCommandType.Preset, preset.CommandType);
            Assert.Equal("Lobby", preset.PresetName);

            Assert.Equal(TCPCommandType.ToggleFrame, new TCPCommand("toggleframe").CommandType);
            Assert.Equal(TCPCommandType.MinimizeToTray, new TCPCommand("minimize").CommandType);
            Assert.Equal(TCPCommandType.RestoreFromTray, new TCPCommand("restore").CommandType);
            Assert.Equal(TCPCommandType.NextVideos, new TCPCommand("next").CommandType);
            Assert.Equal(TCPCommandType.PreviousVideos, new TCPCommand("prev").CommandType);
            Assert.Equal(TCPCommandType.ToggleSequence, new TCPCommand("toggleSequence").CommandType);
            Assert.Equal(TCPCommandType.StartSequence, new TCPCommand("startSequence").CommandType);
            Assert.Equal(TCPCommandType.StopSequence, new TCPCommand("stopSequence").CommandType);
            // Keywords match case-sensitively: "next" is NextVideos but "NEXT" is Unknown.
            Assert.Equal(TCPCommandType.Unknown, new TCPCommand("NEXT").CommandType);
        }

        [Fact]
        public void LayoutPairsSelectTheirGridViews()
        {
            // Each assignment to Command parses the new text, so one instance can be reused across
            // all the layouts below.
            TCPCommand cmd = new TCPCommand();
            cmd.Command = "layout=1x1";
            // A 1x1 layout selects the FullScreen view.
            Assert.Equal(GridViewType.FullScreen, cmd.GridView);
            cmd.Command = "layout=2x2";
            Assert.Equal(GridViewType.Grid_2x2, cmd.GridView);
            cmd.Command = "layout=3x3";
            Assert.Equal(GridViewType.Grid_3x3, cmd.GridView);
            cmd.Command = "layout=4x4";
            Assert.Equal(GridViewType.Grid_4x4, cmd.GridView);
            cmd.Command = "layout=3x2";
            Assert.Equal(GridViewType.Grid_3x2, cmd.GridView);

            // A pair with no grid view sets the counts and keeps the earlier view.
            cmd.Command = "layout=2x3";
            Assert.Equal(2, cmd.LayoutRows);
            Assert.Equal(3, cmd.LayoutCols);
            // GridView is updated only for the row and column pairs that have a view; 2x3 has
            // none, so the 3x2 view stays.
            Assert.Equal(GridViewType.Grid_3x2, cmd.GridView);

            // A value that is not a number changes neither count.
            cmd.Command = "layout=ax4";
            Assert.Equal(TCPCommandType.SelectLayout, cmd.CommandType);
            // Both numbers must parse before either count is stored: "ax4" fails on the rows and
            // also leaves the columns at 3 instead of 4.
            Assert.Equal(2, cmd.LayoutRows);
            Assert.Equal(3, cmd.LayoutCols);
            cmd.Command = "layout=3xb";
            Assert.Equal(2, cmd.LayoutRows);
            Assert.Equal(3, cmd.LayoutCols);
        }

        [Fact]
        public void MalformedValuesLeaveOrResetTheirFields()
        {
            TCPCommand cmd = new TCPCommand("camera=5 location=2");
            cmd.Command = "camera=7  location=3";
            // With two spaces between the parts, the text is still recognised as a camera command,
            // but neither number is taken, so the 5 and 2 from the first command remain.
            Assert.Equal(TCPCommandType.DisplayCamera, cmd.CommandType);
            Assert.Equal(5, cmd.CameraNumber);
            Assert.Equal(2, cmd.GridLocation);
            cmd.Command = "camera=7 loc";
            // A location part with no '=' value also leaves both numbers from the earlier command
            // unchanged.
            Assert.Equal(5, cmd.CameraNumber);
            Assert.Equal(2, cmd.GridLocation);

            cmd.Command = "fullscreen=abc";
            Assert.Equal(TCPCommandType.Fullscreen, cmd.CommandType);
            // Unlike the camera case, a fullscreen value that is not a number sets CameraNumber to
            // -1 rather than keeping 5.
            Assert.Equal(-1, cmd.CameraNumber);
        }

        [Fact]
        public void NullOrEmptyKeepsThePreviousCommand()
        {
            TCPCommand cmd = new TCPCommand("preset=Lobby");
            cmd.Command = null;
            // A null assignment is ignored, so the type and preset name from "preset=Lobby" are
            // kept.
            Assert.Equal(TCPCommandType.Preset, cmd.CommandType);
            Assert.Equal("Lobby", cmd.PresetName);
            cmd.Command = String.Empty;
            Assert.Equal(TCPCommandType.Preset, cmd.CommandType);
            Assert.Equal("Lobby", cmd.PresetName);
        }
    }
}
