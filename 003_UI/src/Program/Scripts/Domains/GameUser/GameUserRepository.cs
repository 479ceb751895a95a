/*
 * Game user data access as a lazily created singleton. Every method forwards to one
 * GameUserLoader, which is built over GameUserHttp and the shared ApiClient instance. Each method
 * returns the loader's observable directly, without wrapping, caching or error mapping. When a
 * request runs, what it emits and how it fails are therefore decided by the loader. Reads cover
 * the user's own profile, other users' profiles, AP/BP and icon lists; writes cover icon, partner,
 * name, birth date, seen flags and capacity expansion.
 */
using System.Collections.Generic;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Infrastructures.Http.GameUser;
using Program.Scripts.Infrastructures.Loaders.GameUser;
using UI.Scripts.SubPage;
using UniRx;

namespace Program.Scripts.Domains.GameUser
{
    /// <summary>
    /// ゲームユーザーリポジトリ
    /// <para>ゲームユーザー情報を取得する。</para>
    /// </summary>
    public class GameUserRepository : IGameUserRepository
    {
        /// <summary>
        /// Set on the first Instance access and reused for the rest of the process.
        /// </summary>
        static GameUserRepository _instance;

        readonly GameUserLoader _gameUserLoader;

        /// <summary>
        /// Private, so Instance is the only way to get a repository.
        /// </summary>
        GameUserRepository(GameUserLoader gameUserLoader)
        {
            this._gameUserLoader = gameUserLoader;
        }

        /// <summary>
        /// インスタンス
        /// </summary>
        public static GameUserRepository Instance
        {
            get
            {
                // Every access after the first returns the same object, which keeps the same
                // loader and HTTP client.
                if (_instance != null)
                {
                    return _instance;
                }

                // The loader chain is wired here: the ApiClient singleton goes into GameUserHttp,
                // which goes into GameUserLoader.
                GameUserLoader gameUserLoader = new GameUserLoader(
                    new GameUserHttp(ApiClient.GetInstance()));
                _instance = new GameUserRepository(gameUserLoader);

                return _instance;
            }
        }

        /// <summary>
        /// 自分自身を取得する
        /// </summary>
        /// <returns>ゲームユーザー</returns>
        public IObservable<GameUser> FindMyself()
        {
            return this._gameUserLoader.FindMyself();
        }

        /// <summary>
        /// BP情報を取得する
        /// </summary>
        /// <returns>BPモデル</returns>
        public IObservable<BPModel> GetBP()
        {
            return this._gameUserLoader.GetBP();
        }

        /// <summary>
        /// BP情報を更新する
        /// </summary>
        /// <returns>BPモデル</returns>
        public IObservable<BPModel> UpdateBP(string type)
        {
            // BP update takes a string type, while the AP update below takes a RecoveryType. Each
            // value is passed through to the loader unchanged.
            return this._gameUserLoader.UpdateBP(type);
        }

        /// <summary>
        /// AP情報を取得する
        /// </summary>
        /// <returns>APモデル</returns>
        public IObservable<APModel> GetAP()
        {
            return this._gameUserLoader.GetAP();
        }

        /// <summary>
        /// AP情報を更新する
        /// </summary>
        /// <returns>APモデル</returns>
        public IObservable<APModel> UpdateAP(RecoveryType type)
        {
            return this._gameUserLoader.UpdateAP(type);
        }

        /// <summary>
        /// ユーザープロフィール情報を取得する
        /// </summary>
        /// <returns>ゲームユーザー情報</returns>
        public IObservable<GameUser> GetUserProfile()
        {
            return this._gameUserLoader.GetUserProfile();
        }

        /// <summary>
        /// 他ユーザープロフィール情報を取得する
        /// </summary>
        /// <param name="gameUserID">ゲームユーザーID</param>
        /// <returns>ゲームユーザー情報</returns>
        public IObservable<GameUser> GetOtherUserProfile(int gameUserID)
        {
            // The id is passed as a raw int, not as the ID value object.
            return this._gameUserLoader.GetOtherUserProfile(gameUserID);
        }

        /// <summary>
        /// アイコン情報を設定する
        /// </summary>
        /// <param name="userIconID">変更するユーザーアイコンのID</param>
        public IObservable<Unit> SetUserIcon(int userIconID)
        {
            // Returns Unit, so the caller only learns about completion or error and gets no
            // updated data.
            return this._gameUserLoader.SetUserIcon(userIconID);
        }
        /// <summary>
        /// パートナータイトルを設定する
        /// </summary>
        /// <param name="characterID">設定するキャラクターID</param>
        public IObservable<Unit> SetPartner(int characterID)
        {
            return this._gameUserLoader.SetPartner(characterID);
        }
        /// <summary>
        /// パートナータイトルを解除する
        /// </summary>
        /// <param name="characterID">解除するキャラクターID</param>
        public IObservable<Unit> ReleasePartner(int characterID)
        {
            return this._gameUserLoader.ReleasePartner(characterID);
        }
        /// <summary>
        /// ユーザー名を設定する
        /// </summary>
        /// <param name="nameData">ユーザー名</param>
        /// <param name="textID">ユーザー名英数字</param>
        public IObservable<Unit> SetUserName(string nameData, string textID)
        {
            // Both the name and its alphanumeric text id are passed to the loader together.
            return this._gameUserLoader.SetUserName(nameData, textID);
        }
        /// <summary>
        /// 誕生日を設定する
        /// </summary>
        /// <param name="yearData">誕生年</param>
        /// <param name="monthData">誕生月</param>
        public IObservable<Unit> SetUserBirth(uint yearData, uint monthData)
        {
            // Year and month are passed as given, with no range check in this class.
            return this._gameUserLoader.SetUserBirth(yearData, monthData);
        }
        /// <summary>
        /// ユーザーアイコンの一覧を取得する
        /// </summary>
        public IObservable<List<UserIcon>> GetUserIconList()
        {
            return this._gameUserLoader.GetUserIconList();
        }
        /// <summary>
        /// ユーザーアイコンの閲覧状態を変更する
        /// </summary>
        public IObservable<Unit> SeenUserIconList()
        {
            return this._gameUserLoader.SeenUserIconList();
        }
        /// <summary>
        /// スペシャルユーザーアイコンの一覧を取得する
        /// </summary>
        public IObservable<List<UserIcon>> GetSpecialIconList()
        {
            return this._gameUserLoader.GetSpecialIconList();
        }
        /// <summary>
        /// スペシャルユーザーアイコンの閲覧状態を変更する
        /// </summary>
        public IObservable<Unit> SeenSpecialIconList()
        {
            return this._gameUserLoader.SeenSpecialIconList();
        }
        /// <summary>
        /// 装備の拡張をする
        /// </summary>
        public IObservable<ExpansionResult> AddExpansionEquipment()
        {
            // The ExpansionResult comes from the loader. Callers read its Type to tell success
            // from not enough currencies or an unknown failure.
            return this._gameUserLoader.AddExpansionEquipment();
        }
        /// <summary>
        /// キャラクターの拡張をする
        /// </summary>
        public IObservable<ExpansionResult> AddExpansionCharacter()
        {
            // Same shape as the equipment expansion, but for character capacity.
            return this._gameUserLoader.AddExpansionCharacter();
        }
    }
}
