/*
 * Combines two repositories for support users. An ISupportUserRepository supplies supporter lists,
 * NPC character details and the support draw entry. An IResultRepository supplies the caller's own
 * support usage result. The lazily created Instance wires SupportUserRepository.GetInstance() and
 * ResultRepository.GetInstance().
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Program.Scripts.Domains.SupportUser;
using Program.Scripts.Domains.SupportUser.SupportUsage;
using Program.Scripts.Domains.Quest.QuestBattle;
using UniRx;
using Program.Scripts.Domains.Character;

namespace Program.Scripts.Components.SupportUser
{
    public class SupportUserComponent
    {
        private static SupportUserComponent _instance;
        private readonly ISupportUserRepository _supportUserRepository;
        private readonly IResultRepository _resultRepository;

        private SupportUserComponent(
            ISupportUserRepository supportUserRepository,
            IResultRepository resultRepository)
        {
            this._supportUserRepository = supportUserRepository;
            this._resultRepository = resultRepository;
        }

        public static SupportUserComponent Instance
        {
            // Both repositories are fetched together on first access. The private constructor
            // keeps Instance as the only way to build the component.
            get { return _instance ?? (_instance = new SupportUserComponent(SupportUserRepository.GetInstance(), ResultRepository.GetInstance())); }
        }

        public IObservable<List<Supporter>> GetSupporters(Domains.Quest.QuestBattle.ID questID)
        {
            // The supporter list is looked up per quest battle ID.
            return _supportUserRepository.GetList(questID);
        }

        /// <summary>
        /// NPC支援使役者のデータを取得する。
        /// </summary>
        /// <param name="battleID">クエスト戦闘ID</param>
        public IObservable<CharacterDetail> GetNPCCharacterDetail(Domains.Quest.QuestBattle.ID battleID)
        {
            return _supportUserRepository.GetNPCCharacterDetail(battleID);
        }

        /// <summary>
        /// 支援ガチャを実行
        /// </summary>
        public IObservable<Unit> Entry()
        {
            // Emits only Unit. The outcome is fetched separately through GetSupportUsageResult.
            return _supportUserRepository.Entry();
        }

        /// <summary>
        /// 支援ガチャの結果を取得する
        /// </summary>
        public IObservable<Result> GetSupportUsageResult() 
        {
            // Reads from the result repository through FindMyself, not from the support user
            // repository used by Entry.
            return _resultRepository.FindMyself();
        }
        
    }
}
