/*
 * Parses a command string into a command type and, for some types, numeric or text arguments that
 * callers read back through read-only properties. Assigning Command, directly or through the
 * string constructor, runs parseCommand at once, so every assignment re-parses. Commands with
 * arguments (layout, camera, fullscreen, preset) are matched by prefix and the rest by exact,
 * case-sensitive text, and anything else becomes Unknown. Only the fields of the matched branch
 * are written, so values from an earlier command stay in place until a later command overwrites
 * them.
 */
using System;

namespace GallaRen.Commands
{
    public class TCPCommand
    {
        /// <summary>
        /// Split characters: 'x' separates rows from columns in a layout code, and a space
        /// separates the camera number from the location part of a camera command.
        /// </summary>
        public char[] LAYOUT_SEPARATOR = "x".ToCharArray();
        public char[] SPACE_SEPARATOR = " ".ToCharArray();

        public const string LAYOUT_PROPERTY = "layout=";
        public const string DISPLAY_CAMERA_PROPERTY = "camera=";
        public const string LOCATION_PROPERTY = "location=";
        public const string FULLSCREEN_PROPERTY = "fullscreen=";
        public const string TOGGLE_FRAME_PROPERTY = "toggleframe";
        public const string MINIMIZE_TO_TRAY_PROPERTY = "minimize";
        public const string RESTORE_FROM_TRAY_PROPERTY = "restore";
        public const string NEXT_VIDEOS_PROPERTY = "next";
        public const string PREV_VIDEOS_PROPERTY = "prev";
        public const String PRESET = "preset=";
        public const String TOGGLE_SEQUENCE_PROPERTY = "toggleSequence";
        public const String START_SEQUENCE_PROPERTY = "startSequence";
        public const String STOP_SEQUENCE_PROPERTY = "stopSequence";

        public const String ROWS_PLACEHOLDER = "[rows]";
        public const String COLS_PLACEHOLDER = "[cols]";
        public const String CAMERA_NUMBER_PLACEHOLDER = "[cameraNumber]";
        public const String GRID_LOCATION_PLACEHOLDER = "[gridLocation]";

        /// <summary>
        /// Raw text last assigned; the fields below are derived from it by parseCommand.
        /// </summary>
        private string command;
        private TCPCommandType commandType;
        /// <summary>
        /// Set only for the five layouts recognized in parseCommand; other row and column pairs
        /// leave it as it was.
        /// </summary>
        private GridViewType gridView;
        private int layoutRows, layoutCols;
        /// <summary>
        /// Written by both the camera and the fullscreen branches; fullscreen sets it to -1 when
        /// its number cannot be parsed.
        /// </summary>
        private int cameraNumber;
        private int gridLocation;
        private String presetName;

        /// <summary>
        /// Leaves Command null and every parsed field at its default value until Command is
        /// assigned.
        /// </summary>
        public TCPCommand()
        {
        }

        public TCPCommand(string command)
        {
            this.Command = command;
        }


        public String Command
        {
            get { return command; }
            set 
            { 
                command = value;
                parseCommand(command);
            }
        }

        public TCPCommandType CommandType
        {
            get { return commandType; }
        }

        public GridViewType GridView
        {
            get { return gridView; }
        }

        public int LayoutRows
        {
            get { return layoutRows; }
        }

        public int LayoutCols
        {
            get { return layoutCols; }
        }

        public int CameraNumber
        {
            get { return cameraNumber; }
        }

        public int GridLocation
        {
            get { return gridLocation; }
        }

        public String PresetName
        {
            get { return presetName; }
        }

