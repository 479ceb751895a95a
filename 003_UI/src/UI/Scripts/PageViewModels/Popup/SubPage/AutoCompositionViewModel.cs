/*
 * Builds a party automatically from the player's characters and equipment, using the chosen
 * criteria, and saves it. Bind must run first, since it supplies the party slot, ID, type and
 * optional quest that OnClickDeterminationButton reads. The button handler loads equipment and
 * characters together, computes a formation, updates the party through PartyComponent and
 * announces the saved party on OnChangePartyOrganization.
 */
using Program.Scripts.Components.Character;
using Program.Scripts.Components.Equipment;
using Program.Scripts.Components.Party;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Party;
using Program.Scripts.Domains.Party.AutoComposition;
using Program.Scripts.Domains.Quest;
using Program.Scripts.Utils;
using System;
using System.Linq;
using Program.Scripts.Domains.Quest.QuestBattle;
using UI.Scripts.Interfaces.Quest;
using UI.Scripts.PageTransitions;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Popup.SubPage
{
    using ID = Program.Scripts.Domains.Party.ID;
    using Quest = Program.Scripts.Domains.Quest.Quest;
    public class AutoCompositionViewModel : IAutoCompositionViewModel
    {
        public Quest Quest { get; private set; }
        public ID PartyID { get; private set; }
        public PartySlot PartySlot { get; private set; }

        public PartyType PartyType
        {
            get;
            private set;
        }

        private readonly Subject<Party> _onChangePartyOrganization = new Subject<Party>();
        public IObservable<Party> OnChangePartyOrganization
        {
            get { return _onChangePartyOrganization; }
        }

        public void OnClickCloseButton()
        {
            
        }

        public void OnClickDeterminationButton(CharacterType selectCharacterType, UI.Scripts.UIEnum.SortFilterType.Character.CharacterAttributeType selectAttributeType, UI.Scripts.UIEnum.CharacterStatusParameterType selectStatusParameterType)
        {
            // The settings take the attribute type before the character type, the reverse of this
            // method's parameter order.
            var autoCompositionSettings = new AutoCompositionSettings(
                selectAttributeType, 
                selectCharacterType,
                selectStatusParameterType,
                null);
            

            LoadingShortTransition.StartLoading(true);
            // Zip pairs the first equipment list with the first character list, so both requests
            // must emit before the formation is computed.
            var zip = Observable.Zip(
            HavingEquipmentComponent.Instance.GetEquipmentList(),
            GetHavingCharacterComponent.Instance.GetHavingCharacterList(),
            (equipment, character) => new { equipment, character });

            zip.Select(data =>
                {
                    // 素材キャラを省く
                    var validCharacters = data.character.Where(d => !d.Group.IsMaterialUnit).ToList();

                    // When there is no quest, or the quest is not a battle, no battle conditions
                    // are passed to the calculation.
                    var questBattleCondition = Quest != null && Quest.IsBattle()
                        ? Quest.GetQuestBattle().Conditions
                        : null;

                    var autoCompositionPartyFormation =
                        PartyAutoCompositionCalculate.CreateAutoCompositionPartyFormation(PartyID,
                            validCharacters, data.equipment.EnumurateWithSortFilter(
                                UI.Scripts.PageViewModels.Equipment.EquipmentPageType.EquipmentList),
                            autoCompositionSettings,
                            questBattleCondition);

                    return new Party(PartyID, PartySlot, PartyType, autoCompositionPartyFormation);
                })
                .SelectMany(party => PartyComponent.Instance.Update(party))
                .First()
                .Subscribe(x =>
                {
                    // Loading ends on both the success path and the error path, before the result
                    // is published or logged.
                    LoadingShortTransition.EndLoading();
                    _onChangePartyOrganization.OnNext(x);
                }, ex =>
                {
                    LoadingShortTransition.EndLoading();
                    Debug.LogException(ex);
                });
        }

        public void Bind(PartySlot partySlot, ID partyID, PartyType partyType, Quest quest = null)
        {
            // Stores the values without checks; calling it again replaces them for the next
            // determination click.
            Quest = quest;
            PartyID = partyID;
            PartyType = partyType;
            PartySlot = partySlot;
        }
    }
}
