/*
 * Drives the party organisation screen, which switches between quest parties and an arena party.
 * Bind stores the view model, binds the child views and subscribes to the party type, to additions
 * and replacements in the party list, to the selected index, to the buttons and to
 * auto-composition results. The party type decides which nodes are visible: one arena list node,
 * or an array of quest list nodes inside a picker scroll rect. When the type changes,
 * LoadPartiesWithType rebuilds and rebinds the list views. When a party is added or replaced, it
 * rebuilds them and RefreshPartyAtCurrentIndex then scrolls back to the current party. Start
 * separately loads the background music and the icons for the two party buttons.
 */
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Common;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.Utils;
using Picker;
using UI.Scripts.Interfaces.SubTutorial;
using UnityEngine;
using UniRx;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Vexe.Runtime.Extensions;
using Party = Program.Scripts.Domains.Party.Party;

namespace UI.Scripts.Page.View
{
	public class CharacterPartyView : MonoBehaviour
	{
		/// <summary>
		/// Popup shown after a random auto-organisation produces a new party, asking whether to
		/// apply it.
		/// </summary>
		const int COMPLETE_RANDOM_ORGANIZATION_POPUP_ID = 36;

		[SerializeField]
		Button _questPartyButton;

		[SerializeField]
		Button _arenaPartyButton;

		[SerializeField]
		[Header("クエストパーティボタン上アイコンImage")]
		Image _questPartyButtonIconImage;

		[SerializeField]
		[Header("アリーナパーティボタン上アイコンImage")]
		Image _arenaPartyButtonIconImage;

		[SerializeField]
		Button _displaySwitchButton;

		[SerializeField]
		Button _autoCompositonButton;

		[SerializeField]
		NodeFactory _partyOrganizationCharacterListNode;

		[SerializeField]
		GameObject _partyOrganizationCharacterListGameObject;

		/// <summary>
		/// Holds one node per quest party, indexed by the party's position, so it must have at
		/// least as many entries as there are quest parties.
		/// </summary>
		[SerializeField]
		NodeFactory[] _listPrtyOrganizationCharacterListNode;

		[SerializeField]
		PickerScrollRect _listCharacterPartyScrollRect = null;

		[SerializeField]
		NodeFactory _partyChangePartsANode;

		[SerializeField]
		NodeFactory _partyChangePartsBNode;

		[SerializeField]
		NodeFactory _chatButtonPartsNode;

		[SerializeField]
		NodeFactory _footerAParts;

		[SerializeField]
		NodeFactory _categoryPlateNode;

		/// <summary>
		/// Holds whichever list, arena or quest, was loaded last, so it must be reloaded on every
		/// type change.
		/// </summary>
		List<IPartyOrganizationCharacterListViewModel> _currentSelectedPartyList = new List<IPartyOrganizationCharacterListViewModel>();
		/// <summary>
		/// Set by the Type subscription and read by ShowPartyAtIndex to skip scrolling for arena.
		/// </summary>
		PartyType _currentPartyType;
		const int ARENA_PARTY_INDEX = 0;
		/// <summary>
		/// Receives display-switch clicks, and is reassigned by every load and by every quest
		/// scroll.
		/// </summary>
		PartyOrganizationCharacterListView _currentSelectedPartyView;
		IPartyChangeOverPartsAViewModel _currentPartsAViewModel;
		ICharacterPartyViewModel _characterPartyViewModel;


