using PernEdit.WorldEntities;

namespace PernEdit.CustomControl
{
    /// <summary>
    /// Shows and edits the active brush.
    /// </summary>
    public class AttributeEditor : AttributePanel
    {
        public AttributeEditor()
        {
            ShowItem(World.ActiveBrush);
            World.BrushChanged += new UpdateMap(World_BrushChanged);
        }

        private void World_BrushChanged()
        {
            ShowItem(World.ActiveBrush);
        }
    }
}
