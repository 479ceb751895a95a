using System.Collections.Generic;
using UI.Scripts.SubPage;
using UI.Scripts.UIEnum;
using UniRx;


namespace Program.Scripts.Domains.GameUser
{
    public interface IGameUserRepository
    {
        /// <summary>
        /// 自分自身のユーザ情報を取得する
        /// </summary>
        IObservable<Domains.GameUser.GameUser> FindMyself();

        /// <summary>
        /// サーバーからパワーの情報を取得する
        /// </summary>
        IObservable<BPModel> GetBP();

        /// <summary>
        /// パワーを更新します
        /// </summary>
        IObservable<BPModel> UpdateBP(string type);

        /// <summary>
        /// サーバーからAp値を取得する
        /// </summary>
        IObservable<APModel> GetAP();

        /// <summary>
        /// Ap値を更新する
        /// </summary>
        IObservable<APModel> UpdateAP(RecoveryType type);

        /// <summary>
        /// ユーザプロフィール情報を取得する
        /// </summary>
        IObservable<GameUser> GetUserProfile();

        /// <summary>
        /// 他ユーザーのプロフィールを取得する
        /// </summary>
        IObservable<GameUser> GetOtherUserProfile(int gameUserID);

        /// <summary>
        /// ユーザプロフィール変更 ユーザアイコン変更
        /// </summary>
        IObservable<Unit> SetUserIcon(int userIconID);

        /// <summary>
        /// ユーザプロフィール変更 相棒設定
        /// </summary>
        IObservable<Unit> SetPartner(int characterID);

        /// <summary>
        /// ユーザプロフィール変更 相棒解除
        /// </summary>
        IObservable<Unit> ReleasePartner(int characterID);

        /// <summary>
        /// ユーザプロフィール変更 ユーザ名変更
        /// </summary>
        IObservable<Unit> SetUserName(string nameData, string textID);

        /// <summary>
        /// ユーザプロフィール変更 誕生日設定
        /// </summary>
        IObservable<Unit> SetUserBirth(uint yearData, uint monthData);

        /// <summary>
        /// ユーザアイコン一覧を取得
        /// </summary>
        IObservable<List<UserIcon>> GetUserIconList();

        /// <summary>
        /// 新規を見たフラグ
        /// </summary>
        IObservable<Unit> SeenUserIconList();

        /// <summary>
        /// 特別なアイコンを取得
        /// </summary>
        IObservable<List<UserIcon>> GetSpecialIconList();

        /// <summary>
        /// 特別なアイコンを見た判定を更新
        /// </summary>
        IObservable<Unit> SeenSpecialIconList();

        /// <summary>
        /// ユーザー用の拡張をクエリとして投げて装備検索枠を増やす
        /// </summary>
        IObservable<ExpansionResult> AddExpansionEquipment();

        /// <summary>
        /// ユーザー用の拡張をクエリとして投げてキャラ検索枠を増やす
        /// </summary>
        IObservable<ExpansionResult> AddExpansionCharacter();
    }
}