		public void Bind(ICharacterPartyViewModel characterPartyViewModel)
		{
			// Kept so the popup callback in ShowPopupCompleteRandomOrganization can apply the new
			// party.
			_characterPartyViewModel = characterPartyViewModel;

			_currentSelectedPartyList = new List<IPartyOrganizationCharacterListViewModel>(characterPartyViewModel.PartyOrganizationCharacterListViewModels);

			_chatButtonPartsNode.Instance.SetActive(true);
			_footerAParts.Instance.SetActive(true);
			CategoryPlateView categoryPlateView = _categoryPlateNode.Instance.GetComponent<CategoryPlateView>();
			categoryPlateView.Bind(characterPartyViewModel.CategoryPlateViewModel);
			categoryPlateView.BindInformationButton(characterPartyViewModel as ISubTutorialInvokerViewModel);

			///基本情報変更部分
			_currentPartsAViewModel = characterPartyViewModel.PartyChangeOverPartsAViewModel;
			_partyChangePartsANode.Instance.GetComponent<PartyChangeOverPartsAView>().Bind(_currentPartsAViewModel, _listCharacterPartyScrollRect);

			// Each new party from auto-composition opens a confirmation popup; the party is
			// applied only when the popup button is pressed.
			characterPartyViewModel.AutoCompositionViewModel.OnChangePartyOrganization
								   .Subscribe(ShowPopupCompleteRandomOrganization)
								   .AddTo(this);

			// The views are rebuilt before scrolling so that the node for a newly added party
			// already has a bound view.
			characterPartyViewModel.PartyOrganizationCharacterListViewModels
				.ObserveAdd()
				.Subscribe(partyOrganizeViewModel =>
					{
						LoadPartiesWithType(characterPartyViewModel, _currentPartsAViewModel.Type.Value);
						RefreshPartyAtCurrentIndex();
					})
				.AddTo(this);

			characterPartyViewModel.PartyOrganizationCharacterListViewModels
				.ObserveReplace()
				.Subscribe(_ =>
					{
						LoadPartiesWithType(characterPartyViewModel, _currentPartsAViewModel.Type.Value);
						RefreshPartyAtCurrentIndex();
					})
				.AddTo(this);

			_currentPartsAViewModel.Type
								   .Subscribe(type =>
					{
						// Stored before the views are loaded, because ShowPartyAtIndex reads it on
						// later index changes.
						_currentPartyType = type;
						SwitchChangePartyPartNode(type);
						LoadPartiesWithType(characterPartyViewModel, type);
					})
								   .AddTo(this);

			//初期化用（外部モデル不足もここに入っている）
			_currentPartsAViewModel.InitCompleteObservable
								   .Subscribe(_ =>
					{
						// Selected-index changes are handled only after parts A reports that
						// initialisation is complete.
						_currentPartsAViewModel.SelectedPartyIndex.Subscribe(ShowPartyAtIndex).AddTo(this);
					});

			//クエストパーティボタンを押した際にリストを流す
			_questPartyButton.OnClickAsObservable()
							.Subscribe(_ => { ShowQuestPartyList(characterPartyViewModel); })
							.AddTo(this);

			_arenaPartyButton.OnClickAsObservable()
							 .Subscribe(_ => { ShowArenaParty(characterPartyViewModel); })
							 .AddTo(this);

			_displaySwitchButton.OnClickAsObservable()
					.Subscribe(_ => { _currentSelectedPartyView.ShowPartyMemberParameter(); })
					.AddTo(this);

			_autoCompositonButton.OnClickAsObservable()
								 .Subscribe(_ =>
					{
						AutomaticOrganizationTransition transition = PopupController.Instance.GetTransition<AutomaticOrganizationTransition>();
						// Arena always uses the first party in the list, while quest uses the
						// selected index. With no arena party the button does nothing.
						if (_currentPartsAViewModel.Type.Value == PartyType.Arena && _currentSelectedPartyList.Count == 0)
						{
							return;
						}
						// For example, with quest selected and SelectedPartyIndex 2, the first
						// member thumbnail of party 2 supplies the slot and ID.
						IPartyMemberThumbnailViewModel partyMember = _currentPartsAViewModel.Type.Value == PartyType.Arena ? _currentSelectedPartyList.First().PartyMemberThumbnailViewModels.First() : _currentSelectedPartyList[_currentPartsAViewModel.SelectedPartyIndex.Value].PartyMemberThumbnailViewModels.First();
						// The UI party type is mapped to the domain type: Arena becomes PVP, and
						// anything else becomes PVE.
						characterPartyViewModel.AutoCompositionViewModel.Bind(partyMember.Party.PartySlot, partyMember.Party.ID, _currentPartsAViewModel.Type.Value == UI.Scripts.Interfaces.Character.PartyType.Arena ? Program.Scripts.Domains.Party.PartyType.PVP : Program.Scripts.Domains.Party.PartyType.PVE);
                        transition.Bind(characterPartyViewModel.AutoCompositionViewModel);
						// The transition is bound to the view model before it is shown, and the
						// view model is notified only after that.
						SingletonMonoBehaviour<TransitionController>.Instance.Transition(transition);
						characterPartyViewModel.OnClickAutoCompositionButton();
					})
					.AddTo(this);
		}

		/// <summary>
		///     Subscribeとしてパーティのタイプを持っておき、今のパーティが何か判定できるようにしておく
		///     アリーナ、クエストそれぞれのデータ取得とパーティ名を表示するのはここではなくLoadPartiesWithType内で実行
		/// </summary>
		void SwitchChangePartyPartNode(PartyType type)
		{
			// Quest shows the node array and parts A; arena shows the single list node and parts B
			// instead.
			if (type == PartyType.Quest)
			{
				_partyOrganizationCharacterListNode.Instance.SetActive(false);
				_partyOrganizationCharacterListGameObject.SetActive(true);
				_partyChangePartsANode.Instance.SetActive(true);
				_partyChangePartsBNode.Instance.SetActive(false);
			}
			else
			{
				_partyOrganizationCharacterListNode.Instance.SetActive(true);
				_partyOrganizationCharacterListGameObject.SetActive(false);
				_partyChangePartsANode.Instance.SetActive(false);
				_partyChangePartsBNode.Instance.SetActive(true);
			}
		}

		void RefreshPartyAtCurrentIndex()
		{
			if (_currentPartsAViewModel.Type.Value == PartyType.Arena)
			{
				ShowPartyAtIndex(ARENA_PARTY_INDEX);
				return;
			}

			ShowPartyAtIndex(_currentPartsAViewModel.SelectedPartyIndex.Value);
		}

