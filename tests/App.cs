/*
 * Starts the editor once per test run and gives every test class the same helpers. The Main getter
 * starts the editor lazily, so a test can reach the form even if its constructor never called
 * Start. Start points the working directory and the editor's application directory at the test
 * output folder before plugins are refreshed and the form is built, so relative paths resolve
 * there. The other helpers find docked panels and named controls, call protected handlers through
 * reflection to fake mouse input, and build tile sets and brushes whose tile colours are known.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PernEdit;
using PernEdit.WorldEntities;
using PernEditor;
using PernEditor.Editors;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

// The editor's state (Editor.Instance, World's statics, the plugins) is shared, as in the program.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PernEditor.Tests
{
    /// <summary>
    /// Starts the editor once, as Program.Main does, from the test output folder, which holds
    /// Brushes, Cursors, Docs and PernEdit.dll; the example plugin is put into its Plugins folder.
    /// </summary>
    static class App
    {
        /// <summary>
        /// Null until Start runs. After that, every Start call returns at once, so one form and its
        /// state carry across all tests.
        /// </summary>
        private static frmPernEdit main;

        public static frmPernEdit Main
        {
            get
            {
                Start();
                return main;
            }
        }

        public static void Start()
        {
            if (main != null)
                return;
            // Both of the next steps must come before RefreshPlugins and the form's construction,
            // which read resources by relative path.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            Directory.SetCurrentDirectory(dir);
            Editor.Instance.ApplicationDirectory = dir;
            Directory.CreateDirectory(Path.Combine(dir, "Plugins"));
            // The overwrite flag lets a second run copy over the file left by the first.
            File.Copy(Path.Combine(dir, "TextMapPlugin.dll"), Path.Combine(dir, "Plugins", "TextMapPlugin.dll"), true);
            // Runs after the copy so the example plugin is among those loaded when the form is
            // built.
            PluginManager.RefreshPlugins();
            main = new frmPernEdit(new string[0]);
            main.Show();
        }

        public static DockPanel DockPanel
        {
            get { return Find<DockPanel>(Main, "dockPanel"); }
        }

        public static TreeView Tree
        {
            // Takes the first World Explorer in the dock panel, and throws if none is docked
            // there.
            get { return Find<TreeView>(DockPanel.Contents.OfType<frmWorldExplorer>().First(), "tvWorld"); }
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches every descendant, not only direct children. The [0] index throws when no
            // control has that name.
            return (T)parent.Controls.Find(name, true)[0];
        }

        public static object Call(object target, string method, params object[] args)
        {
            // Reaching non-public instance methods lets tests call protected OnX handlers
            // directly. GetMethod throws if the name is overloaded, and Invoke fails if no method
            // has that name.
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, args);
        }

        public static void Mouse(Control control, string what, MouseButtons button, int x, int y)
        {
            // The what argument is "Down", "Move", "Up" or "Wheel", giving e.g. OnMouseDown. The
            // event has one click and a zero wheel delta.
            Call(control, "OnMouse" + what, new MouseEventArgs(button, 1, x, y, 0));
        }

        public static Color TileColor(int index)
        {
            // Only red varies, rising 25 per index: index 0 gives 20 and index 7 gives 195. So all
            // eight tiles differ and stay within 255.
            return Color.FromArgb(255, 20 + index * 25, 100, 200);
        }

        /// <summary>
        /// A 4 by 2 tile set whose tile N is filled with TileColor(N).
        /// </summary>
        public static TileSet TileSet(string name, int tileHeight = 16)
        {
            // A unique temp file keeps parallel names apart. It is not deleted here.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            using (Bitmap bitmap = new Bitmap(64, 2 * tileHeight))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                // The tile is at column i % 4 and row i / 4. For example, tile 5 lands at column
                // 1, row 1, drawn at (16, tileHeight).
                for (int i = 0; i < 8; i++)
                    using (SolidBrush fill = new SolidBrush(TileColor(i)))
                        g.FillRectangle(fill, i % 4 * 16, i / 4 * tileHeight, 16, tileHeight);
                bitmap.Save(file);
            }
            return new TileSet(name, file, 16, tileHeight);
        }

        /// <summary>
        /// A one-row brush of the given tiles; -1 leaves a cell empty.
        /// </summary>
        public static TileBrush Brush(TileSet set, params int[] indices)
        {
            // A single row as wide as the index list, using the set's tile size.
            Layer layer = new Layer("Brush", indices.Length, 1, set.TileWidth, set.TileHeight);
            for (int i = 0; i < indices.Length; i++)
                layer[i, 0] = indices[i] < 0 ? null : new Tile(set, indices[i]);
            return new TileBrush(layer);
        }

        public static TreeNode Node(string text)
        {
            // Searches the whole tree depth-first and returns the first node with that text. It
            // throws when none matches.
            return All(Tree.Nodes).First(n => n.Text == text);
        }

        private static System.Collections.Generic.IEnumerable<TreeNode> All(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                // Each parent is yielded before its children.
                yield return node;
                foreach (TreeNode child in All(node.Nodes))
                    yield return child;
            }
        }
    }
}
