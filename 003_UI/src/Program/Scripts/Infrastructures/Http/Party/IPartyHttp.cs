/*
 * Party formation contract built on UniRx observables: GetList, InitParty (initial party data) and
 * GetListByGameUserID each emit a whole party list, while Update emits a single party. Party types
 * are written in full because the enclosing namespace is also named Party.
 */
using System;
using System.Collections.Generic;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.Party;
using UniRx;

namespace Program.Scripts.Infrastructures.Http.Party
{
    public interface IPartyHttp
    {
        /// <summary>
        /// パーティ編成ドメイン
        /// </summary>
        /// <returns></returns>
        IObservable<List<Program.Scripts.Domains.Party.Party>> GetList();

        /// <summary>
        /// パーティデータの初期値を返す
        /// </summary>
        /// <returns>パーティ編成ドメイン</returns>
        IObservable<List<Program.Scripts.Domains.Party.Party>> InitParty();

        IObservable<List<Program.Scripts.Domains.Party.Party>> GetListByGameUserID(
            Program.Scripts.Domains.GameUser.ID gameUserID
        );

        /// <summary>
        /// The caller supplies the comprehensive power as a float next to the party slot and its
        /// leader, normal members and sub member.
        /// </summary>
        IObservable<Program.Scripts.Domains.Party.Party> Update(
            float comprehensivePower,
            Program.Scripts.Domains.Party.PartySlot partySlot,
            Program.Scripts.Domains.Party.Slot leader,
            Program.Scripts.Domains.Party.NormalSlots normalMembers,
            Program.Scripts.Domains.Party.Slot subMember
        );
    }
}