        /// <summary>
        /// アリーナ用、クエスト用のパーティを読込む
        /// アリーナ用の場合、SelectedPartyIndexは使われないので常に0を表示する
        /// </summary>
        /// <param name="characterPartyViewModel"></param>
        /// <param name="type"></param>
        void LoadPartiesWithType(ICharacterPartyViewModel characterPartyViewModel, PartyType type)
		{
			if (type == PartyType.Arena)
			{
				_currentSelectedPartyList = characterPartyViewModel.ArenaParties;
				// The arena node is destroyed and then fetched again through Instance, in the same
				// way as the quest nodes below.
				_partyOrganizationCharacterListNode.Destroy();
                //動的生成を考慮するとインデックス指定はナシ
                if (0 >= _currentSelectedPartyList.Count)
				{
                    _currentSelectedPartyView = _partyOrganizationCharacterListNode.Instance.GetComponent<PartyOrganizationCharacterListView>();
                    // With no arena parties, the view is bound to null with false; otherwise it is
                    // bound to the first party with true.
                    _currentSelectedPartyView.Bind(null, false);
                }
                else 
				{ 
					_currentSelectedPartyView = _partyOrganizationCharacterListNode.Instance.GetComponent<PartyOrganizationCharacterListView>();
                    _currentSelectedPartyView.Bind(_currentSelectedPartyList[ARENA_PARTY_INDEX], true);
                }
			}
			else
			{
				_currentSelectedPartyList = characterPartyViewModel.QuestParties;
				// Each quest party i rebinds node i, so after the loop the current view is the
				// last party's view. With three parties it points at node 2 until ShowPartyAtIndex
				// reassigns it.
				_currentSelectedPartyList.Foreach((value, index) =>
					{
						// 毎回削除しているのは、PartyOrganizationCharacterListView内でRandomAppliableObjectを使っており、もし同じノードを使い回すと、
						// 何回も同じPartyプレートのRandomAppliableObjectの処理が走り、色が変わったりするバグが発生してしまう為。
						// もしPartyOrganizationCharacterListView内のRandomAppliableObjectを使わないようになったら、
						// 以下の処理は削除しても良い
						_listPrtyOrganizationCharacterListNode[index].Destroy();
						_currentSelectedPartyView = _listPrtyOrganizationCharacterListNode[index].Instance.GetComponent<PartyOrganizationCharacterListView>();
						_currentSelectedPartyView.Bind(_currentSelectedPartyList[index], true);
					});
			}
		}




		void ShowQuestPartyList(ICharacterPartyViewModel partyViewModel)
		{
			partyViewModel.OnClickQuestPartyButton();
			// The view model is notified first, and then the picker scrolls to the stored quest
			// index.
			ShowPartyAtIndex(_currentPartsAViewModel.SelectedPartyIndex.Value);
		}

		void ShowArenaParty(ICharacterPartyViewModel partyViewModel)
		{
			partyViewModel.OnClickArenaPartyButton();
			// The arena index is fixed at 0, because only one arena list node exists.
			ShowPartyAtIndex(ARENA_PARTY_INDEX);
		}

		void ShowPartyAtIndex(int index)
		{
			// Only quest nodes sit inside the picker, so arena never scrolls.
			if (_currentPartyType == PartyType.Arena) { return; }
			var node = _listPrtyOrganizationCharacterListNode[index];
			// The PickerItem comes from the node itself, while the list view comes from the node's
			// instance.
			_listCharacterPartyScrollRect.ScrollTo(node.GetComponent<PickerItem>(), false);
			_currentSelectedPartyView = node.Instance.GetComponent<PartyOrganizationCharacterListView>();
		}

		void ShowPopupCompleteRandomOrganization(Party newParty)
		{
			PopupController.Instance
						   .ObservableCommonPopupSelectButton(COMPLETE_RANDOM_ORGANIZATION_POPUP_ID)
						   .Subscribe(_ =>
						   {
								// The party is applied before all popups are closed.
								_characterPartyViewModel.UpdateParty(newParty);
								PopupController.Instance.CloseAllStartAsCoroutine();
							})
						   .AddTo(this);
		}

		void Start()
		{
			// These three loads run independently; a null clip leaves the current BGM unchanged.
			BgmSoundLoader.LoadMyPage()
						  .Subscribe(audioClip =>
						   {
							   if (audioClip == null)
							   {
								   return;
							   }
							   SingletonMonoBehaviour<SoundPlayer>.Instance.PlayBgm(audioClip);
						   })
					  .AddTo(this);

			CommonIconLoader.LoadQuestPartyButtonIconImage()
							.Subscribe(sprite =>
							 {
								 // The icon object is activated only after its sprite has been
								 // assigned.
								 _questPartyButtonIconImage.sprite = sprite;
								 _questPartyButtonIconImage.gameObject.SetActive(true);
							 })
							.AddTo(this);

			CommonIconLoader.LoadArenaPartyButtonIconImage()
							.Subscribe(sprite =>
							 {
								 _arenaPartyButtonIconImage.sprite = sprite;
								 _arenaPartyButtonIconImage.gameObject.SetActive(true);
							 })
							.AddTo(this);
		}
	}
}
