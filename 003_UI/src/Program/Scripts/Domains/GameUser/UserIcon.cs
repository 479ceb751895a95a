
/*
 * Describes one selectable user icon: its image ID, whether it shows the new mark, whether it is
 * the icon in use, and which character status it raises and by how much. Every value is fixed at
 * construction, and Dummydata builds one sample instance.
 */
namespace Program.Scripts.Domains.GameUser
{
    /// <summary>
    /// ユーザアイコン情報
    /// </summary>
    public class UserIcon
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="userIcon">ユーザアイコンID</param>
        /// <param name="isNew">new表示区分</param>
        /// <param name="isSetting">設定中アイコン区分</param>
        /// <param name="charaType">ステータスタイプ</param>
        /// <param name="status">ステータス増加値</param>
        public UserIcon(int id,
                        string userIcon,
                        bool isNew,
                        bool isSetting,
                        UI.Scripts.UIEnum.CharacterStatusParameterType charaType,
                        int status)
        {
            ID            = id;
            UserImageID   = userIcon;
            IsNew         = isNew;
            IsSetting     = isSetting;
            StatusType    = charaType;
            StatusUpValue = status;
        }

        /// <summary>ID</summary>
        public int ID { get; }
        /// <summary>ユーザアイコンID</summary>
        public string UserImageID { get; }
        /// <summary>new表示区分</summary>
        public bool IsNew { get; }
        /// <summary>設定中アイコン区分</summary>
        public bool IsSetting { get; }
        /// <summary>ステータスタイプ</summary>
        public UI.Scripts.UIEnum.CharacterStatusParameterType StatusType { get; }
        /// <summary>ステータス増加値</summary>
        public int StatusUpValue { get; }
        /// <summary>
        /// ダミーデータ
        /// </summary>
        public static UserIcon Dummydata()
        {
            // Returns fixed sample values: ID 0, the image ID string below, marked new, not in
            // use, raising Attack by 200. Each call builds a new instance.
            return new UserIcon(
                0,
                "9900",
                true,
                false,
                UI.Scripts.UIEnum.CharacterStatusParameterType.Attack,
                200);
        }
    }
}
