/*
 * The application entry point. It records the executable's folder as the editor's application
 * directory, then loads plugins, then runs the main frmPernEdit window with the command-line
 * arguments. The static DockPanel property holds a docking panel that other code can read and set.
 */
using System;
using System.IO;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.ComponentModel.Design;
using PernEdit;

namespace PernEditor
{
    static class Program
    {
        private static DockPanel m_dockPanel;

        public static DockPanel DockPanel
        {
            get { return m_dockPanel; }
            set { m_dockPanel = value; }
        }



        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Set first, because later steps such as plugin loading and help lookup resolve their
            // paths against it.
            Editor.Instance.ApplicationDirectory = Path.GetDirectoryName(Path.GetFullPath(Application.ExecutablePath));
            PluginManager.RefreshPlugins();
            Application.Run(new frmPernEdit(args));
        }
    }
}
