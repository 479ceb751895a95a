/*
 * One selectable user icon: its resource ID, new and in-use flags, and a status type with the
 * value it raises. OnClickUserImage takes a press on the frame, and Selected streams whether the
 * icon is chosen.
 */
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.UserProfile
{
    public interface IUserIconSettingViewModel
    {
        //UserIconのResourceID
        public string UserImageID { get; }
        public bool IsNew { get; }
        //ユーザーが設定しているアイコンかどうか
        public bool IsSetting { get; }
        public CharacterStatusParameterType StatusType { get; }
        public int StatusUpValue { get; }
        /// <summary>
        /// ユーザーアイコン画像枠を押したときの関数
        /// </summary>
        public void OnClickUserImage();

        /// <summary>
        /// アイテムが選択されているか
        /// 自身の領域に関係ないことならUIPage層に
        /// </summary>
        public IObservable<bool> Selected { get; }
    }
}
