/*
 * Prepares the unit-change sub page. It fetches owned characters, parties and owned equipment in
 * parallel, then builds one list-node view model for each non-material character. It then loads
 * the thumbnail and icon images the page needs, keeping _loading true until both waits finish.
 * Bind must run before LoadAsync, because the character it stores decides which node starts
 * selected, and before BindLoadedModels, which reads the party. BindLoadedModels gives the node
 * list, the party's filled slots, the equipment and the caller's thumbnail view model to a swap
 * view model, and relays that model's close events through OnCloseAsObservable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Common;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.PageViewModels.UnitPage;
using Program.Scripts.Components.Character;
using Program.Scripts.Components.Equipment;
using Program.Scripts.Components.Party;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Party;
using Program.Scripts.Domains.Equipment;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.SubPage;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    using Unit = UniRx.Unit;
    /// <summary>
    /// ユニット変更画面のトランジションクラス
    /// </summary>
    public class UnitChangeTransition : CommonSubPageTransition
    {
        /// <summary>
        /// Node view models for the character list; the list object is created in LoadAsync and
        /// refilled in place by CreateListCommonThumbnailCharacterStatusViewModel.
        /// </summary>
        private List<CharacterListNodeViewModel> _listCharacterViewModels;
        private IPartyMemberThumbnailViewModel _partyMemberThumbnailViewModels;
        private Party _party;
        private Dictionary<PartyPosition, Slot> _partyMap;
        private Equipments _equipments;
        /// <summary>
        /// Character passed to Bind; its UniqueID is compared with each character's to mark the
        /// matching node as selected, and null leaves every node unselected.
        /// </summary>
        private Character _selectedCharacter;

        /// <summary>
        /// Filled by LoadParty and LoadHavingCharacter during the first wait in LoadAsync, and null
        /// until then.
        /// </summary>
        private List<Party> _partys;
        private List<Character> _characters;


        /// <summary>
        /// Raised each time the swap view model reports a close; exposed through AsObservable so
        /// outside code can subscribe but cannot push values.
        /// </summary>
        private readonly Subject<Unit> _onClose = new Subject<Unit>();

        public IObservable<Unit> OnCloseAsObservable
        {
            get { return _onClose.AsObservable(); }
        }

        /// <summary>
        /// 初めてロードする
        /// </summary>
        /// <returns></returns>
        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;

            _listCharacterViewModels = new List<CharacterListNodeViewModel>();
            
            // The three fetches run together, and the coroutine resumes once all of them have
            // completed, with the loading layer shown meanwhile.
            yield return AsyncWork.WaitingWorksWithLoadingLayer(Observable.WhenAll(
                LoadHavingCharacter(),
                LoadParty(),
                LoadHavingEquipment()
            ).ToYieldInstruction());

            // Built after all three fetches finish, so _partys and _equipments are available.
            CreateListCommonThumbnailCharacterStatusViewModel(_characters);

            // Thumbnail IDs come from every owned character, material units included, with
            // duplicates dropped so each image is requested once: characters with IDs A, A and B
            // give two requests.
            var characterThumbnailResourceIDs = _characters
                .Select(character => character.ResourceID.Value).Distinct();

            // This batch waits for the first because it needs _characters; the loaders that return
            // other types are converted to Unit so WhenAll can combine them.
            yield return AsyncWork.WaitingWorksWithLoadingLayer(Observable.WhenAll(
                CommonCharacterThumbnailLoader.Load(characterThumbnailResourceIDs),
                CommonGradeImageLoader.LoadGradeIconsWithBG(),
                CommonIconLoader.LoadUnitTypeIconImages(),
                CommonIconLoader.LoadParameterIconImages(),
                CommonIconLoader.LoadLockIcon().AsUnitObservable(),
                CommonIconLoader.LoadNewIconForCommonThumbnailImage().AsUnitObservable(),
                CommonIconLoader.LoadInOrganizationIcon().AsUnitObservable(),
                CommonIconLoader.LoadRemoveIconImage().AsUnitObservable(),
                CommonIconLoader.LoadPartyLeaderIconImage().AsUnitObservable(),
                CommonIconLoader.LoadPartySubIconImage().AsUnitObservable()
            ).ToYieldInstruction());


            _loading.Value = false;
        }

        /// <summary>
        /// 所持キャラを読み込む
        /// </summary>
        private IObservable<Unit> LoadHavingCharacter()
        {
            return GetHavingCharacterComponent.Instance.GetHavingCharacterListNoCache()
                .Do(characters =>
                    {
                        // Stored here so the node list can be built from it once the first wait in
                        // LoadAsync ends.
                        _characters = characters;

                        // SeeCharacters runs as its own coroutine and LoadAsync does not wait for
                        // it; an error there is logged and rethrown inside that coroutine's error
                        // callback.
                        GetHavingCharacterComponent.Instance.SeeCharacters(_characters)
                            .StartAsCoroutine(_ => { }, ex =>
                            {
                                Debug.LogException(ex);
                                throw ex;
                            });
                    })
                .AsUnitObservable().Do(_ => { },
                    ex =>
                    {
                        // Errors from the character fetch are logged, then rethrown from this
                        // error callback.
                        Debug.LogException(ex);
                        throw ex;
                    });
        }

        /// <summary>
        /// ユニットのスロットを作成する
        /// </summary>
        /// <param name="listCharacter"></param>
        private void CreateListCommonThumbnailCharacterStatusViewModel(List<Character> listCharacter)
        {
            // Material units are left out of the list. The query is lazy, so it only runs during
            // AddRange below, after the old nodes have been cleared.
            var listCharacterViewModel = listCharacter
                .Where(chara => !chara.Group.IsMaterialUnit)
                .Select(character =>
                {
                    var isSelectedCharacter = _selectedCharacter != null &&
                                              _selectedCharacter.UniqueID.Value == character.UniqueID.Value;

                    // Each node receives the party list and the equipment from the first wait, so
                    // this must not run before those fetches have finished.
                    var viewModel = new CharacterListNodeViewModel(character, _partys, true,false, true, _equipments);
                    viewModel.UpdateIsSelected(isSelectedCharacter);
                    return viewModel;
                });

           _listCharacterViewModels.Clear();
           _listCharacterViewModels.AddRange(listCharacterViewModel);
        }

        /// <summary>
        /// パーティを読み込む
        /// </summary>
        private IObservable<Unit> LoadParty()
        {
            return PartyComponent.Instance.GetList()
                .Do(listParties =>
                    {
                        _partys = listParties;
                    }
                    , ex =>
                    {
                        Debug.LogException(ex);
                        throw ex;
                    })
                .AsUnitObservable();
        }

        /// <summary>
        /// 所持装備を読み込む
        /// </summary>
        private IObservable<Unit> LoadHavingEquipment()
        {
            return HavingEquipmentComponent.Instance.GetEquipmentList()
                .Do(equipments =>
                    {
                        _equipments = equipments;
                    }
                    , ex =>
                    {
                        Debug.LogException(ex);
                        throw ex;
                    })
                .AsUnitObservable();
        }

        /// <summary>
        /// ユニット変更をセットする
        /// </summary>
        public override void BindLoadedModels()
        {
            var view = _pageInstance.GetComponent<PartyCompositionSwapView>();
            // Only positions holding a slot with a character are passed on; empty positions are
            // dropped.
            var slots = _party.PartyMap.Where(x => x.Value != null && x.Value.Character != null);
            var viewModel = new PartyCompositionSwapViewModel(_listCharacterViewModels, slots, _equipments, _party, _partyMemberThumbnailViewModels);
            // Each close event from the swap view model is forwarded to _onClose.
            viewModel.OnCloseAsObservable.Subscribe(_onClose.OnNext);
            view.Bind(viewModel);
        }

        /// <summary>
        /// Stores the caller's thumbnail view model, the party to edit and the character to
        /// preselect; call it before LoadAsync so the selection is applied when the nodes are
        /// built.
        /// </summary>
        public void Bind(IPartyMemberThumbnailViewModel partyMemberThumbnailViewModel, Party party, Character character)
        {
            _party = party;
            _partyMemberThumbnailViewModels = partyMemberThumbnailViewModel;
            _selectedCharacter = character;
        }
    }
}
