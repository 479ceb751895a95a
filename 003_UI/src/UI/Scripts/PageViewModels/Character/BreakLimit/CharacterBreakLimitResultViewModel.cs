/*
 * Supplies the break-limit result screen from the state store and the result returned for the
 * operation. Values from before the break limit come from the store's selected base character, and
 * values from after it come from the result's character. The OK button ends the result stage in
 * the store. The selected characters' current values are read, so both must still be set while the
 * screen is shown.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.BreakLimit;
using UI.Scripts.Interfaces.Character.BreakLimit;

namespace UI.Scripts.PageViewModels.Character.BreakLimit
{
	public class CharacterBreakLimitResultViewModel : ICharacterBreakLimitResultViewModel
	{
		private readonly CharacterBreakLimitStateStore _stateStore;
		private readonly BreakLimitCharacterResult _result;

		public CharacterBreakLimitResultViewModel(CharacterBreakLimitStateStore stateStore, BreakLimitCharacterResult result)
		{
			_stateStore = stateStore;
			_result = result;
		}

		public int MaxLevelBeforeBreakLimit => _stateStore.BaseSelectCharacter.Value.Strength.MaxLevel;
		public int MaxLevelAfterBreakLimit => _result.CharacterDetail.Character.Strength.MaxLevel;
		public string BaseCharacterResourceID => _result.CharacterDetail.Character.ResourceID.Value;
		public string MaterialCharacterResourceID => _stateStore.MaterialSelectCharacter.Value.ResourceID.Value;

		public List<string> MaterialItemResourceIDList
		{
			get
			{
				var breakLimitMates = _stateStore.BreakLimitMaterials;
				var baseChara = _stateStore.BaseSelectCharacter.Value;
				var materialChara = _stateStore.MaterialSelectCharacter.Value;

				// The material entry is matched on the base character's element and valuation but
				// on the material character's grade. First throws if no entry matches.
				var targetMaterial = breakLimitMates.First(y =>
					y.Element == baseChara.Group.Element &&
					y.Grade == materialChara.Spec.Grade &&
					y.Valuation == baseChara.Group.Valuation);

				// Only items consumed at least once are listed; for example, consume counts 2, 0
				// and 1 give two IDs.
				return targetMaterial.BreakLimitItemList
					.Where(x => x.ConsumeCount > 0)
					.Select(x => x.ResourceID)
					.ToList();
			}
		}

		public void OnClickOkButton()
		{
			_stateStore.EndBreakLimitResult();
		}
	}
}
