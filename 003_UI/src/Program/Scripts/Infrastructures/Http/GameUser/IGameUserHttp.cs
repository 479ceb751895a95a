using UniRx;
using System.Collections.Generic;
using Program.Scripts.Domains.GameUser;

namespace Program.Scripts.Infrastructures.Http.GameUser
{
    /// <summary>
    /// Own profile, stamina and profile settings. AP recovery takes an enum, while BP recovery
    /// takes a string.
    /// </summary>
    public interface IGameUserHttp
    {
        /// <summary>
        /// ゲームユーザー情報取得
        /// </summary>
        /// <returns>IObservable<Domains.GameUser.GameUser> </returns>
        IObservable<Domains.GameUser.GameUser> FindMyself();

        /// <summary>
        /// BP情報取得
        /// </summary>
        /// <returns>IObservable<Domains.GameUser.BPModel> </returns>
        IObservable<BPModel> GetBP();

        /// <summary>
        /// AP情報取得
        /// </summary>
        /// <returns>IObservable<Domains.GameUser.APModel> </returns>
        IObservable<APModel> GetAP();

        /// <summary>
        /// BP回復
        /// </summary>
        /// <param name="type">回復タイプ(NORMAL,ALL)</param>
        /// <returns>IObservable<Domains.GameUser.BPModel> </returns>
        IObservable<BPModel> UpdateBP(string type);

        /// <summary>
        /// AP回復
        /// </summary>
        /// <param name="type">回復タイプ(NORMAL,CRISTAL,ALL)</param>
        /// <returns>IObservable<Domains.GameUser.APModel> </returns>
        IObservable<APModel> UpdateAP(UI.Scripts.SubPage.RecoveryType type);
        
        /// <summary>
        /// プロフィール用にゲームユーザー情報を取得する
        /// </summary>
        IObservable<Domains.GameUser.GameUser> GetUserProfile();

        /// <summary>
        /// 他プレイヤーのデータを取得する
        /// </summary>
        IObservable<Domains.GameUser.GameUser> GetOtherUserProfile(int gameUserID);

        /// <summary>
        /// ユーザーアイコンを変更する
        /// </summary>
        IObservable<Unit> SetUserIcon(int userIconID);
        /// <summary>
        /// Setting and releasing a partner both take the character id.
        /// </summary>
        IObservable<Unit> SetPartner(int characterID);
        IObservable<Unit> ReleasePartner(int characterID);

        /// <summary>
        /// プレイヤー名称を設定する
        /// </summary>
        IObservable<Unit> SetUserName(string nameData, string textID);

        /// <summary>
        /// プレイヤーの誕生日を設定する
        /// </summary>
        IObservable<Unit> SetUserBirth(uint yearData, uint monthData);

        /// <summary>
        /// ユーザーアイコン一覧を取得する
        /// </summary>
        IObservable<List<UserIcon>> GetUserIconList();

        /// <summary>
        /// Marks the user icon list as seen.
        /// </summary>
        IObservable<Unit> SeenUserIconList();

        /// <summary>
        /// Special icons are listed and marked seen separately from the normal icons.
        /// </summary>
        IObservable<List<UserIcon>> GetSpecialIconList();

        IObservable<Unit> SeenSpecialIconList();

        /// <summary>
        /// Expands equipment capacity, the counterpart of AddExpansionCharacter.
        /// </summary>
        IObservable<ExpansionResult> AddExpansionEquipment();

        /// <summary>
        /// ゲームユーザー所持キャラクター枠拡張
        /// </summary>
        /// <returns>IObservable<ExpansionResult> </returns>
        IObservable<ExpansionResult> AddExpansionCharacter();
    }
}
