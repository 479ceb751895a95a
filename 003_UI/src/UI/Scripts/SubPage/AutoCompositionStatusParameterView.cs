/*
 * Lets the player pick one of four status parameters (HP, attack, defense, agility) for auto
 * composition using toggles. InitializeView must run first. It builds a ToggleMap, starts the
 * map's setup coroutine, registers the toggles, and then calls SetObservation.
 * SelectedStatusParameterType returns the key of the first entry whose Value is true.
 */
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Parts;
using UI.Scripts.UIEnum;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage
{
    public class AutoCompositionStatusParameterView : MonoBehaviour
    {
        [SerializeField] Toggle _statusParameterTypeHpToggle;
        [SerializeField] Toggle _statusParameterTypeAttackToggle;
        [SerializeField] Toggle _statusParameterTypeDefenseToggle;
        [SerializeField] Toggle _statusParameterTypeAgilityToggle;

        ToggleMap<CharacterStatusParameterType> _toggleMap;
        
        public void InitializeView()
        {
            CreateToggleMap();
            _toggleMap.SetObservation(this);
        }

        public CharacterStatusParameterType SelectedStatusParameterType()
        {
            var strength =  _toggleMap.Selection.FirstOrDefault(toggle => toggle.Value);
            // If no entry is true, the default pair compares equal to default, and the method
            // returns default(CharacterStatusParameterType).
            return strength.Equals(default) ? default : strength.Key;
        }

        void CreateToggleMap()
        {
            var toggleDictionary = new Dictionary<CharacterStatusParameterType, bool>();
            // Dictionary.Add throws on a duplicate key, so each parameter may appear only once.
            // The Toggle argument becomes true when assigned, through UnityEngine.Object's
            // implicit bool conversion.
            toggleDictionary.Add(CharacterStatusParameterType.Hp, _statusParameterTypeHpToggle);
            toggleDictionary.Add(CharacterStatusParameterType.Attack, _statusParameterTypeAttackToggle);
            toggleDictionary.Add(CharacterStatusParameterType.Defense, _statusParameterTypeDefenseToggle);
            toggleDictionary.Add(CharacterStatusParameterType.Agility, _statusParameterTypeAgilityToggle);
            
            _toggleMap = new ToggleMap<CharacterStatusParameterType>(toggleDictionary);
            // Its code up to the first yield runs before the Add calls below.
            StartCoroutine(_toggleMap.InitializeToggleState());
            
            _toggleMap.Add(CharacterStatusParameterType.Hp, _statusParameterTypeHpToggle);
            _toggleMap.Add(CharacterStatusParameterType.Attack, _statusParameterTypeAttackToggle);
            _toggleMap.Add(CharacterStatusParameterType.Defense, _statusParameterTypeDefenseToggle);
            _toggleMap.Add(CharacterStatusParameterType.Agility, _statusParameterTypeAgilityToggle);
        }
    }
}
