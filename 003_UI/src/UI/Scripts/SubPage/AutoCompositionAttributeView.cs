/*
 * Lets the player pick a character attribute for auto composition using five toggles, and reports
 * the pick. InitializeView must run before SelectedAttributeType. It builds a ToggleMap keyed by
 * attribute, starts the map's setup coroutine, registers each toggle, and then calls
 * SetObservation.
 */
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Parts;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage
{
    public class AutoCompositionAttributeView : MonoBehaviour
    {
        [SerializeField] Toggle _attributeTypeRedToggle;
        [SerializeField] Toggle _attributeTypeBlueToggle;
        [SerializeField] Toggle _attributeTypeGreenToggle;
        [SerializeField] Toggle _attributeTypeBlackToggle;
        [SerializeField] Toggle _attributeTypeWhiteToggle;

        ToggleMap<CharacterAttributeType> _toggleMap;
        
        public void InitializeView()
        {
            CreateToggleMap();
            _toggleMap.SetObservation(this);
        }

        public CharacterAttributeType SelectedAttributeType()
        {
            // Takes the first entry whose Value is true. If none is, FirstOrDefault yields the
            // default pair, which equals default, so the method returns
            // default(CharacterAttributeType).
            var attributeType =  _toggleMap.Selection.FirstOrDefault(toggle => toggle.Value);
            return attributeType.Equals(default) ? default : attributeType.Key;
        }

        void CreateToggleMap()
        {
            // Each Toggle converts to bool through UnityEngine.Object's implicit conversion, so an
            // entry starts true when its toggle reference is assigned and false when it is
            // missing.
            var toggleDictionary = new Dictionary<CharacterAttributeType, bool>
            {
                {CharacterAttributeType.Red, _attributeTypeRedToggle},
                {CharacterAttributeType.Blue, _attributeTypeBlueToggle},
                {CharacterAttributeType.Green, _attributeTypeGreenToggle},
                {CharacterAttributeType.Black, _attributeTypeBlackToggle},
                {CharacterAttributeType.White, _attributeTypeWhiteToggle}
            };
            
            _toggleMap = new ToggleMap<CharacterAttributeType>(toggleDictionary);
            // StartCoroutine runs the coroutine up to its first yield right here, before any of
            // the Add calls below.
            StartCoroutine(_toggleMap.InitializeToggleState());
            
            _toggleMap.Add(CharacterAttributeType.Red, _attributeTypeRedToggle);
            _toggleMap.Add(CharacterAttributeType.Blue, _attributeTypeBlueToggle);
            _toggleMap.Add(CharacterAttributeType.Green, _attributeTypeGreenToggle);
            _toggleMap.Add(CharacterAttributeType.Black, _attributeTypeBlackToggle);
            _toggleMap.Add(CharacterAttributeType.White, _attributeTypeWhiteToggle);
        }
    }
}
