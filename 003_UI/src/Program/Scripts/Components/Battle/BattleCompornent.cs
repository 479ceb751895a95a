/*
 * Groups the battle server calls behind one lazily created object. Quest battles post their setup
 * with PostQuestBattleData, can be continued with ContinueQuestBattle and report their outcome
 * through NotifyQuestBattleResult together with a BattleResultUpData. Match and bout flows start
 * through BeginMatch or BeginBout, and ConsumeBattleRequired and ConsumeMatchRequired take a
 * progress ID. Every method passes its arguments unchanged to BattleRepository and returns that
 * repository's observable. Any state lives in the repository.
 */
using System.Collections.Generic;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Battle;
using Program.Scripts.Domains.Party;
using ProtoBuf;
using UI.Scripts.PageTransitions.Battle;
using UniRx;
using ChapterID = Program.Scripts.Domains.World.Chapter.ID;
using QuestID = Program.Scripts.Domains.Quest.ID;
using GameUserID = Program.Scripts.Domains.GameUser.ID;

namespace Program.Scripts.Components.Battle
{
    /// <summary>
    /// Plain data holder filled by the caller and handed as-is to
    /// BattleRepository.NotifyQuestBattleResult. No field is checked or defaulted here, so an unset
    /// DropItems stays null.
    /// </summary>
    public class BattleResultUpData
    {
        public ResultType Result;

        public List<BattleStage.Scripts.Domain.Item.DropItem> DropItems;

        public int ClearTurns;

        public int DeadCount;

        public int OracleAssistCount;

        public int LargestDamageOnce;
        
        /// <summary>
        /// 獲得金貨数
        /// </summary>
        public int AcquiredDropGolds;
    }

    /// <summary>
    /// バトルに関しての処理をまとめるコンポーネント
    /// </summary>
    public class BattleCompornent
    {
        /// <summary>
        /// Created on the first read of Instance; every later read returns this same object.
        /// </summary>
        private static BattleCompornent _instance;

        private readonly BattleRepository _repository;
        
        /// <summary>
        /// Public so a different repository can be passed in, but an object built this way is
        /// separate from the one Instance returns.
        /// </summary>
        public BattleCompornent(BattleRepository repository)
        {
            _repository = repository;
        }

        public static BattleCompornent Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }

                // The default instance talks to the server through the shared
                // ApiClient.GetInstance().
                _instance = new BattleCompornent(new BattleRepository(ApiClient.GetInstance()));
                return _instance;
            }
        }
        
        /// <summary>
        /// クエストバトル専用のデータをサーバーにポストしバトルを開始する
        /// </summary>
        /// <param name="chapterId"></param>
        /// <param name="questId"></param>
        /// <param name="partySlot"></param>
        /// <param name="supportUserId">助っ人のuserId。運営のNPCの場合は null を渡す</param>
        /// <returns></returns>
        public IObservable<QuestBattleData> PostQuestBattleData(ChapterID chapterId, QuestID questId, PartySlot partySlot, GameUserID supportUserId)
        {
            // Pass-through; supportUserId is forwarded as given, including null.
            return _repository.PostQuestBattleData(chapterId, questId, partySlot, supportUserId);
        }
        
        /// <summary>
        /// クエストバトルの結果を通知
        /// </summary>
        /// <returns></returns>
        public IObservable<EndQuestResult> NotifyQuestBattleResult(ProgressID progressId, PveBattleTransitObject transitObject, BattleResultUpData resultUpData)
        {
            // The progress ID, transit object and result data are forwarded without changes.
            return _repository.NotifyQuestBattleResult(progressId, transitObject, resultUpData);
        }
        
        /// <summary>
        /// クエストバトル継続（コンティニュー）
        /// </summary>
        /// <param name="progressId"></param>
        /// <returns></returns>
        public IObservable<int> ContinueQuestBattle(ProgressID progressId)
        {
            // Emits whatever integer the repository returns for this progress ID.
            return _repository.ContinueQuestBattle(progressId);
        }
        
        /// <summary>
        /// 試合開始.
        /// </summary>
        /// <param name="isForce">強行開始</param>
        /// <param name="slotNumber">パーティ番号</param>
        /// <returns></returns>
        public IObservable<List<IExtensible>> BeginMatch(bool isForce, PartySlot slotNumber)
        {
            // isForce and the party slot are forwarded unchanged, and the result is a list of
            // protobuf messages as the repository emits them.
            return _repository.BeginMatch(isForce, slotNumber);
        }

        /// <summary>
        /// 試合開始.
        /// </summary>
        /// <param name="playerPartyID"></param>
        /// <param name="rivalPartyID"></param>
        /// <returns></returns>
        public IObservable<List<IExtensible>> BeginBout(int playerPartyID, int rivalPartyID)
        {
            // Takes raw integer party IDs, unlike BeginMatch, which takes a PartySlot.
            return _repository.BeginBout(playerPartyID, rivalPartyID);
        }
        
        /// <summary>
        /// ボール消費
        /// </summary>
        /// <returns></returns>
        public IObservable<Unit> ConsumeBattleRequired(ProgressID progressId)
        {
            // Emits Unit only to signal completion; there is no payload.
            return _repository.ConsumeBattleRequired(progressId);
        }
        
        /// <summary>
        /// Match消費
        /// </summary>
        /// <returns></returns>
        public IObservable<Unit> ConsumeMatchRequired(ProgressID progressId)
        {
            // Same pattern as ConsumeBattleRequired, with a different repository call.
            return _repository.ConsumeMatchRequired(progressId);
        }
    }
}
