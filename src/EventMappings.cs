/*
 * Maps event names to command strings read from USBCommands.xml in an EventMappings folder under
 * the current working directory. The constructor loads the file once. After that,
 * getCommandFromEvent translates an event through the dictionary and hands back the event text
 * unchanged when no entry matches. A missing folder leaves the dictionary empty, so every event
 * then passes through as itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;

namespace GallaRen
{
    class EventMappings
    {
        // The prefix in the top option line of the ControlForm, EventMappings.txt file.
        public const string EVENT_RULES_NAME = "rulesname=";

        // This should never change unless a major change in the architecture occurs.
        public const string EVENT_MAPPINGS_DIRECTORY = "\\EventMappings";

        // These names much match EXACTLY the event names in the EventMappings.txt files.
        public const string SELECT_LAYOUT_FULLSCREEN_EVENT_NAME = "SelectLayoutFullscreen";
        public const string SELECT_LAYOUT_2x2_EVENT_NAME = "SelectLayout2x2";
        public const string SELECT_LAYOUT_3x2_EVENT_NAME = "SelectLayout3x2";
        public const string SELECT_LAYOUT_3x3_EVENT_NAME = "SelectLayout3x3";
        public const string SELECT_CAMERA_EVENT_NAME = "SelectCamera";

        private const string eventMappingFile = "USBCommands.xml";
        /// <summary>
        /// Maps event name to command text and is filled only by readFile during construction; keys
        /// are compared case-sensitively.
        /// </summary>
        private Dictionary<string, string> mapping;

        public EventMappings()
        {
            mapping = new Dictionary<string,string>();

            DirectoryInfo dir = new DirectoryInfo(Environment.CurrentDirectory + EVENT_MAPPINGS_DIRECTORY);
            System.Diagnostics.Debug.WriteLine(String.Format("Reading Event Mappings from directory: {0}", dir.FullName));
            if (dir.Exists)
            {
                // Only the folder is checked; if the file itself is missing, the exception from
                // XmlDocument.Load leaves the constructor.
                readFile(dir.FullName + "\\" + eventMappingFile);
            }
            else
            {
                System.Diagnostics.Debug.WriteLine(String.Format("Directory does not exist: {0}", dir.FullName));
            }
        }

        private void readFile(String filename)
        {
            System.Diagnostics.Debug.WriteLine(String.Format("Reading file: {0}", filename));
            XmlDocument doc = new XmlDocument();
            // With no resolver, external resources such as DTDs referenced by the document are not
            // fetched.
            doc.XmlResolver = null;
            doc.Load(filename);

            // Reads every mapping element directly under a root element named root, each expected
            // to hold event and command child elements.
            XmlNodeList nodes = doc.DocumentElement.SelectNodes("/root/mapping");
            foreach (XmlNode node in nodes)
            {
                String eventName = node.SelectSingleNode("event").InnerText;
                String usbCommand = node.SelectSingleNode("command").InnerText;
                if (usbCommand != null && eventName != null)
                {
                    // Add throws on a repeated event name, which ends the load with that
                    // exception.
                    mapping.Add(eventName, usbCommand);
                }
            }
        }

        public String parseEventName(String eventMessage)
        {
            return eventMessage;
        }

        /// <summary>
        /// Returns the command mapped to the given event, or the event itself if no mapping exists.
        /// </summary>
        /// <returns></returns>
        public String getCommandFromEvent(String eventMessage)
        {   
            String retVal = eventMessage;
            try
            {
                // A null event skips the lookup, since the dictionary rejects null keys, and null
                // is returned.
                if (eventMessage != null)
                {
                    retVal = mapping[eventMessage];
                }
            }
            catch (KeyNotFoundException)
            {
                System.Diagnostics.Debug.WriteLine(String.Format("KeyNotFoundException: Could not find event '{0}' in the event mappings", eventMessage));
            }

            return retVal;
        }

    }
}
