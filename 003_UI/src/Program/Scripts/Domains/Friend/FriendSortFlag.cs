using UniRx;
using UnityEngine;

namespace Program.Scripts.Domains.Friend
{
    /// <summary>
    /// The friend list's chosen sort, kept in PlayerPrefs between sessions.
    /// </summary>
    public class FriendSortFlag
    {
        private const string PREFS_KEY = "FriendSortType";

        private readonly ReactiveProperty<FriendSortType> _sortType =
            new ReactiveProperty<FriendSortType>(FriendSortType.FriendRegister);

        public ReactiveProperty<FriendSortType> SortType
        {
            get { return _sortType; }
        }

        /// <summary>
        /// Reads the stored sort; with none stored, or a number no sort has, the default stays.
        /// </summary>
        public void Load()
        {
            if (!PlayerPrefs.HasKey(PREFS_KEY)) return;

            var stored = PlayerPrefs.GetInt(PREFS_KEY);
            if (System.Enum.IsDefined(typeof(FriendSortType), stored))
            {
                _sortType.Value = (FriendSortType) stored;
            }
        }

        public void Save()
        {
            PlayerPrefs.SetInt(PREFS_KEY, (int) _sortType.Value);
            PlayerPrefs.Save();
        }
    }
}
