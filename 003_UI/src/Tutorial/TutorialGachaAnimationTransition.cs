/*
 * Plays the tutorial gacha animation from a scripted ShowGachaResult. Bind turns each scripted
 * character into Character, GachaResult and NewCharacterAcquired objects and a one-gacha category,
 * and wires GachaProgress from this page's events and the result popup's events. LoadAsync then
 * loads the rarity card sprites, and BindLoadedModels hands results, visual view model and sprites
 * to the view. Bind must come before LoadAsync, which reads the results Bind builds. When progress
 * reaches GachaResultClose, the visual view model is cleaned up.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UI.Scripts.Interfaces.Gacha;
using Program.Scripts.Domains.Gacha;
using UI.Scripts.Route;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageTransitions.Present;
using UI.Scripts.UIEnum;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.PageViewModels.Gacha;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.SubPage;
using UniRx;
using UnityEngine;
using UI.Scripts.PageTransitions;
using Program.Scripts.Domains.Currency.Wallet;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.GachaCategory;
using UI.Scripts.SubPage.Gacha;
using Program.Scripts.Utils;
using Master = Program.Scripts.Domains.Character.Master;
using Status = Program.Scripts.Domains.Character.Status;
using Flavor = Program.Scripts.Domains.Character.Flavor;
using Equipment = Program.Scripts.Domains.Equipment;
using Item = Program.Scripts.Domains.Item;

namespace Tutorial
{
	/// <summary>
	/// "GachaAnimation"Page
	/// </summary>
	public class TutorialGachaAnimationTransition : UI.Scripts.PageTransitions.CommonSubPageTransition
	{
		public enum Progress
		{
			Init,
			GachaAnimationOpen,
			GachaAnimationClose,
			GachaResultOpen,
			GachaResultClose
		}

		/// <summary>
		/// Null until Bind runs, then emits Init, one Progress value per counted transition event,
		/// and completes after GachaResultClose.
		/// </summary>
		public IObservable<Progress> GachaProgress;

		ReceivedGachaResult _receivedGachaResult;
		IGachaVisualViewModel _visualViewModel;
		GachaAnimationDesignatedView _view;
		/// <summary>
		/// Keyed by rarity card image ID, so results that share an image share one entry, and a
		/// later load for the same ID overwrites it.
		/// </summary>
		Dictionary<string, Sprite> _rarityCardSprites = new Dictionary<string, Sprite>();

		public override IEnumerator LoadAsync()
		{
			_loading.Value = true;

			// Loads run one after another, each waiting for its sprite before the next starts.
			foreach (var result in _receivedGachaResult.GachaResults)
			{
				var resourceId = result.RarityCardImageID;

				yield return GachaRarityCardImageLoader
					.Load(resourceId)
					.StartAsCoroutine(sprite => _rarityCardSprites[resourceId] = sprite);
			}

			_loading.Value = false;
		}

		public override void BindLoadedModels()
		{
			_view = PageInstance.GetComponent<GachaAnimationDesignatedView>();
			var viewModel = new GachaAnimationDesignatedViewModel(_receivedGachaResult, _visualViewModel);
			_view.Bind(viewModel, _rarityCardSprites);
		}

		public void Bind(ShowGachaResult gachaResultAction)
		{
			_receivedGachaResult = CreateReceivedGachaResult(gachaResultAction);
			_visualViewModel = CreateGachaVisualViewModel(gachaResultAction);

			var popupTransition = PopupController.Instance.GetTransition<GachaResultTransition>();
			var charaTransition = PopupController.Instance.GetTransition<SubPageFirstAvailableCharaTransition>();

			// Completes after the result popup's first Open.
			var gachaResultTransitionCloseOpenEvents = popupTransition.TransitionEvent
				.Where(e => e == Event.Open)
				.First();

			// Completes after one character sub page Close per scripted character; with zero
			// characters it completes at once.
			var charaTransitionAllCloseEvents = charaTransition.TransitionEvent
				.Where(e => e == Event.Close)
				.Take(gachaResultAction.GachaResultCharacters.Count);

			// Last waits for both streams to complete and emits the final event, marking that the
			// popup has opened and every character sub page has closed. Example: two characters
			// give popup Open, Close, Close, and Last emits that second Close.
			var popupAndSubPageTransitionCloseEvents = gachaResultTransitionCloseOpenEvents
				.Merge(charaTransitionAllCloseEvents)
				.Last();

			// Expected count order: this page opens (1), closes (2), the combined event (3), then
			// a popup Close (4).
			var gachaResultTransitionCloseEvents = popupAndSubPageTransitionCloseEvents
				.Merge(popupTransition.TransitionEvent.Where(e => e == Event.Close));

			// Counts the page's own Open events plus every Close, then stops after four so
			// the last value is GachaResultClose; StartWith emits Init first, before any event.
			GachaProgress = TransitionEvent
				.Merge(gachaResultTransitionCloseEvents)
				.Where(evnt => evnt == Event.Open || evnt == Event.Close)
				.Scan(0, (acc, _) => acc + 1)
				.Take(Enum.GetNames(typeof(Progress)).Length - 1)
				.Cast<int, Progress>()
				.StartWith(Progress.Init);

			GachaProgress
				.Where(progress => progress == Progress.GachaResultClose)
				.First()
				.Subscribe(_ => _visualViewModel.CleanUp(), Debug.LogError);
		}

		/// <summary>
		/// Runs twice per scripted character, once for the received result's list and once in
		/// CreateResultData, giving separate instances.
		/// </summary>
		NewCharacterAcquired CreateCharacterAcquired(GachaResultCharacter data)
		{
			return new NewCharacterAcquired(
				new Program.Scripts.Domains.Character.ID(data.CharacterId),
				new Master.GroupID(data.GroupId),
				data.ResourceId,
				new WorldID(data.WorldId),
				data.Name,
				new Flavor.Eponym(data.CrownName),
				data.CharacterType,
				data.Grade,
				data.Messages,
				data.VoiceResourceIds);
		}

		/// <summary>
		/// Fields the scripted data lacks get fixed values: unique ID 1, group IDs 0, empty texts
		/// and relic, DateTime.MinValue publish date, registration at Unix time 0, isNew true. Each
		/// call makes a new instance; CreateResultData and CreateGachaCategory each call it per
		/// character.
		/// </summary>
		public Character CreateCharacter(GachaResultCharacter data)
		{
			var _uniqueId = new UniqueID(1);

			var _characterId = new Program.Scripts.Domains.Character.ID(data.CharacterId);

			var _resourceID = new ResourceID(data.ResourceId);

			var _isNew = true;

			var _spec = new Status.Spec(
				new Master.Group(
					new Master.GroupID(0),
					new Master.PersonGroup(
						new Master.PersonGroupID(0),
						new Program.Scripts.Domains.Character.EvolutionGroup.Name(data.Name),
						new Master.Yomi(""),
						new WorldID(data.WorldId)),
					data.Element,
					data.CharacterType,
					data.MaterialType,
					new Flavor.Affiliation(data.Affiliation, new WorldID(data.WorldId)),
					new Master.PublishedAt(System.DateTime.MinValue),
					new Status.Rarity(data.Rarity),
					new Status.Valuation(data.Valuation),
					new Flavor.Flavor(new Flavor.Eponym(data.CrownName),
									   new Flavor.Text(""),
									   new Flavor.Graduate(""),
									   new Flavor.Relic.Relic(new Flavor.Relic.Name(""),
															   new Flavor.Relic.Type(""),
															   new Flavor.Relic.Text("")),
									   new List<Flavor.Text>()),
					new ResourceID(data.ResourceId)),
				new Master.Grade(data.Grade));

			var strength = new Status.Strength(1, // 基礎レベル
											   data.Hp, // 基礎HP
											   data.Attack,
											   data.Defence,
											   data.Agility,
											   0L,
											   0,
											   null);

			var userSetting = new Status.UserSetting(false, true, false, false);

			var registeredAt = (DateTime)new UnixTime(0);

			return new Character(
				_uniqueId,
				_characterId,
				_resourceID,
				_isNew,
				_spec,
				strength,
				userSetting,
				registeredAt
			);
		}

		private ReceivedGachaResult CreateReceivedGachaResult(ShowGachaResult gachaResultAction)
		{
			// Always a single draw of item goods with no released episodes, whatever the character
			// count.
			return new ReceivedGachaResult(
				GachaTimesType.Single,
				GoodsType.Item,
				CreateResultData(gachaResultAction),
				gachaResultAction.GachaResultCharacters.Select(CreateCharacterAcquired).ToList(),
				new List<ReleaseNewEpisode>());
		}

		List<GachaResult> CreateResultData(ShowGachaResult gachaResultAction)
		{
			return gachaResultAction.GachaResultCharacters.Select(data =>
			{
				var character = CreateCharacter(data);
				var result = new GachaResult(character);
				result.SetNewCharacterAcquired(CreateCharacterAcquired(data));
				return result;
			})
				.ToList();
		}

		IGachaVisualViewModel CreateGachaVisualViewModel(ShowGachaResult data)
		{
			var gachaCategory = CreateGachaCategory(data);

			return new GachaVisualViewModel(gachaCategory,
											new HavePointHeaderAViewModel(),
											new HavePointHeaderGoldViewModel());
		}

		/// <summary>
		/// One gacha costing 0 of GachaCurrencyType.Currency, a period starting and ending now,
		/// every character as goods flagged true, and no equipment or item goods.
		/// </summary>
		GachaCategory CreateGachaCategory(ShowGachaResult data)
		{
			var characters = data.GachaResultCharacters.Select(CreateCharacter)
				.ToList();

			var gachaList = new List<Gacha>();
			gachaList.Add(new Gacha(1, "0001", "0001", 1, 0, 0, new GachaCost(new int[] { 0 },
												  new GachaCurrencyType[]
												  {
                              GachaCurrencyType.Currency
												  },
												  new string[] { "0001" })));

			return new GachaCategory(
				gachaList,
				new PeriodDateTime(DateTime.Now, DateTime.Now),
				1,
				"0001",
				"0001",
				string.Empty,
				characters.Select(c => new GachaGoods<Character>(c, true)).ToList(),
				new List<GachaGoods<Equipment.Equipment>>(),
				new List<GachaGoods<Item.Item>>(),
				new float[0]
			);
		}

		/// <summary>
		/// Every count is 0, each change stream emits 0 once and completes, and every update call
		/// does nothing.
		/// </summary>
		class HavePointHeaderAViewModel : IHavePointHeaderAViewModel
		{
			public int MainCurrencyCount => 0;
			public int SubCurrencyCount => 0;
			public int GoldCount => 0;
			public IObservable<int> ChangeMainCurrencyAsObservable => Observable.Return(0);
			public IObservable<int> ChangeSubCurrencyAsObservable => Observable.Return(0);
			public IObservable<int> ChangeGoldAsObservable => Observable.Return(0);
			public void UpdateMainCurrency(MainCurrencyWallet x)
			{ }
			public void UpdateSubCurrency(List<Item.Item> x)
			{ }
			public void UpdateSubCurrency(int x)
			{ }
			public void AddSubCurrency(int x)
			{ }
			public void UpdateGold(int x)
			{ }
			public void AddGold(int x)
			{ }
		}

		/// <summary>
		/// Same fixed zero gold balance and no-op update.
		/// </summary>
		class HavePointHeaderGoldViewModel : IHavePointHeaderGoldViewModel
		{
			public int GoldCount => 0;
			public IObservable<int> ChangeGoldAsObservable => Observable.Return(0);
			public void UpdateGold(int x)
			{ }
		}
	}
}
