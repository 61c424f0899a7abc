using System;
using System.IO;
using PernEdit.WorldEntities;

namespace PernEdit
{
    /// <summary>
    /// The one editor of the program: where it runs from, its saved configuration and the world
    /// being edited.
    /// </summary>
    public class Editor
    {
        private static Editor instance = new Editor();
        private const string ConfigFileName = "Config.xml";
        private string applicationDirectory;
        private Configuration config;
        private World world;

        /// <summary>
        /// Raised each time a world is set, so views of the old world can rebuild.
        /// </summary>
        public static event EventHandler OnNewWorld;

        public static Editor Instance
        {
            get { return instance; }
        }

        public string ApplicationDirectory
        {
            get { return applicationDirectory; }
            set { applicationDirectory = value; }
        }

        /// <summary>
        /// Read from the application directory on first use; SaveConfig writes it back.
        /// </summary>
        public Configuration Config
        {
            get
            {
                if (config == null)
                    config = Configuration.Load(GetPathFromRelative(ConfigFileName));
                return config;
            }
        }

        public World World
        {
            get { return world; }
            set
            {
                world = value;
                if (OnNewWorld != null)
                    OnNewWorld(this, EventArgs.Empty);
            }
        }

        public void SaveConfig()
        {
            Config.Save(GetPathFromRelative(ConfigFileName));
        }

        /// <summary>
        /// Turns a path relative to the application directory, written with either separator,
        /// into an absolute path.
        /// </summary>
        public static string GetPathFromRelative(string relativePath)
        {
            return Path.Combine(Instance.ApplicationDirectory, relativePath.Replace('\\', Path.DirectorySeparatorChar));
        }
    }
}
