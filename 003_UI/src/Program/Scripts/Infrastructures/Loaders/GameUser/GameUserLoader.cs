/*
 * Forwards game user requests to IGameUserHttp, covering profiles, AP and BP recovery, icons,
 * partner, name, birth month and box expansion. FindMyself is the only method with side effects.
 * Each non-null user it emits sets the player name on AdvController and the user ID on the SDK
 * singleton, when those exist. Every other method returns the HTTP observable unchanged, with no
 * caching.
 */
using Adventure.Scripts;
using System.Collections.Generic;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Infrastructures.Http.GameUser;
using UI.Scripts.SubPage;
using UniRx;
using Unit = UniRx.Unit;

namespace Program.Scripts.Infrastructures.Loaders.GameUser
{
    public class GameUserLoader
    {
        private readonly IGameUserHttp _gameUserHttp;

        public GameUserLoader(IGameUserHttp http)
        {
            _gameUserHttp = http;
        }

        public IObservable<Program.Scripts.Domains.GameUser.GameUser> FindMyself()
        {
            // The Do runs per emission, so the side effects happen only if the caller subscribes
            // and the request emits a user.
            return this._gameUserHttp.FindMyself()
                .Do(gameUser =>
                {
                    // A null user skips both updates but is still passed on to subscribers.
                    if (gameUser == null) return;
                    // AdvController のプレイヤー名を設定する.
                    if (AdvController.Instance != null)
                    {
                        // When no AdvController instance exists, the name is simply not set, and
                        // nothing here retries later.
                        AdvController.Instance.SetPlayerNameParameter(gameUser.Name);
                    }

                    // SmartDeatSdk にユーザーID を設定する.
                    if (SmartBeat.SmartBeat.getSingleton() != null)
                    {
                        // getSingleton is called twice, once for the check and once for the call.
                        // The user ID's Value is sent as its ToString text.
                        SmartBeat.SmartBeat.getSingleton().setUserId(gameUser.ID.Value.ToString());
                    }
                });
        }

        /// <summary>
        /// BP情報取得
        /// </summary>
        public IObservable<BPModel> GetBP()
        {
            return this._gameUserHttp.GetBP();
        }

        /// <summary>
        /// BP回復使用
        /// </summary>
        public IObservable<BPModel> UpdateBP(string type)
        {
            // Unlike UpdateAP, the recovery type here is a plain string and is forwarded without
            // checks.
            return this._gameUserHttp.UpdateBP(type);
        }


        /// <summary>
        /// AP情報取得
        /// </summary>
        public IObservable<APModel> GetAP()
        {
            return this._gameUserHttp.GetAP();
        }

        /// <summary>
        /// AP回復使用
        /// </summary>
        public IObservable<APModel> UpdateAP(RecoveryType type)
        {
            return this._gameUserHttp.UpdateAP(type);
        }


        /// <summary>
        /// ユーザー情報を取得する
        /// </summary>
        public IObservable<Program.Scripts.Domains.GameUser.GameUser> GetUserProfile()
        {
            return this._gameUserHttp.GetUserProfile();
        }

        public IObservable<Program.Scripts.Domains.GameUser.GameUser> GetOtherUserProfile(int gameUserID)
        {
            // GetUserProfile takes no ID, while this takes a raw int game user ID rather than a
            // domain ID.
            return this._gameUserHttp.GetOtherUserProfile(gameUserID);
        }

        /// <summary>
        /// ユーザーアイコンの変更を行う
        /// </summary>
        public IObservable<Unit> SetUserIcon(int userIconID)
        {
            return this._gameUserHttp.SetUserIcon(userIconID);
        }
        
        /// <summary>
        /// パートナー設定を行う
        /// </summary>
        public IObservable<Unit> SetPartner(int characterID)
        {
            // SetPartner and ReleasePartner both key on a character ID and emit Unit. Neither
            // updates a local user object, so a profile fetched earlier keeps the old partner
            // until it is fetched again.
            return _gameUserHttp.SetPartner(characterID);
        }
        
        /// <summary>
        /// パートナー設定解除を行う
        /// </summary>
        public IObservable<Unit> ReleasePartner(int characterID)
        {
            return _gameUserHttp.ReleasePartner(characterID);
        }

        /// <summary>
        /// ユーザー名の変更を行う
        /// </summary>
        public IObservable<Unit> SetUserName(string nameData, string textID)
        {
            // textID is forwarded with the name, the same way ChatLoader's send methods forward a
            // textID with the message.
            return this._gameUserHttp.SetUserName(nameData, textID);
        }

        /// <summary>
        /// ユーザーの誕生月を設定する
        /// </summary>
        public IObservable<Unit> SetUserBirth(uint yearData, uint monthData)
        {
            // Year and month are unsigned and forwarded unchecked, so an out-of-range month such
            // as 13 is not rejected here.
            return this._gameUserHttp.SetUserBirth(yearData, monthData);
        }

        /// <summary>
        /// ユーザーアイコンのリストを取得
        /// </summary>
        public IObservable<List<UserIcon>> GetUserIconList()
        {
            return this._gameUserHttp.GetUserIconList();
        }

        /// <summary>
        /// お知らせを見る（赤丸マーカーを消す）
        /// </summary>
        public IObservable<Unit> SeenUserIconList()
        {
            // This clears the marker for the user icon list; SeenSpecialIconList below does the
            // same for the special list as a separate request.
            return this._gameUserHttp.SeenUserIconList();
        }

        /// <summary>
        /// 最新イベントアイコンのリストを取得
        /// </summary>
        public IObservable<List<UserIcon>> GetSpecialIconList()
        {
            return this._gameUserHttp.GetSpecialIconList();
        }

        /// <summary>
        /// お知らせを見る（赤丸マーカーを消す）
        /// </summary>
        public IObservable<Unit> SeenSpecialIconList()
        {
            return this._gameUserHttp.SeenSpecialIconList();
        }
        
        /// <summary>
        /// 装備アイテムボックス拡張を行う
        /// </summary>
        /// <returns>拡張の結果</returns>
        public IObservable<ExpansionResult> AddExpansionEquipment()
        {
            // The ExpansionResult is returned as is. No cached user data is updated here, so a
            // profile fetched earlier keeps its old capacity.
            return _gameUserHttp.AddExpansionEquipment();
        }
        
        /// <summary>
        /// キャラクターアイテムボックス拡張を行う
        /// </summary>
        /// <returns>拡張の結果</returns>
        public IObservable<ExpansionResult> AddExpansionCharacter()
        {
            return _gameUserHttp.AddExpansionCharacter();
        }
    }
}
