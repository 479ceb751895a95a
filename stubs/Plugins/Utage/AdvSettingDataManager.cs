// Stand-in for the Utage adventure engine (namespace Utage): the settings read from the chapters'
// setting sheets. Only the layer names are kept: a sheet named "Layer" lists them in its "LayerName"
// column.
using System.Collections.Generic;

namespace Utage
{
    public class AdvSettingDataManager
    {
        private readonly AdvLayerSetting _layerSetting = new AdvLayerSetting();

        public AdvLayerSetting LayerSetting
        {
            get { return _layerSetting; }
        }

        internal void Read(StringGrid grid)
        {
            if (grid == null || grid.Name == null)
            {
                return;
            }
            grid.InitLink();
            if (grid.Name.EndsWith("Layer"))
            {
                for (int i = 1; i < grid.Rows.Count; i++)
                {
                    string name;
                    if (grid.Rows[i].TryParseCell("LayerName", out name))
                    {
                        _layerSetting.Add(name);
                    }
                }
            }
        }
    }

    public class AdvLayerSetting
    {
        private readonly List<string> _names = new List<string>();

        public bool Contains(string name)
        {
            return name != null && _names.Contains(name);
        }

        public IList<string> Names
        {
            get { return _names.AsReadOnly(); }
        }

        internal void Add(string name)
        {
            if (!_names.Contains(name))
            {
                _names.Add(name);
            }
        }
    }
}
