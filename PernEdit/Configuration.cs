/*
 * Holds two editor settings and moves them to and from an XML file with XmlSerializer. Load gives
 * a fresh default object when the file is absent, and Save writes the current values back to the
 * same kind of file.
 */
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace PernEdit
{
    /// <summary>
    /// The editor's settings, kept as XML in the application directory.
    /// </summary>
    public class Configuration
    {
        /// <summary>
        /// The defaults that Load returns when no file exists: no tile editing program set, and
        /// help shown at startup.
        /// </summary>
        private string tileEditApplication = "";
        private bool showHelpOnStartup = true;

        /// <summary>
        /// PropertyGrid shows this text when the property is selected.
        /// </summary>
        [Description("The graphics program that Edit Tileset starts with the tile set's file.")]
        public string TileEditApplication
        {
            get { return tileEditApplication; }
            set { tileEditApplication = value; }
        }

        [Description("Shows the help window each time the editor starts.")]
        public bool ShowHelpOnStartup
        {
            get { return showHelpOnStartup; }
            set { showHelpOnStartup = value; }
        }

        /// <summary>
        /// Reads the file, or gives the defaults while nothing is saved yet.
        /// </summary>
        public static Configuration Load(string fileName)
        {
            if (!File.Exists(fileName))
                return new Configuration();
            // XmlSerializer fills only the public read/write properties, so the private fields are
            // set through their setters.
            using (Stream stream = File.OpenRead(fileName))
                return (Configuration)new XmlSerializer(typeof(Configuration)).Deserialize(stream);
        }

        public void Save(string fileName)
        {
            // File.Create overwrites any existing file, so the saved settings replace the old ones
            // completely.
            using (Stream stream = File.Create(fileName))
                new XmlSerializer(typeof(Configuration)).Serialize(stream, this);
        }
    }
}
