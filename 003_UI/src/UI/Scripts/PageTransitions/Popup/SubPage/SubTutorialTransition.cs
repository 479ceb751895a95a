/*
 * Shows a paged tutorial popup: a caller picks a SubTutorialPage through ShowSubPage, Bind stores
 * that page with its page count and resource ID, LoadAsync fetches one sprite per page, and
 * BindLoadedModels hands the ordered sprites to the view. Page counts and resource IDs come either
 * from Inspector fields gathered in OnEnable or directly from the caller through the
 * three-argument overloads. The static tables map each page to an asset bundle path, a resource
 * name target and a display title. The instance is the one PopupController returns, so each Bind
 * overwrites the state that the next load reads.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.PageViewModels.SubTutorial;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.SubPage;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    using Unit = UniRx.Unit;
    public class SubTutorialTransition : CommonSubPageTransition
    {
        /// <summary>
        /// Asset bundle path per page, used as a string.Format pattern. Only the LimitedQuest entry
        /// has a placeholder, so resource ID 7 gives "limited_quest/how_to_play/lim0007" for it;
        /// the other paths ignore the ID.
        /// </summary>
        private static readonly Dictionary<SubTutorialPage, string> _assetBundleName =
            new Dictionary<SubTutorialPage, string> {
                { SubTutorialPage.SpQuest, "sub_tutorial/sp_quest" },
                { SubTutorialPage.SpQuestEnhance, "sub_tutorial/sp_quest_enhance" },
                { SubTutorialPage.SpQuestEvolution, "sub_tutorial/sp_quest_evolution" },
                { SubTutorialPage.SpQuestEquipment, "sub_tutorial/sp_quest_equipment" },
                { SubTutorialPage.SpQuestGold, "sub_tutorial/sp_quest_gold" },
                { SubTutorialPage.CharacterEnhance, "sub_tutorial/character_enhance" },
                { SubTutorialPage.CharacterEvolution, "sub_tutorial/character_evolution" },
                { SubTutorialPage.CharacterBreakLimit, "sub_tutorial/character_breaklimit" },
                { SubTutorialPage.CharacterParty, "sub_tutorial/character_party" },
                { SubTutorialPage.EquipmentEnhance, "sub_tutorial/equipment_enhance" },
                { SubTutorialPage.EquipmentSet, "sub_tutorial/equipment_set" },
                { SubTutorialPage.Arena, "sub_tutorial/arena" },
                { SubTutorialPage.RelicEnhancers, "sub_tutorial/relic_enhancers" },
                { SubTutorialPage.LimitedQuest, "limited_quest/how_to_play/lim{0:D4}" },
            };

        /// <summary>
        /// Resource name overrides for the SP quest variants; GetResourceNameTarget falls back to
        /// the enum name for any page not listed here.
        /// </summary>
        private static readonly Dictionary<SubTutorialPage, string> _resourceTarget = new Dictionary<SubTutorialPage, string> {
            { SubTutorialPage.SpQuestEnhance, "SpQuest_Enhance" },
            { SubTutorialPage.SpQuestEvolution, "SpQuest_Evolution" },
            { SubTutorialPage.SpQuestEquipment, "SpQuest_Equipment" },
            { SubTutorialPage.SpQuestGold, "SpQuest_Gold" },
        };

        /// <summary>
        /// Each tutorial has a page count and resource ID pair that can be edited in the Inspector.
        /// OnEnable copies them into _imageData, so edits made after enabling are not seen until
        /// the component is enabled again.
        /// </summary>
        [SerializeField, Header("SPクエストのサブチュートリアルポップアップのページ数")]
        private int _spQuestPageCount = 1;

        [SerializeField, Header("SPクエストのサブチュートリアルポップアップのリソースID")]
        private int _spQuestResourceId = 1;

        [SerializeField, Header("SPクエスト（強化素材クエスト）のサブチュートリアルポップアップのページ数")]
        private int _spQuestEnhancePageCount = 1;

        [SerializeField, Header("SPクエスト（強化素材クエスト）のサブチュートリアルポップアップのリソースID")]
        private int _spQuestEnhanceResourceId = 1;

        [SerializeField, Header("SPクエスト（進化素材クエスト）のサブチュートリアルポップアップのページ数")]
        private int _spQuestEvolutionPageCount = 1;

        [SerializeField, Header("SPクエスト（進化素材クエスト）のサブチュートリアルポップアップのリソースID")]
        private int _spQuestEvolutionResourceId = 1;

        [SerializeField, Header("SPクエスト（装備品クエスト）のサブチュートリアルポップアップのページ数")]
        private int _spQuestEquipPageCount = 1;

        [SerializeField, Header("SPクエスト（装備品クエスト）のサブチュートリアルポップアップのリソースID")]
        private int _spQuestEquipResourceId = 1;

        [SerializeField, Header("SPクエスト（ゴールドクエスト）のサブチュートリアルポップアップのページ数")]
        private int _spQuestGoldPageCount = 1;

        [SerializeField, Header("SPクエスト（ゴールドクエスト）のサブチュートリアルポップアップのリソースID")]
        private int _spQuestGoldResourceId = 1;

        [SerializeField, Header("キャラ強化のサブチュートリアルポップアップのページ数")]
        private int _characterEnhancePageCount = 3;

        [SerializeField, Header("キャラ強化のサブチュートリアルポップアップのリソースID")]
        private int _characterEnhanceResourceId = 3;

        [SerializeField, Header("キャラ進化のサブチュートリアルポップアップのページ数")]
        private int _characterEvolutionPageCount = 3;

        [SerializeField, Header("キャラ進化のサブチュートリアルポップアップのリソースID")]
        private int _characterEvolutionResourceId = 4;

        [SerializeField, Header("キャラ限界突破のサブチュートリアルポップアップのページ数")]
        private int _characterBreakLimitPageCount = 3;

        [SerializeField, Header("キャラ限界突破のサブチュートリアルポップアップのリソースID")]
        private int _characterBreakLimitResourceId = 5;

        [SerializeField, Header("パーティ編成のサブチュートリアルポップアップのページ数")]
        private int _characterPartyPageCount = 3;

        [SerializeField, Header("パーティ編成のサブチュートリアルポップアップのリソースID")]
        private int _characterPartyResourceId = 6;

        [SerializeField, Header("装備品強化のサブチュートリアルポップアップのページ数")]
        private int _equipmentEnhancePageCount = 3;

        [SerializeField, Header("装備品強化のサブチュートリアルポップアップのリソースID")]
        private int _equipmentEnhanceResourceId = 7;

        [SerializeField, Header("装備品装着のサブチュートリアルポップアップのページ数")]
        private int _equipmentSetPageCount = 3;

        [SerializeField, Header("装備品装着のサブチュートリアルポップアップのリソースID")]
        private int _equipmentSetResourceId = 8;

        [SerializeField, Header("アリーナのサブチュートリアルポップアップのページ数")]
        private int _arenaPageCount = 3;

        [SerializeField, Header("アリーナのサブチュートリアルポップアップのリソースID")]
        private int _arenaResourceId = 2;

        [SerializeField, Header("エンハンサーのサブチュートリアルポップアップのページ数")]
        private int _relicEnhancersPageCount = 3;

        [SerializeField, Header("エンハンサーのサブチュートリアルポップアップのリソースID")]
        private int _relicEnhancersResourceId = 9;

        /// <summary>
        /// Indexes into each two-element _imageData list: slot 0 holds the page count and slot 1
        /// holds the resource ID.
        /// </summary>
        private const int IMAGE_COUNT_POS = 0;

        private const int RESOURCE_ID_POS = 1;

        /// <summary>
        /// Per-page [page count, resource ID] pairs, filled in OnEnable. LimitedQuest has no entry,
        /// so its values must come through the three-argument Bind.
        /// </summary>
        private Dictionary<SubTutorialPage, List<int>> _imageData;

        /// <summary>
        /// _page, _pageCount and _resourceID are set by Bind and read later by LoadAsync and
        /// BindLoadedModels.
        /// </summary>
        private SubTutorialPage _page;

        private int _pageCount;

        private int _resourceID;

        /// <summary>
        /// Page sprites in page order, set by LoadAsync. Pages whose load yields no sprite are left
        /// out, so the list can be shorter than _pageCount.
        /// </summary>
        private List<Sprite> _sprites;

        private void OnEnable()
        {
            // Rebuilt on every enable from the serialized fields. Bind(page) depends on this
            // having run first.
            this._imageData = new Dictionary<SubTutorialPage, List<int>> {
                { SubTutorialPage.SpQuest, new List<int> { this._spQuestPageCount, this._spQuestResourceId } },
                { SubTutorialPage.SpQuestEnhance, new List<int> { this._spQuestEnhancePageCount, this._spQuestEnhanceResourceId } },
                { SubTutorialPage.SpQuestEvolution, new List<int> { this._spQuestEvolutionPageCount, this._spQuestEvolutionResourceId } },
                { SubTutorialPage.SpQuestEquipment, new List<int> { this._spQuestEquipPageCount, this._spQuestEquipResourceId } },
                { SubTutorialPage.SpQuestGold, new List<int> { this._spQuestGoldPageCount, this._spQuestGoldResourceId } },
                { SubTutorialPage.CharacterEnhance, new List<int> { this._characterEnhancePageCount, this._characterEnhanceResourceId } },
                { SubTutorialPage.CharacterEvolution, new List<int> { this._characterEvolutionPageCount, this._characterEvolutionResourceId } },
                { SubTutorialPage.CharacterBreakLimit, new List<int> { this._characterBreakLimitPageCount, this._characterBreakLimitResourceId } },
                { SubTutorialPage.CharacterParty, new List<int> { this._characterPartyPageCount, this._characterPartyResourceId } },
                { SubTutorialPage.EquipmentEnhance, new List<int> { this._equipmentEnhancePageCount, this._equipmentEnhanceResourceId } },
                { SubTutorialPage.EquipmentSet, new List<int> { this._equipmentSetPageCount, this._equipmentSetResourceId } },
                { SubTutorialPage.Arena, new List<int> { this._arenaPageCount, this._arenaResourceId } },
                { SubTutorialPage.RelicEnhancers, new List<int> { this._relicEnhancersPageCount, this._relicEnhancersResourceId } },
            };
        }

        /// <summary>
        /// Both lookups throw KeyNotFoundException for a page missing from _imageData, such as
        /// LimitedQuest.
        /// </summary>
        private int GetImageCount(SubTutorialPage page) => this._imageData[page][IMAGE_COUNT_POS];

        private int GetResourceID(SubTutorialPage page) => this._imageData[page][RESOURCE_ID_POS];

        public static string GetAssetBundleName(SubTutorialPage page, int resourceID) => string.Format(_assetBundleName[page], resourceID);

        /// <summary>
        /// For example, SpQuestGold gives "SpQuest_Gold", while Arena gives "Arena".
        /// </summary>
        public static string GetResourceNameTarget(SubTutorialPage page) => _resourceTarget.ContainsKey(page) ? _resourceTarget[page] : page.ToString();

        public static string GetTitle(SubTutorialPage page)
        {
            // Built fresh on each call; a page not listed here makes the lookup below throw.
            var dictionary = new Dictionary<SubTutorialPage, string> {
                { SubTutorialPage.SpQuest, "SPクエスト" },
                { SubTutorialPage.SpQuestEnhance, "強化素材クエスト" },
                { SubTutorialPage.SpQuestEvolution, "進化素材クエスト" },
                { SubTutorialPage.SpQuestEquipment, "装備品クエスト" },
                { SubTutorialPage.SpQuestGold, "ゴールドクエスト" },
                { SubTutorialPage.CharacterEnhance, "キャラ強化" },
                { SubTutorialPage.CharacterEvolution, "キャラ進化" },
                { SubTutorialPage.CharacterBreakLimit, "キャラ限界突破" },
                { SubTutorialPage.CharacterParty, "パーティ編成" },
                { SubTutorialPage.EquipmentEnhance, "装備品強化" },
                { SubTutorialPage.EquipmentSet, "装備品装着" },
                { SubTutorialPage.Arena, "アリーナ" },
                { SubTutorialPage.RelicEnhancers, "エンハンサー" },
                { SubTutorialPage.LimitedQuest, "リミテッドクエスト" },
            };

            return dictionary[page];
        }

        public void Bind(SubTutorialPage page)
        {
            this._page = page;
            this._pageCount = this.GetImageCount(this._page);
            this._resourceID = this.GetResourceID(this._page);
        }

        public void Bind(SubTutorialPage page, int pageCount, string resourceID)
        {
            this._page = page;
            this._pageCount = pageCount;
            // Strips every non-digit before parsing, so "lim0012" becomes "0012" and then 12. A
            // string with no digits leaves an empty string, and int.Parse throws FormatException.
            this._resourceID = int.Parse(Regex.Replace(resourceID, "[^\\d]", string.Empty));
        }

        public override IEnumerator LoadAsync()
        {
            // Starts one load per page index from 0 to pageCount-1. SelectMany merges the loads,
            // so results can arrive out of order; each sprite keeps its index i, and the list is
            // sorted by it before it is stored. Null sprites are dropped. ToList emits once after
            // all loads finish, and the yield instruction lets the caller's coroutine wait for
            // that. A page count of 0 stores an empty list.
            return Observable.Range(0, this._pageCount)
                .SelectMany((int i) => SubTutorialImageLoader.Load(this._page, this._resourceID, i)
                    .Where(sprite => sprite != null && sprite != null)
                    .Select(sprite => new {i, sprite}))
                .ToList()
                .Do(sprites => this._sprites = sprites.OrderBy(kv => kv.i).Select(kv => kv.sprite).ToList())
                .FirstOrDefault()
                .ToYieldInstruction();
        }

        public override void BindLoadedModels()
        {
            // Expects LoadAsync to have filled _sprites already. _pageInstance comes from the base
            // class and must carry a SubTutorialView.
            var view = this._pageInstance.gameObject.GetComponent<SubTutorialView>();
            var viewModel = new SubTutorialViewModel(this._sprites, this._page);
            view.Bind(viewModel);
        }

        /// <summary>
        /// Binds the page's configured count and ID right away, then returns an observable that
        /// opens the popup when subscribed and completes on its first Close event.
        /// </summary>
        public static IObservable<Unit> ShowSubPage(SubTutorialPage page)
        {
            var transition = PopupController.Instance.GetTransition<SubTutorialTransition>();
            transition.Bind(page);
            return Transition(transition);
        }

        public static IObservable<Unit> ShowSubPage(SubTutorialPage page, int pageCount, string resourceID)
        {
            var transition = PopupController.Instance.GetTransition<SubTutorialTransition>();
            transition.Bind(page, pageCount, resourceID);
            return Transition(transition);
        }

        /// <summary>
        /// Observable.Return makes the chain cold, so TransitionController.Instance.Transition is
        /// called only when a subscriber attaches. The chain then listens to this transition's
        /// TransitionEvent and ignores every event except Close. First completes after the first
        /// Close, so a caller can chain work to run after the popup is dismissed.
        /// </summary>
        private static IObservable<Unit> Transition(SubTutorialTransition transition) => Observable.Return(transition)
            .Do(TransitionController.Instance.Transition)
            .SelectMany(_ => transition.TransitionEvent)
            .Where(evnt => evnt == Event.Close)
            .AsUnitObservable()
            .First();
    }
}
