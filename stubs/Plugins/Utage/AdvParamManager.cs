// Stand-in for the Utage adventure engine (namespace Utage): the scenario's parameters. A setting
// sheet named "Param" declares them (columns Label, Type, Value); only declared ones can be set.
using System.Collections.Generic;
using System.Globalization;

namespace Utage
{
    /// <summary>
    /// Read fills one dictionary from each sheet whose name ends in Param; Int, Float and Bool
    /// values are parsed, failures give zero or false, and other types stay text.
    /// SetParameterString stores any name, declared or not; only CheckSetParameter tests the
    /// declaration.
    /// </summary>
    public class AdvParamManager
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        internal void Read(StringGrid grid)
        {
            if (grid == null || grid.Name == null || !grid.Name.EndsWith("Param"))
            {
                return;
            }
            grid.InitLink();
            for (int i = 1; i < grid.Rows.Count; i++)
            {
                var row = grid.Rows[i];
                string label;
                if (!row.TryParseCell("Label", out label))
                {
                    continue;
                }
                string type = row.ParseCellOptional("Type", "String");
                string text = row.ParseCellOptional("Value", string.Empty);
                _values[label] = Convert(type, text);
            }
        }

        // True when the parameter is declared and the value is of its type.
        public bool CheckSetParameter(string name, object value)
        {
            object current;
            if (name == null || !_values.TryGetValue(name, out current))
            {
                return false;
            }
            return current == null || value == null || current.GetType() == value.GetType();
        }

        public void SetParameterString(string name, string value)
        {
            _values[name] = value;
        }

        public object GetParameter(string name)
        {
            object value;
            return _values.TryGetValue(name, out value) ? value : null;
        }

        private static object Convert(string type, string text)
        {
            switch (type)
            {
                case "Int":
                    int i;
                    return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : 0;
                case "Float":
                    float f;
                    return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : 0f;
                case "Bool":
                    bool b;
                    return bool.TryParse(text, out b) && b;
                default:
                    return text;
            }
        }
    }
}
