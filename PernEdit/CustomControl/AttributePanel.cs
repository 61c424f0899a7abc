using System.Windows.Forms;

namespace PernEdit.CustomControl
{
    /// <summary>
    /// A property grid filling the control, showing and editing one item of the world.
    /// </summary>
    public class AttributePanel : UserControl
    {
        private PropertyGrid propertyGrid = new PropertyGrid();

        public AttributePanel()
        {
            propertyGrid.Dock = DockStyle.Fill;
            Controls.Add(propertyGrid);
        }

        /// <summary>
        /// The World handlers that call this are removed when the control is disposed.
        /// </summary>
        protected void ShowItem(object item)
        {
            if (!IsDisposed)
                propertyGrid.SelectedObject = item;
        }
    }
}
