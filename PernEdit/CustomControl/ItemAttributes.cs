using PernEdit.WorldEntities;

namespace PernEdit.CustomControl
{
    /// <summary>
    /// Shows and edits the active map.
    /// </summary>
    public class ItemAttributes : AttributePanel
    {
        public ItemAttributes()
        {
            ShowItem(World.ActiveMap);
            World.ActiveMapChanged += new UpdateMap(World_ActiveMapChanged);
        }

        private void World_ActiveMapChanged()
        {
            ShowItem(World.ActiveMap);
        }
    }
}
