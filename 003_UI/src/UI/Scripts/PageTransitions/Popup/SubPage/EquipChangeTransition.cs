/*
 * Opens the equipment change sub-page using state handed in through Initialize. Once the page
 * closes, it clears the new flag on equipment of the chosen type. Nothing is loaded. Binding
 * passes the set view, a fresh view model, the equipment collection, the character list, the equip
 * type and the character ID to the view. On close, new items of that type are collected and sent
 * to the equipment component while a short loading indicator shows.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Equipment;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Equipment;
using UI.Scripts.Page.View;
using UI.Scripts.PageViewModels.Equipment;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.SubPage;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    public class EquipChangeTransition : CommonSubPageTransition
    {
        /// <summary>
        /// Starts empty, and nothing in this class adds to it before it reaches the view.
        /// </summary>
        private List<Character> _characters = new List<Character>();

        private EquipSetView _equipSetView;
        private EquipType _equipType;
        private int _uniqueCharacterID;
        private Equipments _equipments;

        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels()
        {
            var view = _pageInstance.gameObject.GetComponent<EquipmentChangeView>();
            var viewModel = new EquipmentChangeViewModel();
            view.Bind(_equipSetView, viewModel, _equipments,  _characters, _equipType, _uniqueCharacterID);
            
            // Runs when the sub-page closes, after the user has finished changing equipment.
            CloseAsObservable().Subscribe(x =>
            {
                // Only items that are both new and of the chosen type are kept. For example, with
                // three new items of which two match _equipType, two are sent.
                var newEquipments = _equipments.EnumurateWithSortFilter(EquipmentPageType.EquipmentList)
                    .Where(eq => eq.IsNew && eq.TypeId == _equipType).ToList();
                
                // With no matching new items, no request is made and no loading indicator is
                // shown.
                if(newEquipments.Count == 0)
                {
                    return;
                }
                    
                SeeEquipments(new Equipments(newEquipments, EquipmentPageType.EquipmentList)).ToYieldInstruction();       
            });
        }
        
        /// <summary>
        /// Sends the given equipment to the owned-equipment component to mark it as seen. The short
        /// loading indicator is ended in both callbacks, so it closes whether the request succeeds
        /// or fails; a failure is only logged.
        /// </summary>
        private IEnumerator SeeEquipments(Equipments equipments)
        {
            var shortLoadingObject = LoadingShortTransition.StartLoading();
            yield return HavingEquipmentComponent.Instance.SeeEquipments(equipments).
                StartAsCoroutine( 
                    _ =>
                    {
                        LoadingShortTransition.EndLoading(shortLoadingObject);
                    },
                    ex =>
                { 
                    LoadingShortTransition.EndLoading(shortLoadingObject); 
                    Debug.LogError("Failed to Remove New Flag:" + ex.Message);
                });
        }

        /// <summary>
        /// Must be called before BindLoadedModels, since binding and the close handler read every
        /// field set here.
        /// </summary>
        public void Initialize(EquipSetView view ,EquipType type, int uniqueCharacterID, Equipments equipments)
        {
            _equipSetView = view;
            _equipType = type;
            _uniqueCharacterID = uniqueCharacterID;
            _equipments = equipments;
        }
    }
}
