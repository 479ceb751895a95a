/*
 * Supporter contract for quest battles: two reads keyed by a QuestBattle ID return the battle's
 * supporter list or its NPC character detail. Entry registers the current user as a supporter, and
 * FindMyself emits the user's own SupportUsage result.
 */
using System;
using System.Collections.Generic;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Quest.QuestBattle;
using Program.Scripts.Domains.SupportUser;
using UniRx;

namespace Program.Scripts.Infrastructures.Http.SupporterUser
{
    /// <summary>
    /// Every member returns a UniRx observable; Entry takes no input and emits only Unit.
    /// </summary>
    public interface ISupporterUserHttp
    {
        /// <summary>
        /// 指定されたバトルのサポート対象ユーザー一覧を取得します
        /// </summary>
        /// <param name="battleID">バトルID</param>
        /// <returns>サポート対象ユーザー一覧</returns>
        IObservable<List<Supporter>> GetList(Program.Scripts.Domains.Quest.QuestBattle.ID battleID);

        /// <summary>
        /// 指定されたバトルのNPCキャラクター情報を取得します
        /// </summary>
        /// <param name="battleID">バトルID</param>
        /// <returns>NPCキャラクター情報</returns>
        IObservable<CharacterDetail> GetNPCCharacterDetail(Program.Scripts.Domains.Quest.QuestBattle.ID battleID);

        /// <summary>
        /// サポート対象ユーザーとして自分を登録
        /// </summary>
        /// <returns></returns>
        IObservable<Unit> Entry();

        /// <summary>
        /// 自分のサポートユーザー一覧を取得
        /// </summary>
        /// <returns></returns>
        IObservable<Domains.SupportUser.SupportUsage.Result> FindMyself();
    }
}
