using System.ComponentModel;
using System.Drawing;

namespace PernEdit.WorldEntities
{
    /// <summary>
    /// An image cut into tiles of TileWidth by TileHeight pixels. The image is copied out of the
    /// file, so the file stays free for another program to edit.
    /// </summary>
    public class TileSet : INotifyPropertyChanged
    {
        private string name;
        private string fileName;
        private int tileWidth;
        private int tileHeight;
        private Bitmap image;

        public event PropertyChangedEventHandler PropertyChanged;

        public TileSet(string name, string fileName, int tileWidth, int tileHeight)
        {
            this.name = name;
            this.fileName = fileName;
            this.tileWidth = tileWidth;
            this.tileHeight = tileHeight;
            Reload();
        }

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                OnPropertyChanged("Name");
            }
        }

        public string FileName
        {
            get { return fileName; }
        }

        public int TileWidth
        {
            get { return tileWidth; }
        }

        public int TileHeight
        {
            get { return tileHeight; }
        }

        [Browsable(false)]
        public Bitmap Image
        {
            get { return image; }
        }

        public int Columns
        {
            get { return image.Width / tileWidth; }
        }

        public int Rows
        {
            get { return image.Height / tileHeight; }
        }

        /// <summary>
        /// The part of the image that holds tile number index, counted row by row.
        /// </summary>
        public Rectangle GetTileBounds(int index)
        {
            return new Rectangle(index % Columns * tileWidth, index / Columns * tileHeight, tileWidth, tileHeight);
        }

        /// <summary>
        /// Reads the image from the file again.
        /// </summary>
        public void Reload()
        {
            using (Bitmap file = new Bitmap(fileName))
                image = new Bitmap(file);
            OnPropertyChanged("Image");
        }

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
