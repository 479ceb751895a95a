/*
 * Wraps the break-limit calls of the character repository behind a lazily created instance.
 * GetMaterialList fetches the available materials, and BreakLimit sends the unique ID of the
 * target character and a material ID. Each call returns the repository's observable unchanged.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.BreakLimit;
using Program.Scripts.Domains.MyData;
using UniRx;
using UnityEngine;

namespace Program.Scripts.Components.Character
{
    public class CharacterBreakLimitComponent
    {
        private readonly ICharacterRepository _characterRepository;
        private static CharacterBreakLimitComponent _instance;

        private CharacterBreakLimitComponent(ICharacterRepository characterRepository)
        {
            _characterRepository = characterRepository;
        }

        public static CharacterBreakLimitComponent Instance
        {
            get
            {
                // Created on first access with CharacterRepository.GetInstance(); later reads
                // reuse it.
                if (_instance == null)
                {
                    _instance = new CharacterBreakLimitComponent(CharacterRepository.GetInstance());
                }
                
                return _instance;
            }
        }
        
        /// <summary>
        /// 限界突破の素材リストを取得
        /// </summary>
        /// <returns></returns>
        public IObservable<List<BreakLimitMaterial>> GetMaterialList()
        {
            return _characterRepository.GetBreakLimitMaterial();
        }
        
        /// <summary>
        /// 限界突破
        /// </summary>
        /// <returns></returns>
        public IObservable<BreakLimitCharacterResult> BreakLimit(UniqueID id, int materialID)
        {
            // The material ID is a plain int taken from the caller, with no check here against
            // GetMaterialList.
            return _characterRepository.BreakLimit(id, materialID);
        }
    }
}
