/*
 * Fills a party panel from a view model. Bind stores the model and builds member thumbnails, up to
 * the number of thumbnail nodes. It also toggles the supporter and friend icons, writes the oracle
 * assist level and type, and starts loading the icon sprites. Each thumbnail forwards clicks and
 * long presses back to its own view model, and members holding a character also get their stats
 * view bound. ShowPartyMemberParameter then shows or hides those stats views together. It reads
 * the stored view model, so Bind must have run with a non-null model first.
 */
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Domain;
using Program.Scripts.Extensions;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class PartyOrganizationCharacterListView : MonoBehaviour
    {
        [SerializeField] private Image _supporterIcon;
        [SerializeField] private Image _friendIcon;
        [SerializeField] private Text _oracleAssistTypeText;
        [SerializeField] private Text _oracleAssistLevel;
        /// <summary>
        /// Indexed by each thumbnail view model's Position, not by list order; its Count also caps
        /// how many thumbnails get built.
        /// </summary>
        [SerializeField] private List<NodeFactory> _partyMemberThumbnailNodeList;
        /// <summary>
        /// Indexed by Position as well, so it must line up slot for slot with the thumbnail node
        /// list.
        /// </summary>
        [SerializeField] private List<PartyOrganizationMemberView> _partyOrganizationMemberList;

        /// <summary>
        /// Starts false, so the first ShowPartyMemberParameter call shows the stats views.
        /// </summary>
        private bool _isShowCharacterStatus;

        // 外部から取ってくるパラメーター
        private IPartyOrganizationCharacterListViewModel _viewModel;

        /// <summary>
        /// A level of 3 formats as "Lv3".
        /// </summary>
        private const string LEVEL_TEXT_FORMAT = "Lv{0}";

        /// <summary>
        /// When false, the thumbnail at Position 5 gets no click subscription.
        /// </summary>
        private bool _clickableSubmember;

        public void Bind(IPartyOrganizationCharacterListViewModel partyOrganizationCharacterListViewModel,
            bool clickableSubmember)
        {
            // A null model returns early, leaving the previous binding and every label as they
            // were.
            if (partyOrganizationCharacterListViewModel == null) return;
            _viewModel = partyOrganizationCharacterListViewModel;
            _clickableSubmember = clickableSubmember;
         
            //パーティメンバーの顔画像の生成
            CreatePartyMemberThumbnailViewList(partyOrganizationCharacterListViewModel.PartyMemberThumbnailViewModels);
            _supporterIcon.gameObject.SetActive(partyOrganizationCharacterListViewModel.HasSupporter);
            _friendIcon.gameObject.SetActive(partyOrganizationCharacterListViewModel.IsFriend);

            //アイコンのロード
            _oracleAssistLevel.text = string.Format(LEVEL_TEXT_FORMAT, partyOrganizationCharacterListViewModel.OracleAssistType.Level);
            LoadOracleAssistType(partyOrganizationCharacterListViewModel.OracleAssistType);
            // Sprites arrive asynchronously, and AddTo ends both subscriptions when this object is
            // destroyed.
            LoadIcon();
        }

        public void BindWithNoParty()
        {
            // Shows level 1 with the default assist; the supporter and friend icons are not
            // touched here.
            _oracleAssistLevel.text = string.Format(LEVEL_TEXT_FORMAT, 1);
            LoadOracleAssistType(OracleAssist.Default);
        }

        void LoadIcon()
        {
            CommonIconLoader.LoadSupporterIcon()
                .Subscribe(sprite => _supporterIcon.sprite = sprite)
                .AddTo(this);
            
            CommonIconLoader.LoadFriendIcon()
                .Subscribe(sprite => _friendIcon.sprite = sprite)
                .AddTo(this);
        }

        private void LoadOracleAssistType(OracleAssist oracleAssistType)
        {
            _oracleAssistTypeText.text = oracleAssistType.CharacterType.ToDisplayName();
        }

        void CreatePartyMemberThumbnailViewList(List<IPartyMemberThumbnailViewModel> partyMemberThumbnailViewModels)
        {
            // roopCount is the smaller of the two counts: 7 view models over 6 nodes gives 6 and
            // the seventh is skipped, while 4 view models give 4.
            int roopCount = (partyMemberThumbnailViewModels.Count <= _partyMemberThumbnailNodeList.Count)
                ? partyMemberThumbnailViewModels.Count
                : _partyMemberThumbnailNodeList.Count;
            using (var enumerator = partyMemberThumbnailViewModels.Take(roopCount).GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var item = enumerator.Current;
                    InitializePartyMemberThumbnail(item);
                }
            }
        }

        void InitializePartyMemberThumbnail(IPartyMemberThumbnailViewModel viewModel)
        {
            // The cap above follows list order, but the node is chosen by Position, so every
            // Position must be a valid index into both serialized lists.
            var partyMemberThumbnail = _partyMemberThumbnailNodeList[viewModel.Position].Instance
                .GetComponent<PartyMemberThumbnailView>();
            partyMemberThumbnail.Bind(viewModel);

            // Every slot except Position 5 is tappable, and slot 5 is only tappable when
            // clickableSubmember was true; long press is wired for all slots.
            if (viewModel.Position != 5 || _clickableSubmember)
            {
                partyMemberThumbnail.OnClickObservable()
                    .Subscribe(_ => { viewModel.OnClick(); }).AddTo(partyMemberThumbnail);
            }

            partyMemberThumbnail.OnLongPressObservable().Subscribe(_ => viewModel.OnLongPress()).AddTo(partyMemberThumbnail);
            // Slots without a character leave their stats view unbound.
            if (viewModel.CharacterModel != null)
            {
                _partyOrganizationMemberList[viewModel.Position].Bind(viewModel.StatusViewModel);
            }
        }

        public void ShowPartyMemberParameter()
        {
            // Each call flips the state, so calls alternate between showing and hiding.
            _isShowCharacterStatus = !_isShowCharacterStatus;
            // Only slots holding a character are toggled, matching those bound in
            // InitializePartyMemberThumbnail; empty slots keep their current active state.
            foreach (var item in _viewModel.PartyMemberThumbnailViewModels.Where(x => x.CharacterModel != null).Select(x => x.Position))
            {
                _partyOrganizationMemberList[item].gameObject.SetActive(_isShowCharacterStatus);
            }
        }
    }
}
