/*
 * A renderable plugin that wraps the world explorer form. OnLoad builds the form for the given
 * editor and hooks the world's new-map and new-tile-set events, so the form's tree is rebuilt
 * whenever either one fires.
 */
using System;
using PernEdit.Plugin;
using System.Windows.Forms;
using PernEdit;
using PernEdit.WorldEntities;

namespace PernEditor.Editors
{
    public class WorldExplorer : IRenderablePlugin
    {
        #region IRenderablePlugin Members
        private frmWorldExplorer worldExplorer;
        private Editor editor;
        Form parent;
        /// <summary>
        /// Returns null until OnLoad has created the form.
        /// </summary>
        public Form MainForm
        {
            get { return worldExplorer; }
        }

        public event PernEdit.Plugin.MapUpdated MapUpdated;

        #endregion
        #region IPlugin Members

        public void OnLoad(Editor editor, Form Parent)
        {
            this.editor = editor;
            worldExplorer = new frmWorldExplorer(editor);
            this.parent = Parent;
            World.NewMap += new UpdateMap(WorldChanged);
            World.NewTileSet += new UpdateMap(WorldChanged);
        }

        private void WorldChanged()
        {
            worldExplorer.RefreshTree();
        }
        /// <summary>
        /// Renderable is what makes PluginManager file this plugin under Renderables and list it in
        /// the view menu.
        /// </summary>
        public PernEdit.Plugin.PluginType Type
        {
            get { return PernEdit.Plugin.PluginType.Renderable; }
        }

        public string Name
        {
            get { return "World Explorer"; }
        }


        public Guid ID
        {
            // PluginManager drops any later plugin whose ID matches one already registered, so
            // this value has to stay fixed and unique.
            get { return new Guid("C67F65C1-84FF-4ef4-9A73-C0819BA1473F"); }
        }

        public string Version
        {
            get { return "1.0.0.0"; }
        }


        #endregion
        #region object Members

        public override string ToString()
        {
            return Name;
        }

        #endregion
    }
}
