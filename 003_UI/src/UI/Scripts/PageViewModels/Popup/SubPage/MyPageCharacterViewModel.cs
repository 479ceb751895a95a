/*
 * Holds the MyPageCharacterModel for the my-page character view and opens the character detail
 * screen. ShowDetailCharacter turns the model's CharacterBaseID into a UniqueID, binds it to the
 * CharacterDetailATransition obtained from PopupController, and hands that transition to
 * TransitionController.
 */
using Program.Scripts.Domains;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using Program.Scripts.Domains.Character;

namespace UI.Scripts.PageViewModels.Popup.SubPage
{
    /// <summary>
    /// マイページ＿キャラVM
    /// </summary>
    public class MyPageCharacterViewModel
    {
        private readonly MyPageCharacterModel _myPageCharacterModel;
        public MyPageCharacterViewModel(MyPageCharacterModel myPageCharacterModel)
        {
            _myPageCharacterModel = myPageCharacterModel;
        }
        public MyPageCharacterModel MyPageCharacterModel => _myPageCharacterModel;

        public void ShowDetailCharacter(MyPageCharacterModel characterModel)
        {
            // int.Parse throws if CharacterBaseID is not an integer string.
            var uniqueID = new UniqueID(int.Parse(characterModel.CharacterBaseID));

            // 画面ロード
            CharacterDetailATransition to =
                PopupController.Instance.GetTransition<CharacterDetailATransition>();
            to.Bind(uniqueID, null, false);
            TransitionController.Instance.Transition<CharacterDetailATransition>(to);
        }
    }
}
