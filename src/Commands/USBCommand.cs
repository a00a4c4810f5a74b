/*
 * Declares an empty command type with only a parameterless constructor.
 */
using System.IO.Ports;

namespace GallaRen.Commands
{
    public class USBCommand
    {
        public USBCommand()
        {

        }
    }
}
