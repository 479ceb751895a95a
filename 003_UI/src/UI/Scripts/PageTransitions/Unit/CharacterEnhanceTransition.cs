/*
 * Prepares the character enhance page. The first parallel batch fetches owned characters (no
 * cache) and enhancement gold costs. It also fetches equipment, parties, the
 * acquisition-experience table and the character experience table, and refreshes gold and maximum
 * possession. Each result is stored into a field through Do. Unlike the break-limit page,
 * SeeCharacters is chained inside this batch with SelectMany, so it starts as soon as the
 * character list arrives. A second batch then preloads thumbnails for the distinct resource IDs,
 * plus the grade and icon images. BindLoadedModels builds a CharacterEnhanceStateStore from all
 * six stored values and binds its view model together with the page's game object.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AssetBundles;
using Program.Scripts.Components.Character;
using Program.Scripts.Components.Communication.TellMeDomain;
using Program.Scripts.Components.Equipment;
using Program.Scripts.Components.Party;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Enhance;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Party;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Page.Character;
using UI.Scripts.PageViewModels.Character.Enhance;
using UI.Scripts.PageViewModels.Equipment;
using UniRx;

namespace UI.Scripts.PageTransitions.Unit
{
    public class CharacterEnhanceTransition : PageTransition
    {
        /// <summary>
        /// These fields are null until the first batch in LoadAsync completes; the character and
        /// gold lists are stored as copies made by ToList.
        /// </summary>
        List<Program.Scripts.Domains.Character.Character> _havingCharacters;
        Equipments _equipments;
        List<CharacterEnhancementGold> _enhanceConsumeGoldList;
        List<Party> _parties;
        List<AcquisitionExperienceTable> _acquisitionExperienceTable;
        List<CharacterExperienceTable> _characterEcperimentalTable;

        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;
            // The batch finishes only when every request has completed. That includes the
            // SeeCharacters call chained after the character fetch.
            yield return AsyncWork.WaitingWorksWithLoadingLayer(Observable.WhenAll(
                GetHavingCharacterComponent.Instance.GetHavingCharacterListNoCache()
                    .Do(characters => _havingCharacters = characters.ToList())
                    .SelectMany(characters => GetHavingCharacterComponent.Instance.SeeCharacters(characters))
                    .AsUnitObservable(),
                CharacterEnhanceComponent.Instance.GetEnhancementConsumeGoldTable()
                    .Do(enhanceConsumeGoldList => _enhanceConsumeGoldList = enhanceConsumeGoldList.ToList())
                    .AsUnitObservable(),
                HavingEquipmentComponent.Instance.GetEquipmentList()
                    .Do(equipments => _equipments = equipments)
                    .AsUnitObservable(),
                ConsumableCurrencyData.Instance.RefleshGold(),
                PartyComponent.Instance.GetList()
                    .Do(listParties => _parties = listParties)
                    .AsUnitObservable(),
                HavingData.Instance.RefreshMaxPossession(),
                CharacterAcquisitionExperienceComponent.Instance.GetAcquisitionExperienceTable()
                    .Do(tableList => _acquisitionExperienceTable = tableList)
                    .AsUnitObservable(),
                GetExperienceTableComponent.Instance.GetExperienceTable()
                    .Do(tableList => _characterEcperimentalTable = tableList)
                    .AsUnitObservable()
            ).ToYieldInstruction());

            // Read after the first batch, so _havingCharacters is already set. Repeated resource
            // IDs are loaded only once.
            var characterThumbnailResourceIDs = _havingCharacters.Select(character => character.ResourceID.Value).Distinct();
            // These images are loaded ahead of binding so the common thumbnails and their icons
            // can be drawn right away.
            yield return AsyncWork.WaitingWorksWithLoadingLayer(Observable.WhenAll(new []
            {
                CommonCharacterThumbnailLoader.Load(characterThumbnailResourceIDs),
                CommonGradeImageLoader.LoadGradeIcons(),
                CommonIconLoader.LoadUnitTypeIconImages(),
                //コモンのキャラサムネ詳細で使いそうなアイコン画像をロードしておく
                CommonIconLoader.LoadLockIcon().AsUnitObservable(),
                CommonIconLoader.LoadInOrganizationIcon().AsUnitObservable(),
                CommonIconLoader.LoadNewIconForCommonThumbnailImage().AsUnitObservable()
            }).ToYieldInstruction());
            _loading.Value = false;
        }

        /// <summary>
        /// Relies on LoadAsync having completed. Equipment is sorted and filtered as on the
        /// equipment list page before it goes into the state store.
        /// </summary>
        public override void BindLoadedModels()
        {
            var pageView = PageInstance.GetComponent<CharacterEnhanceView>();
            var characterEnhanceStateStore = new CharacterEnhanceStateStore(_havingCharacters ,_parties, _equipments.EnumurateWithSortFilter(EquipmentPageType.EquipmentList), _enhanceConsumeGoldList,_acquisitionExperienceTable,_characterEcperimentalTable);
            var viewModel = new CharacterEnhanceViewModel(characterEnhanceStateStore, pageView.gameObject);
            pageView.Bind(viewModel);
        }
    }
}
