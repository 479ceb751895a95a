/*
 * Drives the break-limit page by building child view models over one shared state store and
 * turning the store's streams into animation triggers. Two triggers also move the store's stage.
 * They set MaterialSelect when the material list is non-empty and NoMaterial when it is null or
 * empty. The cancel and material triggers then check that stage when the selected characters
 * change. Each child view model is built anew on every read.
 */
using System.Linq;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.BreakLimit;
using UI.Scripts.Interfaces.Character.BreakLimit;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.SubTutorial;
using UI.Scripts.PageViewModels.Common;
using UI.Scripts.PageViewModels.SubTutorial;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.Character.BreakLimit
{
	public class CharacterBreakLimitViewModel : ICharacterBreakLimitViewModel
	{
		private readonly CharacterBreakLimitStateStore _stateStore;

		public CharacterBreakLimitViewModel(CharacterBreakLimitStateStore stateStore)
		{
			_stateStore = stateStore;
		}

		public ICategoryPlateViewModel CategoryPlateViewModel => new CategoryPlateViewModel("キャラ限界突破");
		public ISubTutorialInvokerViewModel SubTutorialInvokerViewModel => new SubTutorialInvokerViewModel(SubTutorialPage.CharacterBreakLimit);
		public IBreakLimitSelectCharacterViewModel BreakLimitSelectCharacterViewModel => new BreakLimitSelectCharacterViewModel(_stateStore);
		public IBreakLimitCharacterDetailViewModel BreakLimitCharacterDetailViewModel => new BreakLimitCharacterDetailViewModel(_stateStore);

		public IObservable<Unit> PlayAnimationPageIn =>
			_stateStore.ReturnToSelectPage;

		/// <summary>
		/// The stage is set inside Do, so it changes only while something subscribes to this
		/// stream, once for each subscriber on each emission.
		/// </summary>
		public IObservable<Unit> PlayAnimationBaseSelect =>
			_stateStore.BreakLimitMaterialList
				.Where(x => x != null && x.Any())
				.Do(_ => _stateStore.Stage.OnNext(CharacterBreakLimitState.MaterialSelect))
				.AsUnitObservable();

		/// <summary>
		/// Clearing the base character counts as a cancel only while the stage is MaterialSelect.
		/// The stage is read when the emission arrives, not at subscription.
		/// </summary>
		public IObservable<Unit> PlayAnimationBaseSelectCancel =>
			_stateStore.BaseSelectCharacter
				.Where(x => _stateStore.Stage.Value == CharacterBreakLimitState.MaterialSelect && x == null)
				.AsUnitObservable();

		/// <summary>
		/// Fires when the material choice is null during material selection; the next trigger
		/// covers the non-null case of the same stream.
		/// </summary>
		public IObservable<Unit> PlayAnimationBeforeMaterialSelect =>
			_stateStore.MaterialSelectCharacter
				.Where(x => _stateStore.Stage.Value == CharacterBreakLimitState.MaterialSelect && x == null)
				.AsUnitObservable();

		public IObservable<Unit> PlayAnimationMaterialSelect =>
			_stateStore.MaterialSelectCharacter
				.Where(x => _stateStore.Stage.Value == CharacterBreakLimitState.MaterialSelect && x != null)
				.AsUnitObservable();

		/// <summary>
		/// Fires both for a null list and for an empty one, and moves the stage to NoMaterial
		/// before subscribers see it.
		/// </summary>
		public IObservable<Unit> PlayAnimationNoMaterial =>
			_stateStore.BreakLimitMaterialList
				.Where(x => x == null || !x.Any())
				.Do(_ => _stateStore.Stage.OnNext(CharacterBreakLimitState.NoMaterial))
				.AsUnitObservable();

		public IObservable<Unit> PlayAnimationNoMaterialCancel =>
			_stateStore.BaseSelectCharacter
				.Where(x => _stateStore.Stage.Value == CharacterBreakLimitState.NoMaterial && x == null)
				.AsUnitObservable();

		public IObservable<Unit> PlayAnimationConfirm =>
			_stateStore.Stage
				.Where(x => x == CharacterBreakLimitState.ConfirmationBreakLimit)
				.AsUnitObservable();

		/// <summary>
		/// Returning to MaterialSelect counts as cancelling the confirmation only while a material
		/// character is still chosen. This tells it apart from first entering that stage with
		/// nothing chosen.
		/// </summary>
		public IObservable<Unit> PlayAnimationConfirmCancel =>
			_stateStore.Stage
				.Where(x => x == CharacterBreakLimitState.MaterialSelect && _stateStore.MaterialSelectCharacter.Value != null)
				.AsUnitObservable();
	}
}
