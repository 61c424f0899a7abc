using System.ComponentModel;
using System.Drawing;

namespace PernEdit.WorldEntities
{
    /// <summary>
    /// A block of tiles that is stamped onto layers.
    /// </summary>
    public class TileBrush
    {
        private Layer brushLayer;

        public TileBrush(Layer brushLayer)
        {
            this.brushLayer = brushLayer;
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Layer BrushLayer
        {
            get { return brushLayer; }
        }

        public Bitmap BrushBitmap
        {
            get { return brushLayer.GetBitmap(); }
        }
    }
}