        /// <summary>
        /// Tests prefixes and exact words in a fixed order, and the first match wins. A null or
        /// empty string returns before anything changes, so the command type and all arguments keep
        /// their earlier values.
        /// </summary>
        private void parseCommand(string cmd)
        {
            if (String.IsNullOrEmpty(cmd))
                return;

            if (cmd.StartsWith(LAYOUT_PROPERTY))
            {
                this.commandType = TCPCommandType.SelectLayout;
                string layoutCode = cmd.Substring(LAYOUT_PROPERTY.Length);
                if (!String.IsNullOrEmpty(layoutCode))
                {
                    // For example "layout=3x2" leaves "3x2", which splits into "3" and "2". Any
                    // code without exactly one 'x', such as "3x2x1" or "32", is ignored and sets
                    // no counts.
                    String[] layoutNumbers = layoutCode.Split(LAYOUT_SEPARATOR);
                    if (layoutNumbers.Length == 2)
                    {
                        try
                        {
                            // Convert.ToInt16 throws on text that is not a number or exceeds the
                            // Int16 range, which the catch below swallows. Both values are parsed
                            // before either count changes.
                            int rows = Convert.ToInt16(layoutNumbers[0]);
                            this.layoutCols = Convert.ToInt16(layoutNumbers[1]);
                            this.layoutRows = rows;

                            // Only 1x1, 2x2, 3x2, 3x3 and 4x4 map to a grid view; a pair such as
                            // 4x3 still updates the row and column counts but keeps the previous
                            // grid view.
                            if (layoutRows == 1 && layoutCols == 1)
                                this.gridView = GridViewType.FullScreen;
                            else if (layoutRows == 2 && layoutCols == 2)
                                this.gridView = GridViewType.Grid_2x2;
                            else if (layoutRows == 3 && layoutCols == 2)
                                this.gridView = GridViewType.Grid_3x2;
                            else if (layoutRows == 3 && layoutCols == 3)
                                this.gridView = GridViewType.Grid_3x3;
                            else if (layoutRows == 4 && layoutCols == 4)
                                this.gridView = GridViewType.Grid_4x4;
                        }
                        catch
                        {
                            System.Diagnostics.Debug.WriteLine("Error determining the number of rows and columns in the SelectLayout command.");
                        }

                    }
                }
            }
            else if (cmd.StartsWith(DISPLAY_CAMERA_PROPERTY))
            {
                this.commandType = TCPCommandType.DisplayCamera;

                string displayCamCode = cmd.Substring(DISPLAY_CAMERA_PROPERTY.Length);
                if (!String.IsNullOrEmpty(displayCamCode))
                {
                    // For example "camera=5 location=2" splits into "5" and "location=2", giving
                    // camera 5 at location 2. A second space, even a doubled one, yields more than
                    // two parts, so the command keeps only its type.
                    String[] displayCamVals = displayCamCode.Split(SPACE_SEPARATOR);
                    if (displayCamVals.Length == 2)
                    {
                        try
                        {
                            int camera = Convert.ToInt16(displayCamVals[0]);
                            // The "location=" prefix is skipped by length only and its text is not
                            // checked, so "5 xxxxxxxxx2" also yields location 2. A second part
                            // shorter than the prefix throws and is caught before the camera
                            // number changes.
                            gridLocation = Convert.ToInt16(displayCamVals[1].Substring(TCPCommand.LOCATION_PROPERTY.Length));
                            cameraNumber = camera;
                        }
                        catch
                        {
                            System.Diagnostics.Debug.Write("Error determining the camera number and grid location in the DisplayCamera command.");
                        }
                    }
                }
            }
            else if (cmd.StartsWith(FULLSCREEN_PROPERTY))
            {
                this.commandType = TCPCommandType.Fullscreen;
                String fullscreenCamStr = cmd.Substring(FULLSCREEN_PROPERTY.Length);
                // Reset first so that a failed parse, such as "fullscreen=" or "fullscreen=abc",
                // leaves -1 rather than an earlier camera number; "fullscreen=3" gives 3.
                cameraNumber = -1;
                try
                {
                    cameraNumber = Convert.ToInt16(fullscreenCamStr);
                }
                catch
                {
                    System.Diagnostics.Debug.Write("Error determining the camera number in the Fullscreen command.");
                }
            }
            else if (cmd.StartsWith(PRESET))
            {
                this.commandType = TCPCommandType.Preset;
                // Takes the rest of the text verbatim, so "preset=" gives an empty name, and no
                // trimming or validation happens here.
                presetName = cmd.Substring(PRESET.Length);
            }
            else if (cmd.Equals(TOGGLE_FRAME_PROPERTY))
            {
                this.commandType = TCPCommandType.ToggleFrame;
            }
            else if (cmd.Equals(MINIMIZE_TO_TRAY_PROPERTY))
            {
                this.commandType = TCPCommandType.MinimizeToTray;
            }
            else if (cmd.Equals(RESTORE_FROM_TRAY_PROPERTY))
            {
                this.commandType = TCPCommandType.RestoreFromTray;
            }
            else if (cmd.Equals(NEXT_VIDEOS_PROPERTY))
            {
                this.commandType = TCPCommandType.NextVideos;
            }
            else if (cmd.Equals(PREV_VIDEOS_PROPERTY))
            {
                this.commandType = TCPCommandType.PreviousVideos;
            }
            else if (cmd.Equals(TOGGLE_SEQUENCE_PROPERTY))
            {
                this.commandType = TCPCommandType.ToggleSequence;
            }
            else if (cmd.Equals(START_SEQUENCE_PROPERTY))
            {
                this.commandType = TCPCommandType.StartSequence;
            }
            else if (cmd.Equals(STOP_SEQUENCE_PROPERTY))
            {
                this.commandType = TCPCommandType.StopSequence;
            }
            else
            {
                this.commandType = TCPCommandType.Unknown;
            }
        }

    }
}
