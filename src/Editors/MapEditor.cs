/*
 * A dockable editor window for one map: a selector box draws and edits the map's active layer, and
 * a tab strip down the right side holds one tab per layer. Tabs are rebuilt from the map's layer
 * list whenever layers are added, deleted, reordered or renamed. Choosing a tab makes that layer
 * the map's active layer and hands it to the selector box. Focus, brush selection and tab changes
 * also set the global World.ActiveMap and World.ActiveBrush, so other tools follow whichever
 * editor the user is working in.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PernEdit.WorldEntities;
using WeifenLuo.WinFormsUI.Docking;
using PernEditor.EditorControllers;
using PernEdit;

namespace PernEditor.Editors
{
    public class MapEditor : DockContent 
    {
        /// <summary>
        /// The map being edited. It is shared with the selector box and, through World.ActiveMap,
        /// with the rest of the editor.
        /// </summary>
        private Map map;
        private System.ComponentModel.IContainer components;
        private PernEdit.SelectorBox selectorBox;
        /// <summary>
        /// Tabs are built in the same order as map.Layers, so a tab's index is also that layer's
        /// index in the list.
        /// </summary>
        private System.Windows.Forms.TabControl tabcntLayers;
        private System.Windows.Forms.ToolStripMenuItem miExport;
        public MapEditor(Map map)
        {
            // Controls must exist before the map and handlers are wired to them below.
            InitializeComponent();
            if (map == null)
            {
                // A null argument is replaced with a new map, so the editor always has a map to
                // edit.
                map = new Map("");
            }
            // Disposing the map closes this editor window.
            map.Disposing += new EventHandler(map_Disposing);
            this.map = map;


            this.selectorBox.Map = this.map;
            this.selectorBox.Stampers = PluginManager.BrushStampers;
            this.selectorBox.SelectionMade += new EventHandler(selectorBox_SelectionMade);
            this.selectorBox.GotFocus += new EventHandler(selectorBox_GotFocus);

            this.Text = this.map.Name;
            this.TabText = this.Text;
            map.PropertyChanged += new PropertyChangedEventHandler(map_PropertyChanged);

            // Builds the layer tabs only after every handler is attached, so the first build is
            // fully wired.
            this.RefreshLists();
        }

        void map_Disposing(object sender, EventArgs e)
        {
            this.Close();
        }
        private void map_OnNeedRefresh(object sender, EventArgs e)
        {
            this.RefreshLists();
            this.Refresh();
        }

        private void map_OnLayerChanged(object sender,PropertyChangedEventArgs e)
        {
            if(e.PropertyName=="Name")
            this.Refresh();
        }

        #region Map Event Handlers
        private void map_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Structural changes rebuild every tab. A change of active layer only moves the tab
            // selection, and a rename only updates the captions.
            if (e.PropertyName == "LayerOrder" || e.PropertyName == "LayerDeleted" || e.PropertyName == "LayerAdded")
                this.RefreshLists();
            else if (e.PropertyName == "ActiveLayer")
            {
                // IndexOf returns -1 when the active layer is not in the list, which leaves no tab
                // selected.
                if (this.map.ActiveLayer != null && this.map.Layers != null)
                    this.tabcntLayers.SelectedIndex = this.map.Layers.IndexOf(this.map.ActiveLayer);
            }
            else if (e.PropertyName == "Name")
            {
                this.Text = map.Name;
                this.TabText = map.Name;
                this.Refresh();
            }
        }
        private void map_MapChanged()
        {

        }
        #endregion

        #region SelectorBox Event Handlers
        private void selectorBox_GotFocus(object sender, EventArgs e)
        {
            // Focus on the drawing surface makes this map the global active map, the same as focus
            // on the window itself.
            World.ActiveMap = this.map;
        }

        private void selectorBox_SelectionMade(object sender, EventArgs e)
        {
            // The selection made in the box becomes the global brush used by other tools.
            World.ActiveBrush = (sender as SelectorBox).Brush;

        }
        #endregion
        protected override void OnGotFocus(EventArgs e)
        {
            World.ActiveMap = this.map;
            base.OnGotFocus(e); 
        }
        public void RefreshLists()
        {
            // Rebuilding tabs after the editor is disposed would touch disposed controls.
            if(IsDisposed)
                return;
            // The old pages are disposed before the collection is cleared and rebuilt.
            foreach (TabPage TP in tabcntLayers.TabPages)
            {
                TP.Dispose();
            }

            this.tabcntLayers.TabPages.Clear();
            foreach (Layer currentlayer in this.map.Layers)
            {
                TabPage newpage = new TabPage(currentlayer.ToString());
                newpage.Text = currentlayer.Name;
                newpage.BackColor = Color.DarkGray;
                newpage.ForeColor = Color.White;
                this.tabcntLayers.TabPages.Add(newpage);
                // Removing the handler before adding it keeps each layer at one subscription,
                // however many times the list is rebuilt.
                currentlayer.PropertyChanged -= new PropertyChangedEventHandler(layer_PropertyChanged);
                currentlayer.PropertyChanged += new PropertyChangedEventHandler(layer_PropertyChanged);
            }

            // With no active layer, the last layer is chosen. For example, with 3 layers and none
            // active, Layers[2] becomes active and its tab, index 2, is selected.
            if (this.map.ActiveLayer == null && this.map.Layers.Count > 0)
            {
                this.map.ActiveLayer = this.map.Layers[this.map.Layers.Count-1];
            }

            if (this.map.ActiveLayer != null)
            {
                this.tabcntLayers.SelectedIndex = this.map.Layers.IndexOf(this.map.ActiveLayer);
                // Selecting the tab that is already selected raises no SelectedIndexChanged, so
                // the selector is pointed at the active layer here as well.
                this.selectorBox.Layer = this.map.ActiveLayer;
            }

            this.Refresh();
        }

        private void layer_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A layer rename rebuilds every tab so the tab captions match the layer names.
            if (e.PropertyName == "Name")
            {
                this.RefreshLists();
            }
        }

       


        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Toggle Visibility
            if(e.KeyData==Keys.D1&&this.map.Layers.Count>0) this.map.Layers[0].Visible=!this.map.Layers[0].Visible;
            if(e.KeyData==Keys.D2&&this.map.Layers.Count>1) this.map.Layers[1].Visible=!this.map.Layers[1].Visible;
            if(e.KeyData==Keys.D3&&this.map.Layers.Count>2) this.map.Layers[2].Visible=!this.map.Layers[2].Visible;
            if(e.KeyData==Keys.D4&&this.map.Layers.Count>3) this.map.Layers[3].Visible=!this.map.Layers[3].Visible;
            if(e.KeyData==Keys.D5&&this.map.Layers.Count>4) this.map.Layers[4].Visible=!this.map.Layers[4].Visible;
            if(e.KeyData==Keys.D6&&this.map.Layers.Count>5) this.map.Layers[5].Visible=!this.map.Layers[5].Visible;
            if(e.KeyData==Keys.D7&&this.map.Layers.Count>6) this.map.Layers[6].Visible=!this.map.Layers[6].Visible;
            if(e.KeyData==Keys.D8&&this.map.Layers.Count>7) this.map.Layers[7].Visible=!this.map.Layers[7].Visible;

            base.OnKeyDown(e);
        }

        private void tabcntLayers_SelectedIndexChanged(object sender, EventArgs e)
        {
            World.ActiveMap = this.map;
            // SelectedIndex is -1 when there are no tabs. The active layer is then left as it is,
            // but the selector box is still pointed at it.
            if (this.tabcntLayers.SelectedIndex >= 0)
            {
                this.map.ActiveLayer = this.map.Layers[this.tabcntLayers.SelectedIndex];
            }
            this.selectorBox.Layer = this.map.ActiveLayer;
        }

        private void miExport_Click(object sender, EventArgs e)
        {
            // The map goes to the exporter that PluginManager currently holds as its default. This
            // handler runs from the Export item on the tab's context menu.
            PluginManager.DefaultMapExporter.Export(this.map);
        }

        private void MapEditor_DockStateChanged(object sender, EventArgs e)
        {
            // A floated editor's host form is made sizable so the floating window can be resized.
            if (this.DockState == DockState.Float)
            {
                this.FloatPane.FindForm().FormBorderStyle = FormBorderStyle.Sizable;

            }
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // The map and its layers outlive a closed editor, so their handlers are removed.
                map.Disposing -= new EventHandler(map_Disposing);
                map.PropertyChanged -= new PropertyChangedEventHandler(map_PropertyChanged);
                // Removes the handler that RefreshLists attached from each layer currently in the
                // map.
                foreach (Layer layer in map.Layers)
                    layer.PropertyChanged -= new PropertyChangedEventHandler(layer_PropertyChanged);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapEditor));
            this.tabcntLayers = new System.Windows.Forms.TabControl();
            this.miExport = new System.Windows.Forms.ToolStripMenuItem();
            this.selectorBox = new PernEdit.SelectorBox();
            this.SuspendLayout();
            // 
            // tabcntLayers
            // 
            this.tabcntLayers.Alignment = System.Windows.Forms.TabAlignment.Right;
            this.tabcntLayers.Dock = System.Windows.Forms.DockStyle.Right;
            this.tabcntLayers.Location = new System.Drawing.Point(267, 0);
            this.tabcntLayers.Multiline = true;
            this.tabcntLayers.Name = "tabcntLayers";
            this.tabcntLayers.SelectedIndex = 0;
            this.tabcntLayers.Size = new System.Drawing.Size(25, 273);
            this.tabcntLayers.TabIndex = 1;
            this.tabcntLayers.SelectedIndexChanged += new System.EventHandler(this.tabcntLayers_SelectedIndexChanged);
            // 
            // miExport
            // 
            this.miExport.Name = "miExport";
            this.miExport.Size = new System.Drawing.Size(152, 22);
            this.miExport.Text = "Export";
            this.miExport.Click += new System.EventHandler(this.miExport_Click);
            this.TabPageContextMenuStrip = new System.Windows.Forms.ContextMenuStrip();
            this.TabPageContextMenuStrip.Items.Add(this.miExport);
            // 
            // selectorBox
            // 
            this.selectorBox.AllowBrushStamping = true;
            this.selectorBox.AllowDrop = true;
            this.selectorBox.AllowLayerResizing = false;
            this.selectorBox.BackColor = System.Drawing.Color.Black;
            this.selectorBox.Brush = null;
            this.selectorBox.CurrentBitmap = ((System.Drawing.Bitmap)(resources.GetObject("selectorBox.CurrentBitmap")));
            this.selectorBox.Cursor = System.Windows.Forms.Cursors.Cross;
            this.selectorBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selectorBox.EditableLayer = true;
            this.selectorBox.Layer = null;
            this.selectorBox.Location = new System.Drawing.Point(0, 0);
            this.selectorBox.Map = null;
            this.selectorBox.Name = "selectorBox";
            this.selectorBox.RenderBrush = false;
            this.selectorBox.Scroll = new System.Drawing.Point(0, -23);
            this.selectorBox.SelectionBox = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.selectorBox.ShowGrid = false;
            this.selectorBox.Size = new System.Drawing.Size(292, 273);
            this.selectorBox.TabIndex = 0;
            this.selectorBox.Text = "selectorBox1";
            this.selectorBox.TileSet = null;
            this.selectorBox.TileSize = new System.Drawing.Size(8, 8);
            this.selectorBox.UseActiveBrush = true;
            // 
            // MapEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this.tabcntLayers);
            this.Controls.Add(this.selectorBox);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "MapEditor";
            this.TabText = "MapEditor";
            this.Text = "MapEditor";
            this.DockStateChanged += new System.EventHandler(this.MapEditor_DockStateChanged);
            this.ResumeLayout(false);

        }
        #endregion


    }
}
