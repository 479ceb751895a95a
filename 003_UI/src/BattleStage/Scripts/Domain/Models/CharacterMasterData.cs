/*
 * Holds a character's fixed battle data: name, battle-side resource ID, element, character type,
 * eponym and initial act order. The constructor sets all of it, and the setters are private;
 * within the class, only SetResourceID changes a value afterward.
 */
using System;
using UnityEngine;
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Character;
// The battle side has its own ResourceID; the character domain's one is not meant here.
using ResourceID = BattleStage.Scripts.Domain.BattleUnit.ResourceID;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models
{
    [Serializable]
    public class CharacterMasterData
    {
        /// <summary>
        /// The resource ID string is wrapped in the battle-side ResourceID. Eponym defaults to an
        /// empty string and initialActOrder defaults to 0.
        /// </summary>
        public CharacterMasterData(string resouceId, string name, Element element, CharacterType characterType, string eponym = "", int initialActOrder = 0)
        {
            ResourceID = new ResourceID(resouceId);
            Name = name;
            Element = element;
            CharacterType = characterType;
            Eponym = eponym;
            InitialActOrder = initialActOrder;
        }

        [Show]
        public string Name { get; private set; }

        [Show]
        public ResourceID ResourceID { get; private set; }

        [Show]
        public Element Element { get; private set; }

        [Show]
        public CharacterType CharacterType { get; private set; }

        [Show]
        public string Eponym { get; private set; }

        /// <summary>
        /// BattleFormulas returns this value as a unit's starting act order in every wave after the
        /// first.
        /// </summary>
        [Show]
        public int InitialActOrder { get; private set; }

        /// <summary>
        /// Replaces the resource ID with a new ResourceID built from the given string; the other
        /// fields stay as they are.
        /// </summary>
        public void SetResourceID(string resourceId)
        {
            ResourceID = new ResourceID(resourceId);
        }

    }
}
