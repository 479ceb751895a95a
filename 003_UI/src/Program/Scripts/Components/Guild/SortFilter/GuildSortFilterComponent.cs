/*
 * Stores each guild list's chosen sort order in PlayerPrefs as an integer, with one key per view
 * type. Get builds a SortFilter for an enum type and loads the saved value if there is one. Save
 * writes the filter's current value back under the same key, so a view must always be read and
 * written with the same enum type.
 */
using UnityEngine;

namespace Program.Scripts.Components.Guild.SortFilter
{
    public class GuildSortFilterComponent
    {
        private static GuildSortFilterComponent _instance = null;
        private GuildSortFilterComponent(){} //GuildSearchComponentに準拠
        public static GuildSortFilterComponent Instance
        {
            get
            {
                if (_instance != null) {　return _instance; }    
                _instance = new GuildSortFilterComponent();
                return _instance;
            }
        }
        
        public SortFilter<T> Get<T>(SortViewType sortViewType) where T : struct
        {
            var sortFilter = new SortFilter<T>(sortViewType);
            var key = sortFilter.GetKey();
            // With no saved value, the filter keeps default(T), which is the enum value zero.
            if (!PlayerPrefs.HasKey(key)) { return sortFilter; }
            var intValue = PlayerPrefs.GetInt(key);
            // Enum.ToObject accepts any integer, so a stored number that matches no member still
            // becomes an enum value instead of failing.
            var enumValue = (T) System.Enum.ToObject(typeof(T), intValue);
            sortFilter.SetSortType(enumValue);
            return sortFilter;
        }
        
        public void Save<T>(SortFilter<T> sortFilter) where T : struct
        {
            var key = sortFilter.GetKey();
            var intValue = sortFilter.GetIntValue();
            PlayerPrefs.SetInt(key, intValue);
        }
        
    }

    public class SortFilter<T> where T : struct
    {
        private readonly SortViewType _sortViewType;
        private T _sortType;
        private const string SORT_FILTER_KEY_PREFIX  = "GUILD_SORT_FILTER_KEY_";
        public SortFilter(
            SortViewType sortViewType
        )
        {
            // Only enum types pass here; the struct constraint on its own would also admit types
            // such as int.
            if (!typeof(T).IsEnum) { throw new System.InvalidCastException(); }
            _sortViewType = sortViewType;
            _sortType = default(T);
        }

        public string GetKey()
        {
            return SORT_FILTER_KEY_PREFIX + _sortViewType.ToString();
        }
    
        public T GetValue()
        {
            return _sortType;
        }
        
        public void SetSortType(T sortType)
        {
            _sortType = sortType;
        }
        
        public int GetIntValue()
        {
            // An enum value that does not fit in an int makes Convert.ToInt32 throw
            // OverflowException.
            return System.Convert.ToInt32(_sortType);
        }

    }
}
