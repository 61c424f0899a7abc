/*
 * Keeps a property grid on World.ActiveBrush. It shows the brush when built, shows it again on
 * each BrushChanged, and detaches from the static event when disposed.
 */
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

        protected override void Dispose(bool disposing)
        {
            // Delegates to the same instance method compare equal, so this removes the handler
            // added in the constructor.
            World.BrushChanged -= new UpdateMap(World_BrushChanged);
            base.Dispose(disposing);
        }

        private void World_BrushChanged()
        {
            ShowItem(World.ActiveBrush);
        }
    }
}
