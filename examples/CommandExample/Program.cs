/*
 * Each command-line argument is turned into an event name, then into command text, which is stored
 * on one shared TCPCommand whose fields are printed.
 */
using System;
using GallaRen.Commands;

namespace GallaRen.Examples
{
    /// <summary>
    /// Maps each argument through EventMappings, parses the result as a TCPCommand and prints it.
    /// </summary>
    class Program
    {
        static void Main(String[] args)
        {
            EventMappings mappings = new EventMappings();
            // One TCPCommand is reused for every argument, and each pass overwrites its Command
            // before printing.
            TCPCommand command = new TCPCommand();
            foreach (String argument in args)
            {
                // The argument is first parsed into an event name, and that name is then looked up
                // for its command text.
                command.Command = mappings.getCommandFromEvent(mappings.parseEventName(argument));
                Console.WriteLine("{0} -> '{1}': {2} rows={3} cols={4} view={5} camera={6} location={7} preset={8}",
                    argument, command.Command, command.CommandType, command.LayoutRows, command.LayoutCols,
                    command.GridView, command.CameraNumber, command.GridLocation, command.PresetName);
            }
        }
    }
}
