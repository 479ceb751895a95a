/*
 * Loads everything the character detail sub page needs and binds it to CharacterDetailAView. The
 * caller picks the source with one of the Bind overloads: a held character ID, optionally marked
 * as an NPC, or a Supporter whose detail is already loaded. LoadAsync runs in a fixed order. It
 * loads equipment, then the character detail, then the experience table for the character's grade,
 * then the evolution group's library history, then the voice pattern list. The later steps depend
 * on the character detail. BindLoadedModels turns the voice patterns into playback button view
 * models and forwards the character's lock state to an optional caller property. It then builds
 * the view model.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.VoicePattern;
using Program.Scripts.Domains.Character.Status;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Character.Enhance;
using Program.Scripts.Domains.SupportUser;
using Program.Scripts.Domains.Quest.QuestBattle;
using Program.Scripts.Domains.Library.Character;
using Program.Scripts.Components.Character;
using Program.Scripts.Components.Character.VoicePattern;
using Program.Scripts.Components.Equipment;
using Program.Scripts.Components.SupportUser;
using Program.Scripts.Components.Library.Character;
using UI.Scripts.Parts;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.PageViewModels.Common;
using UI.Scripts.Parts.Common;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    using Unit = UniRx.Unit;
    public class CharacterDetailATransition : CommonSubPageTransition
    {
        /// <summary>
        /// True when the library holds at least one history entry for the character's evolution
        /// group.
        /// </summary>
        private bool _isHaveCharacter;
        private CharacterDetail _loadedModel;
        private List<VoicePattern> _voicePatternList;
        private Equipments _equipments;
        /// <summary>
        /// For NPCs this value is reused as the NPC character ID when the detail is fetched.
        /// </summary>
        private Program.Scripts.Domains.Character.UniqueID _havingCharcterId;
        /// <summary>
        /// Optional property owned by the caller that receives lock state changes; null skips the
        /// lock subscription entirely.
        /// </summary>
        private IReactiveProperty<bool> _onCharacterThumbnailLockStateChanged;
        private Supporter _supporter;
        private bool _isNPC;
        private CharacterExperienceTable _experienceList;
        
        public CharacterDetailATransition()
        {}
        public override IEnumerator LoadAsync()
        {
            // A short loading overlay covers the whole sequence and is ended at the end of this
            // method, after _loading is cleared.
            var loadingGameObject = LoadingShortTransition.StartLoading(loadImage: true);
            _loading.Value = true;
            
            // Equipment is fetched first and does not depend on which character is shown.
            var havingEquipmentsOperation = 
                HavingEquipmentComponent.Instance.GetEquipmentList().ToYieldInstruction();
            yield return havingEquipmentsOperation;
            _equipments = havingEquipmentsOperation.Result;

            // A Supporter already carries its detail, so the server fetch is skipped in that case.
            if (_supporter == null)
            {
                ObservableYieldInstruction<CharacterDetail> characterDetailOperation;
                if(!_isNPC)
                {
                    characterDetailOperation =
                        GetCharacterDetailComponent.Instance.GetCharacterDetailNoCache(_havingCharcterId).ToYieldInstruction();
                }
                else
                {
                    // NPC details come from the support user component, keyed by the same numeric
                    // value wrapped as a quest battle ID.
                    var npcCharacterId = new Program.Scripts.Domains.Quest.QuestBattle.ID(_havingCharcterId.Value);
                    characterDetailOperation =
                        SupportUserComponent.Instance.GetNPCCharacterDetail(npcCharacterId).ToYieldInstruction();
                }
                
                yield return characterDetailOperation;
                _loadedModel = characterDetailOperation.Result;
            }
            else
            {
                _loadedModel = _supporter.CharacterDetail;
            }
            // Needs _loadedModel, so it has to follow the character detail step; the table is
            // chosen by the character's grade.
            var experienceTableOperation =
                GetExperienceTableComponent.Instance.GetExperienceTable(_loadedModel.Character.Spec.Grade).ToYieldInstruction();
            yield return experienceTableOperation;
            _experienceList = experienceTableOperation.Result;

            var evolutionGroupHistoryOperation =
                CharacterLibraryComponent.GetInstance().
                    GetCharacterHistoryListByGroup(_loadedModel.Character.Group.GroupID)
                    .ToYieldInstruction();
            yield return evolutionGroupHistoryOperation;
            // Any entry for the group counts; an empty history gives false.
            _isHaveCharacter = evolutionGroupHistoryOperation.Result.ToList().Count != 0;

            var loadVoicePatternList = LoadVoicePatternList();
            yield return loadVoicePatternList.ToYieldInstruction();
            
            _loading.Value = false;
        
            LoadingShortTransition.EndLoading(loadingGameObject);
        }

        /// <summary>
        /// Refreshes the voice pattern list, then takes only the first list GetList emits and
        /// stores it in _voicePatternList before finishing as a Unit stream.
        /// </summary>
        private UniRx.IObservable<Unit> LoadVoicePatternList()
        {
            var voicePatternComponent = VoicePatternComponent.GetInstance();
            return voicePatternComponent.RefreshList()
                .SelectMany(_ => voicePatternComponent.GetList().First().Do(voicePatternList => _voicePatternList = voicePatternList).AsUnitObservable());
        }

        public override void BindLoadedModels()
        {
            // Every playback button shares the character's resource ID and differs only by voice
            // pattern.
            var resourceID = _loadedModel.Character.ResourceID.Value;
            var voicePatterns = _voicePatternList.Select(voicePattern => 
                (IVoicePlaybackButtonViewModel)new VoicePlaybackButtonViewModel(resourceID, voicePattern)).ToList().AsReadOnly();
            
            // Runs before the view is bound; it returns at once when no lock property was given.
            SubcribeCharacterLockedObservable();
            
            var characterDetailView = PageInstance.GetComponent<CharacterDetailAView>();
            var viewModel = new CharacterDetailAViewModel(_loadedModel, voicePatterns, characterDetailView, _equipments, _experienceList, _isHaveCharacter);
            characterDetailView.Bind(viewModel);
        }

        public void Bind(Program.Scripts.Domains.Character.UniqueID havingId, IReactiveProperty<bool> lockedProperty = null, bool isNPC = false)
        {
            _havingCharcterId = havingId;
            _onCharacterThumbnailLockStateChanged = lockedProperty;
            // Clears any earlier Supporter so that LoadAsync fetches the detail by ID.
            _supporter = null;
            _isNPC = isNPC;
        }

        /// <summary>
        /// Sets the supporter and takes the character ID from it; the lock property and NPC flag
        /// keep their earlier values.
        /// </summary>
        public void Bind(Supporter supporter)
        {
            _supporter = supporter;
            _havingCharcterId = _supporter.Character.UniqueID;
        }
        
        private void SubcribeCharacterLockedObservable()
        {
            //非所持キャラではこれは処理しない。
            if (_onCharacterThumbnailLockStateChanged == null)
            {
                return;
            }
            
            // Each value IsLock emits is copied into the caller's property, keeping an external
            // thumbnail's lock icon in step with this page.
            _loadedModel.Character.UserSettings.IsLock.
                Subscribe(isLocked =>
            {
                _onCharacterThumbnailLockStateChanged.Value = isLocked;
            });
        }
    }
}
