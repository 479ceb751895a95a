/*
 * Shows one character prize from a gacha pick-up list and opens its detail view on demand. The
 * constructor copies the pick-up flag from the gacha goods and keeps the character, and every
 * display property reads that character on each access. The info button opens one of two views:
 * material-type characters get a common popup with a thumbnail and text, and other characters go
 * to the library detail page for their group.
 */
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.GachaCategory;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageViewModels.Character;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Gacha
{
    using Character = Program.Scripts.Domains.Character.Character;

    public class PickUpCharacterInformationViewModel : Interfaces.Gacha.IPickUpCharacterInformationViewModel
    {
        /// <summary>
        /// The same ID is used both to fetch the popup transition and to listen for its button
        /// presses, so the two calls must stay in step.
        /// </summary>
        private const int MATERIAL_DETAIL_POPUP_ID = 59;

        /// <summary>
        /// Puts the name on the first line and the flavor text on the second, e.g. name "Ore" and
        /// text "Used for upgrades" give "Ore\nUsed for upgrades".
        /// </summary>
        private const string MATERIAL_DETAIL_POPUP_BODY_FORMAT = "{0}\n{1}";

        private readonly Character _character;

        public PickUpCharacterInformationViewModel(GachaGoods<Character> goods)
        {
            _character = goods.Content;
            IsPickUp = goods.IsPickUp;
            // Starts true; the setter lets callers change it later.
            IsSlideNext = true;
        }

        public int CharacterID => _character.CharacterID.Value;
        public string CharacterResourceID => _character.ResourceID.ToResourceString();
        public CharacterType Type => _character.Spec.CharacterType;
        public int Grade => _character.Spec.Grade.Value;
        public bool IsNew => _character.IsNew;
        public int Level => _character.Strength.Level;
        public BattleStage.Scripts.Domain.BattleUnit.Element Element => _character.Spec.Element;
        public string CrownName => _character.Group.Flavor.Eponym.Value;
        public string CharacterName => _character.Name;
        public bool IsPickUp { get; }
        public bool IsSlideNext { get; set; }

        public void OnClickInfometionButton()
        {
            // Material-type characters return early here and never reach the library detail
            // transition below.
            if (_character.IsMaterialType)
            {
                var transition = PopupController.Instance.GetCommonPopupTransition(MATERIAL_DETAIL_POPUP_ID);
                // Runs on the prefab the popup creates, binding its unit thumbnail to a view model
                // for this character.
                transition.Config.BindForOtherPrefab = o =>
                {
                    o.GetComponent<CommonUnitThumbnail>().Bind(new MaterialCharaPopupCommonThumbnailViewModel(_character));
                };
                transition.Config.BodyText = string.Format(MATERIAL_DETAIL_POPUP_BODY_FORMAT, _character.Name, _character.Group.Flavor.Text.Value);
                // Any button on this popup only closes it; the selected type is ignored.
                PopupController.Instance.ObservableCommonPopupSelectButton(MATERIAL_DETAIL_POPUP_ID).Subscribe(type => { PopupController.Instance.CloseStartAsCoroutine(); });
                return;
            }

            // The library page is opened by group ID, not character ID, so the popup shows the
            // character's group.
            var routeTransition = PopupController.Instance.GetTransition<LibraryCharacterDetailTransition>();
            routeTransition.Initialize(_character.Group.GroupID);
            TransitionController.Instance.Transition(routeTransition);
        }
    }
}
