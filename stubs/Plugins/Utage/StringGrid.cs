// Stand-in for the Utage adventure engine (namespace Utage): the scenario sheets as grids of strings.
// Row 0 holds the column names; InitLink maps them to indexes so a row's cells can be read by
// column name and parsed to the asked type.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Utage
{
    [Serializable]
    public class StringGrid
    {
        public string Name;
        public List<StringGridRow> Rows = new List<StringGridRow>();

        private Dictionary<string, int> _columnIndexTable;

        public StringGrid()
        {
        }

        public StringGrid(string name, IEnumerable<string[]> rows)
        {
            Name = name;
            foreach (var strings in rows)
            {
                Rows.Add(new StringGridRow(this, Rows.Count, strings));
            }
        }

        public void InitLink()
        {
            _columnIndexTable = new Dictionary<string, int>();
            for (int i = 0; i < Rows.Count; i++)
            {
                Rows[i].InitLink(this, i);
            }
            if (Rows.Count == 0)
            {
                return;
            }
            string[] header = Rows[0].Strings;
            for (int i = 0; i < header.Length; i++)
            {
                string column = header[i] == null ? string.Empty : header[i].Trim();
                if (column.Length > 0 && !_columnIndexTable.ContainsKey(column))
                {
                    _columnIndexTable.Add(column, i);
                }
            }
        }

        public bool TryGetColumnIndex(string columnName, out int index)
        {
            if (_columnIndexTable == null)
            {
                InitLink();
            }
            return _columnIndexTable.TryGetValue(columnName, out index);
        }
    }

    [Serializable]
    public class StringGridRow
    {
        public string[] Strings;

        [NonSerialized]
        private StringGrid _grid;
        private int _rowIndex;

        public StringGridRow(StringGrid grid, int rowIndex, string[] strings)
        {
            _grid = grid;
            _rowIndex = rowIndex;
            Strings = strings ?? new string[0];
        }

        public StringGrid Grid
        {
            get { return _grid; }
        }

        public int RowIndex
        {
            get { return _rowIndex; }
        }

        public bool IsEmpty
        {
            get
            {
                foreach (var s in Strings)
                {
                    if (!string.IsNullOrEmpty(s))
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        internal void InitLink(StringGrid grid, int rowIndex)
        {
            _grid = grid;
            _rowIndex = rowIndex;
        }

        public bool IsEmptyCell(string columnName)
        {
            string text;
            return !TryGetCell(columnName, out text) || string.IsNullOrEmpty(text);
        }

        public bool TryGetCell(string columnName, out string text)
        {
            text = null;
            int index;
            if (_grid == null || !_grid.TryGetColumnIndex(columnName, out index) || index >= Strings.Length)
            {
                return false;
            }
            text = Strings[index];
            return true;
        }

        // Throws when the column is missing, the cell is empty or the text doesn't parse.
        public T ParseCell<T>(string columnName)
        {
            T value;
            if (!TryParseCell(columnName, out value))
            {
                throw new FormatException(ToErrorString("Cell [" + columnName + "] is empty or not a " + typeof(T).Name));
            }
            return value;
        }

        public T ParseCellOptional<T>(string columnName, T defaultValue)
        {
            T value;
            return TryParseCell(columnName, out value) ? value : defaultValue;
        }

        public bool TryParseCell<T>(string columnName, out T value)
        {
            value = default(T);
            string text;
            if (!TryGetCell(columnName, out text) || string.IsNullOrEmpty(text))
            {
                return false;
            }
            return TryParse(text, out value);
        }

        public string ToErrorString(string msg)
        {
            string name = _grid != null ? _grid.Name : string.Empty;
            return msg + "\n<color=red>" + name + ":" + (_rowIndex + 1) + "</color>\n" + string.Join(",", Strings);
        }

        internal static bool TryParse<T>(string text, out T value)
        {
            value = default(T);
            Type type = typeof(T);
            try
            {
                if (type == typeof(string))
                {
                    value = (T)(object)text;
                    return true;
                }
                if (type.IsEnum)
                {
                    value = (T)Enum.Parse(type, text.Trim(), true);
                    return true;
                }
                if (type == typeof(bool))
                {
                    bool b;
                    if (!bool.TryParse(text.Trim(), out b))
                    {
                        return false;
                    }
                    value = (T)(object)b;
                    return true;
                }
                value = (T)Convert.ChangeType(text.Trim(), type, CultureInfo.InvariantCulture);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                return false;
            }
            catch (InvalidCastException)
            {
                return false;
            }
            catch (OverflowException)
            {
                return false;
            }
        }
    }
}
