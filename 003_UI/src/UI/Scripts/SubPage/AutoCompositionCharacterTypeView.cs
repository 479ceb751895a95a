/*
 * Lets the player pick a character type for auto composition using five toggles. InitializeView
 * must run first. It builds a ToggleMap with every type seeded false, starts the map's setup
 * coroutine, attaches each toggle, and then calls SetObservation. SelectedCharacterType returns
 * the key of the first entry whose Value is true.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Character;
using UI.Scripts.Parts;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage
{
    public class AutoCompositionCharacterTypeView : MonoBehaviour
    {
        [SerializeField] Toggle _characterTypeAttackToggle;
        [SerializeField] Toggle _characterTypeDefenseToggle;
        [SerializeField] Toggle _characterTypeHealToggle;
        [SerializeField] Toggle _characterTypeTorickyToggle;
        [SerializeField] Toggle _characterTypeBalanceToggle;

        ToggleMap<CharacterType>  _toggleMap;
        
        public void InitializeView()
        {
            CreateToggleMap();
            _toggleMap.SetObservation(this);
        }

        public CharacterType SelectedCharacterType()
        {
            var characterType =  _toggleMap.Selection.FirstOrDefault(toggle => toggle.Value);
            // With nothing selected, FirstOrDefault yields the default pair, and the result is
            // default(CharacterType).
            return characterType.Equals(default) ? default : characterType.Key;
        }

        void CreateToggleMap()
        {
            // Every entry is seeded false; the toggles themselves are only attached afterwards
            // through Add.
            var toggleDictionary = new Dictionary<CharacterType, bool>
            {
                {CharacterType.Attacker,  false},
                {CharacterType.Defender, false},
                {CharacterType.Healer, false},
                {CharacterType.Tricky, false},
                {CharacterType.Balance, false}
            };
            
            _toggleMap = new ToggleMap<CharacterType>(toggleDictionary);
            // The coroutine runs up to its first yield here, before any toggle has been added to
            // the map.
            StartCoroutine(_toggleMap.InitializeToggleState());
            
            _toggleMap.Add(CharacterType.Attacker, _characterTypeAttackToggle);
            _toggleMap.Add(CharacterType.Defender, _characterTypeDefenseToggle);
            _toggleMap.Add(CharacterType.Healer, _characterTypeHealToggle);
            _toggleMap.Add(CharacterType.Tricky, _characterTypeTorickyToggle);
            _toggleMap.Add(CharacterType.Balance, _characterTypeBalanceToggle);
        }
    }
}
