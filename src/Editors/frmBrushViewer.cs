/*
 * Docked panel that shows the active brush's image. It shows the brush on load when one exists,
 * then follows the World's static brush events, which the constructor subscribes to and Dispose
 * unsubscribes from.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using PernEdit.Plugin;
using PernEdit.CustomControl;
using PernEdit.WorldEntities;

namespace PernEditor.Editors {
    public partial class frmBrushViewer : DockContent {
        public frmBrushViewer() {
            InitializeComponent();
            World.BrushChanged += new UpdateMap(World_BrushChanged);
            World.NewNamedBrush += new UpdateMap(World_NewNamedBrush);
        }

        /// <summary>
        /// The World handlers are removed when this form is disposed.
        /// </summary>
        void World_NewNamedBrush() {
            // Returns before touching any control if the form is already disposed.
            if (IsDisposed) return;
            flpBrushes.Controls.Clear();
        }

        void World_BrushChanged() {
            if (IsDisposed) return;
            // Redraws the preview from the brush layer on every brush change reported by the
            // World.
            pbActiveBrush.Image = World.ActiveBrush.BrushLayer.GetBitmap();
        }

        void frmBrushViewer_Load(object sender, EventArgs e) {
            if (World.ActiveBrush != null)
                pbActiveBrush.Image = World.ActiveBrush.BrushBitmap;
            
        }
    }
}
