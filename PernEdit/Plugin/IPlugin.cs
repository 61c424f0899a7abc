using System;
using System.Windows.Forms;
using PernEdit.WorldEntities;

namespace PernEdit.Plugin
{
    public enum PluginType { Export, Import, Renderable, Creator, BrushStamper }

    public enum ExportType { Map, Layer, Image, Resources, World }

    public delegate void MapUpdated();

    /// <summary>
    /// What every plugin offers. The editor makes each plugin with its public parameterless
    /// constructor and calls OnLoad once the main window exists.
    /// </summary>
    public interface IPlugin
    {
        PluginType Type { get; }
        string Name { get; }
        Guid ID { get; }
        string Version { get; }
        void OnLoad(Editor editor, Form parent);
    }

    /// <summary>
    /// Writes an item of its ExportType (a Map for ExportType.Map) out of the editor.
    /// MenuHandler runs when the plugin is picked in File > Export.
    /// </summary>
    public interface IExportPlugin : IPlugin
    {
        ExportType ExportType { get; }
        void Export(object item);
        EventHandler MenuHandler { get; }
    }

    /// <summary>
    /// Brings data into the editor; MenuHandler runs when the plugin is picked in File > Import.
    /// </summary>
    public interface IImportPlugin : IPlugin
    {
        EventHandler MenuHandler { get; }
    }

    /// <summary>
    /// A plugin with a window of its own, listed in the View menu.
    /// </summary>
    public interface IRenderablePlugin : IPlugin
    {
        Form MainForm { get; }
        event MapUpdated MapUpdated;
    }

    /// <summary>
    /// Makes new maps, tile sets and layers; a null map or tile set means the user cancelled.
    /// </summary>
    public interface ICreatePlugin : IPlugin
    {
        Map CreateNewMap();
        TileSet CreateNewTileSet();
        Layer CreateNewLayer();
    }

    /// <summary>
    /// Puts a brush on a layer with the brush's top left tile at (x, y).
    /// </summary>
    public interface IBrushStamperPlugin : IPlugin
    {
        void Stamp(TileBrush brush, Layer layer, int x, int y);
    }
}
