using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace PernEdit.WorldEntities
{
    /// <summary>
    /// A map is a stack of layers; the first layer is drawn first.
    /// </summary>
    public class Map : INotifyPropertyChanged, IDisposable
    {
        private string name;
        private List<Layer> layers = new List<Layer>();
        private Layer activeLayer;

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler Disposing;

        public Map(string name)
        {
            this.name = name;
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

        [Browsable(false)]
        public List<Layer> Layers
        {
            get { return layers; }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Layer ActiveLayer
        {
            get { return activeLayer; }
            set
            {
                activeLayer = value;
                OnPropertyChanged("ActiveLayer");
            }
        }

        public void AddLayer(Layer layer)
        {
            layers.Add(layer);
            OnPropertyChanged("LayerAdded");
        }

        public void Dispose()
        {
            if (Disposing != null)
                Disposing(this, EventArgs.Empty);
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
