/*
 * Keeps a property grid on World.ActiveMap. It shows the map when built, follows ActiveMapChanged,
 * and unsubscribes from the static event when disposed.
 */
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

        protected override void Dispose(bool disposing)
        {
            // Without this, the static event would keep calling into a disposed control.
            World.ActiveMapChanged -= new UpdateMap(World_ActiveMapChanged);
            base.Dispose(disposing);
        }

        private void World_ActiveMapChanged()
        {
            ShowItem(World.ActiveMap);
        }
    }
}
