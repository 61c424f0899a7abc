/*
 * Shows the editor's current world as a tree: a root node with a Maps group and a Tile Sets group,
 * whose item nodes carry their Map or TileSet in Tag. RefreshTree rebuilds the whole tree from
 * Editor.Instance.World on load, on a new world, when a map is disposed and after a tile set
 * deletion, first unhooking the map handlers it hooked before. Selecting a node swaps in a context
 * menu chosen by the node's Tag or group text, and the menu handlers act on the selected node's
 * Tag. Label edits are written to the item's Name.
 */
using System;
using System.Windows.Forms;
using PernEdit;
using PernEdit.WorldEntities;
using System.ComponentModel;
using System.Drawing;

namespace PernEditor.EditorControllers
{
	public class WorldExplorerController : UserControl
	{
		private System.ComponentModel.IContainer components;
		private TreeView tvWorld;
		private Editor editor;
		private MenuItem export;
		private MenuItem newLayer;
		private MenuItem newMap;
		private MenuItem deleteMap;
		private MenuItem deleteTileset;
		private MenuItem reloadTileset;
		private MenuItem editTileset;
		private MenuItem newTileset;

		/// <summary>
		/// Menu groups for each kind of node; the same MenuItem objects are shared between arrays
		/// (export is in all five), and BeforeSelect builds a new ContextMenu from one array on
		/// each selection.
		/// </summary>
		private MenuItem[] mapContextMenu = new MenuItem[3];
		private MenuItem[] mapsContextMenu = new MenuItem[2];
		private MenuItem[] worldContextMenu = new MenuItem[3];
		private MenuItem[] tilesetContextMenu = new MenuItem[4];
		private MenuItem[] tilesetsContextMenu = new MenuItem[2];

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null)
			{
				components.Dispose();
			}
			// Editor.OnNewWorld is reached through the type, so it is static; without this removal
			// it would keep a reference to this control and still call RefreshTree on it.
			Editor.OnNewWorld -= new EventHandler(Editor_OnNewWorld);
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent() {
			this.tvWorld = new System.Windows.Forms.TreeView();
			this.SuspendLayout();
			// 
			// tvWorld
			// 
			this.tvWorld.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.tvWorld.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tvWorld.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvWorld.ForeColor = System.Drawing.Color.White;
			this.tvWorld.Location = new System.Drawing.Point(0, 0);
			this.tvWorld.Name = "tvWorld";
			this.tvWorld.Scrollable = false;
			this.tvWorld.Size = new System.Drawing.Size(157, 406);
			this.tvWorld.TabIndex = 0;
			this.tvWorld.AfterLabelEdit += new NodeLabelEditEventHandler(tvWorld_AfterLabelEdit);
			this.tvWorld.NodeMouseClick += new TreeNodeMouseClickEventHandler(tvWorld_NodeMouseClick);
			this.tvWorld.MouseDown += new MouseEventHandler(tvWorld_MouseDown);
			this.tvWorld.BeforeSelect += new TreeViewCancelEventHandler(tvWorld_BeforeSelect);
			// 
			// WorldExplorerController
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tvWorld);
			this.Name = "WorldExplorerController";
			this.Size = new System.Drawing.Size(157, 406);
			this.ResumeLayout(false);

		}
		#endregion

		public WorldExplorerController(Editor editor)
		{
			this.editor = editor;
			InitializeComponent();
			Editor.OnNewWorld += new EventHandler(Editor_OnNewWorld);
			tvWorld.NodeMouseDoubleClick +=new TreeNodeMouseClickEventHandler(tvWorld_NodeMouseDoubleClick);

			this.export = new MenuItem("Export",new EventHandler(on_export));
			this.deleteTileset = new MenuItem("Delete", new EventHandler(on_deleteTileset));
			this.reloadTileset = new MenuItem("Reload", new EventHandler(on_reloadTileset));
			this.newLayer = new MenuItem("New Layer", new EventHandler(on_newLayer));
			this.newMap = new MenuItem("New Map", new EventHandler(on_newMap));
			this.deleteMap = new MenuItem("Delete", new EventHandler(on_deleteMap));
			this.newTileset = new MenuItem("New Tileset", new EventHandler(on_newTileset));
			this.editTileset = new MenuItem("Edit Tileset", new EventHandler(on_editTileset));
		
			this.mapContextMenu[0] = newLayer;
			this.mapContextMenu[1] = this.export;
			this.mapContextMenu[2] = deleteMap;

			this.mapsContextMenu[0] = this.newMap;
			this.mapsContextMenu[1] = this.export;

			this.worldContextMenu[0] = this.newMap;
			this.worldContextMenu[1] = this.newTileset;
			this.worldContextMenu[2] = this.export;

			this.tilesetContextMenu[0] = this.export;
			this.tilesetContextMenu[1] = this.deleteTileset;
			this.tilesetContextMenu[2] = this.reloadTileset;
			this.tilesetContextMenu[3] = this.editTileset;

			this.tilesetsContextMenu[0] = this.newTileset;
			this.tilesetsContextMenu[1] = this.export;


			// The order in which the five images are added fixes the ImageIndex values RefreshTree
			// uses: 0 world, 1 map, 2 maps folder, 3 tile set, 4 tile sets folder. The paths are
			// relative, so they resolve against the working directory.
			this.tvWorld.ImageList = new ImageList();
			this.tvWorld.ImageList.ImageSize = new System.Drawing.Size(24, 24);

			Bitmap worldImage = new Bitmap("Cursors/world.png");
			Bitmap mapImage = new Bitmap("Cursors/map.bmp");
			Bitmap mapFolder = new Bitmap("Cursors/map_folder.png");
			Bitmap tileImage = new Bitmap("Cursors/tileset.bmp");
			Bitmap tilesetfolder = new Bitmap("Cursors/tile_folder.png");

			this.tvWorld.ImageList.Images.Add(worldImage);
			this.tvWorld.ImageList.Images.Add(mapImage);
			this.tvWorld.ImageList.Images.Add(mapFolder);
			this.tvWorld.ImageList.Images.Add(tileImage);
			this.tvWorld.ImageList.Images.Add(tilesetfolder);

			// Until a node is selected, the world menu is the one shown.
			this.ContextMenu = new ContextMenu(worldContextMenu);
		}


		private void on_export(object sender, System.EventArgs e) {
			MessageBox.Show("Only supported from file->export currently");
		}
	
		private void on_newLayer(object sender, System.EventArgs e) {
			// The as-cast gives null on the root and group nodes, whose Tag is empty, so the item
			// then does nothing.
			Map map = this.tvWorld.SelectedNode.Tag as Map;
			if (map == null) {
				return;
			}

			map.AddLayer(PluginManager.Creator.CreateNewLayer());
		}

		private void on_deleteMap(object sender, System.EventArgs e) {
			Map map = this.tvWorld.SelectedNode.Tag as Map;
			if (map == null) {
				return;
			}

			DialogResult result = MessageBox.Show("Delete " + map.Name + "?", "Cannot be undone", MessageBoxButtons.OKCancel);
			if (result == DialogResult.OK) {
				Editor.Instance.World.DeleteMap(map);
			}
		}

		private void on_deleteTileset(object sender, System.EventArgs e) {
			TileSet set = this.tvWorld.SelectedNode.Tag as TileSet;
			if (set == null) {
				return;
			}
			DialogResult result = MessageBox.Show("Delete " + set.Name + "?", "Cannot be undone", MessageBoxButtons.OKCancel);
			if (result == DialogResult.OK) {
				Editor.Instance.World.DeleteTileset(set);
			}
			// The tree is rebuilt whether or not the deletion was confirmed.
			RefreshTree();
		}
		
		private void on_reloadTileset(object sender, System.EventArgs e) {
			TileSet set = this.tvWorld.SelectedNode.Tag as TileSet;
			if (set == null) {
				return;
			}
			set.Reload();
		}

		private void on_editTileset(object sender, System.EventArgs e) {
			TileSet set = this.tvWorld.SelectedNode.Tag as TileSet;
			
			if (set == null) {
				return;
			}

			// The path to the graphics program is asked for only while the config holds none; once
			// chosen it is kept in Editor.Instance.Config and reused.
			if (string.IsNullOrEmpty(Editor.Instance.Config.TileEditApplication)) {
				MessageBox.Show("Please Choose a graphics application to edit tilesets");
				OpenFileDialog dialog = new OpenFileDialog();
				dialog.Filter = "exe|*.exe";
				DialogResult d = dialog.ShowDialog();
				if (d != DialogResult.OK){
					return;
				}
				Editor.Instance.Config.TileEditApplication = dialog.FileName;
			}

			// The tile set's file name is wrapped in quotes so a path containing spaces reaches
			// the program as one argument.
			System.Diagnostics.Process.Start(Editor.Instance.Config.TileEditApplication, "\"" + set.FileName + "\"");

		}

		private void on_newMap(object sender, System.EventArgs e) {
			// A null result from the creator is taken as no map, and nothing is added.
			Map newMap = PluginManager.Creator.CreateNewMap();
			if (newMap == null) {
				return;
			}
			Editor.Instance.World.AddMap(newMap);
		}

		private void on_newTileset(object sender, System.EventArgs e) {
			TileSet tileSet = PluginManager.Creator.CreateNewTileSet();
			if (tileSet == null) {
				return;
			}
			Editor.Instance.World.AddTileset(tileSet);
		}

		private void Editor_OnNewWorld(object sender, EventArgs e)
		{
			RefreshTree();
		}

		private void tvWorld_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			object tag = e.Node.Tag;
			if (tag == null) {
				return;
			}
			// The comparison is by exact type, so a Tag of a type derived from Map or TileSet
			// matches neither branch. A map becomes World.ActiveMap before its editor is docked
			// into Program.DockPanel.
			if (tag.GetType() == typeof(Map)) {
				World.ActiveMap = tag as Map;
				PernEditor.Editors.MapEditor mapEditor = new PernEditor.Editors.MapEditor(tag as Map);
				mapEditor.Show(Program.DockPanel);
				mapEditor.Focus();
				
			}
			else if (tag.GetType() == typeof(TileSet)) {
				PernEditor.Editors.frmDefaultTileSetViewer tsv = new PernEditor.Editors.frmDefaultTileSetViewer(tag as TileSet);
				tsv.Show(Program.DockPanel);
				tsv.Focus();
			}
		}

		private void NewItem(object worldObject) { }

		protected override void OnLoad(EventArgs e) {
			// The tree is built before base.OnLoad raises the Load event to subscribers.
			RefreshTree();
			base.OnLoad (e);
		}

		public void RefreshTree()
		{

			// While disposing or with no world loaded, nothing is rebuilt and the old nodes stay.
			if (this.Disposing) {
				return;
			}
			if (Editor.Instance.World == null) {
				return;
			}
			// Handlers are taken off the maps in the old nodes before those nodes are cleared, so
			// a map present in both builds is not subscribed twice.
			ClearHandlers(tvWorld.Nodes);

			TreeNode rootNode = new TreeNode(Editor.Instance.World.Name);
			rootNode.ImageIndex = 0;

			TreeNode mapsNode = new TreeNode("Maps");
			mapsNode.ImageIndex = 2;
			mapsNode.SelectedImageIndex = 2;
			TreeNode temp;
			// Only maps get PropertyChanged and Disposing handlers; a tile set node's text changes
			// only on the next rebuild.
			foreach (Map map in Editor.Instance.World.Maps) {
				temp = new TreeNode(map.ToString());
				temp.Tag = map;
				temp.ImageIndex = 1;
				temp.SelectedImageIndex = 1;
				map.PropertyChanged += new PropertyChangedEventHandler(map_PropertyChanged);
				map.Disposing += new EventHandler(map_Disposing);
				temp.Collapse();
				mapsNode.Nodes.Add(temp);
			}

			TreeNode tilesetNode = new TreeNode("Tile Sets");
			tilesetNode.SelectedImageIndex = 4;
			tilesetNode.ImageIndex = 4;
			TreeNode tempTile;
			foreach (TileSet tileSet in Editor.Instance.World.TileSets) {
				tempTile = new TreeNode(tileSet.ToString());
				tempTile.Tag = tileSet;
				tempTile.ImageIndex = 3;
				tempTile.SelectedImageIndex = 3;
				tilesetNode.Nodes.Add(tempTile);
			}

			rootNode.Nodes.Add(mapsNode);
			rootNode.Nodes.Add(tilesetNode);

			// Label editing starts on here; BeforeSelect turns it off again whenever the root or a
			// group node is selected.
			this.tvWorld.LabelEdit = true;
			this.tvWorld.Nodes.Clear();
			this.tvWorld.Nodes.Add(rootNode);
			this.tvWorld.ExpandAll();
		}

		private void ClearHandlers(TreeNodeCollection nodes)
		{
			Map map;
			foreach (TreeNode node in nodes) {
				// Recurses through every level; removing a delegate that is not attached leaves
				// the event unchanged, so any Map tag is safe to unhook.
				if (node.Tag is Map) {
					map = node.Tag as Map;
					map.PropertyChanged -= new PropertyChangedEventHandler(map_PropertyChanged);
					map.Disposing -= new EventHandler(map_Disposing);
				}
				if (node.Nodes != null && node.Nodes.Count > 0) {
					ClearHandlers(node.Nodes);
				}
			}
		}

		private void map_Disposing(object sender, EventArgs e)
		{
			RefreshTree();
		}

		private void map_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only a change to Name updates the tree; other properties leave the node text as it
			// is.
			if (e.PropertyName == "Name")
			{
				ItemChanged(sender as Map);
			}
		}


		/// <summary>
		/// Finds the group whose text is "Maps" and, among its children, the node whose Tag is this
		/// map, then sets that node's text to map.Name, whereas RefreshTree builds the text from
		/// map.ToString().
		/// </summary>
		private void ItemChanged(Map map)
		{
			foreach (TreeNode rootNode in this.tvWorld.Nodes)
			{
				foreach (TreeNode groupNode in rootNode.Nodes)
				{
					if (groupNode.Text == "Maps")
					{
						foreach (TreeNode mapNode in groupNode.Nodes)
						{
							if (mapNode.Tag.GetType() == typeof(Map) && mapNode.Tag as Map == map)
							{
								mapNode.Text = map.Name;
							}
						}
					}
				}
			}
		}

		private void tvWorld_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			object tag = e.Node.Tag;
			// e.Label is null when the user leaves the edit without a change, so nothing is
			// written.
			if (tag == null || e.Label == null) {
				return;
			}
			if (tag.GetType() == typeof(Map)) {
				(tag as Map).Name = e.Label;
			} else if (tag.GetType() == typeof(TileSet)) {
				(tag as TileSet).Name = e.Label;
			}
			// The edit itself is cancelled, so the node keeps its old text; for a map, a
			// PropertyChanged for "Name" then lets ItemChanged set the text from the model.
			e.CancelEdit = true;
		}

		private void tvWorld_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			// Mono raises BeforeSelect with no node on the right button's release when the context
			// menu's item has rebuilt the tree meanwhile; there is then nothing to select.
			if (e.Node == null) {
				e.Cancel = true;
				return;
			}
			// Determine which node is selected, and change the context menu accordingly
			object tag = e.Node.Tag;
			// Nodes without a Tag are the root and the two groups; they are told apart by text,
			// compared through ToUpper so case does not matter, and none of them allows renaming.
			if (tag == null)
			{
				tvWorld.LabelEdit = false;
				if (e.Node.Text.ToUpper() == "Maps".ToUpper())
				{
					ContextMenu = new ContextMenu(mapsContextMenu);
				}
				else if (e.Node.Text.ToUpper() == "Tile Sets".ToUpper())
				{
					ContextMenu = new ContextMenu(tilesetsContextMenu);
				}
				else
					ContextMenu = new ContextMenu(worldContextMenu);
			}
			// The selected node was an item
			else
			{
				// Item nodes allow renaming again, since AfterLabelEdit writes the label to a Map
				// or TileSet.
				tvWorld.LabelEdit = true;
				if (tag.GetType() == typeof(Map))
				{
					ContextMenu = new ContextMenu(mapContextMenu);
				}
				else if (tag.GetType() == typeof(TileSet))
				{
					ContextMenu = new ContextMenu(tilesetContextMenu);
				}
			}
		}

		private void tvWorld_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			// Selecting on any mouse button lets a right click also select its node, which runs
			// BeforeSelect and so sets the matching menu.
			tvWorld.SelectedNode = e.Node;
		}

		private void tvWorld_MouseDown(object sender, MouseEventArgs e)
		{
			// Mono opens the context menu before NodeMouseClick, so the node under the mouse is
			// selected here first and its own menu is the one shown.
			TreeNode node = tvWorld.GetNodeAt(e.Location);
			// A press on empty space leaves the current selection and its menu as they are.
			if (node != null) {
				tvWorld.SelectedNode = node;
			}
		}
	}
}
