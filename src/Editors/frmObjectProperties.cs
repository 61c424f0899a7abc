/*
 * Docked panel whose whole client area is one ItemAttributes control, laid out by the designer.
 */
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using PernEdit.Plugin;
using PernEdit.CustomControl;
using PernEdit.WorldEntities;
using PernEdit;

namespace PernEditor.Editors {
    public partial class frmObjectProperties : DockContent {
        public frmObjectProperties() {
            InitializeComponent();
        }
    }
}
