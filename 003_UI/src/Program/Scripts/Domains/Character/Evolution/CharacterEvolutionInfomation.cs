/*
 * Bundles one character's detail before and after evolution with its experience table, the gold
 * cost for its grade and the player's owned materials, and derives what the evolution screen needs
 * from them. Material requirements always come from the before detail's EvolutionMaterials, and a
 * null list counts as no requirement. Requirements are matched to owned items by comparing
 * ItemMasterId with the item's ID. The gold check reads the live ConsumableCurrencyData singleton
 * each time it is called, so it reflects the balance at that moment, not at construction.
 */
using System.Collections.Generic;
using System.Linq;

using Program.Scripts.Domains.Character.Enhance;
using Program.Scripts.Domains.Item;
using Program.Scripts.Domains.MyData;

using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Character.Evolution;
using UI.Scripts.PageViewModels.Character.Evolution;
using UI.Scripts.PageViewModels.Common;

namespace Program.Scripts.Domains.Character.Evolution
{
    public class CharacterEvolutionInfomation
    {
        readonly CharacterDetail _before;
        readonly CharacterDetail _after;
        readonly CharacterExperienceTable _experienceTable;
        readonly EvolutionConsumptionGold _consumptionGold;
        readonly List<Item.Item> _havingMaterials;

        public CharacterEvolutionInfomation(CharacterDetail before, CharacterDetail after, CharacterExperienceTable experienceTable, EvolutionConsumptionGold consumptionGold, List<Item.Item> havingMaterials)
        {
            _before = before;
            _after = after;
            _experienceTable = experienceTable;
            _consumptionGold = consumptionGold;
            _havingMaterials = havingMaterials;
        }

        public string ResourceID => _after.Character.ResourceID.Value;

        public int Grade => _after.Character.Spec.Grade.Value;

        /// <summary>
        /// Only materials with a positive Amount add an icon. A null material list gives an empty
        /// list.
        /// </summary>
        public List<string> RequireMaterialResourceIds => (_before
            .EvolutionMaterials ?? new List<EvolutionMaterial>())
            .Where(item => item.Amount > 0)
            .Select(x => x.IconId)
            .ToList();

        public bool CanEvolved => _before.Character.IsEvolvable;

        public int RequreGold => _consumptionGold.Gold;

        public BaseCharacterParameter CreateBaseParameter()
        {
            return new BaseCharacterParameter(_before, _experienceTable);
        }

        public List<ICharacterEvolutionRequierdMaterialViewModel> CreateRequireMaterialViewModels()
        {
            return (_before
                .EvolutionMaterials ?? new List<EvolutionMaterial>())
                .Select(x =>
                        {
                            // This is null when the player owns none of the material, and the view
                            // model receives that null.
                            Item.Item havingMaterial = _havingMaterials.FirstOrDefault(y => x.ItemMasterId == y.ID);
                            return new CharacterEvolutionRequierdMaterialViewModel(x, havingMaterial);
                        })
                .Cast<ICharacterEvolutionRequierdMaterialViewModel>()
                .ToList();
        }

        public ISlideListRViewModel CreateSlideListViewModel()
        {
            return new SlideListRViewModel(_before, _after);
        }

        public bool IsGoldNotEnough()
        {
            // The comparison is strict, so a cost equal to the held gold counts as enough. For
            // example, a cost of 500 with 500 held gives false.
            return RequreGold > ConsumableCurrencyData.Instance.Gold.Value.Value;
        }

        public bool IsMaterialNotEnough()
        {
            List<EvolutionMaterial> beforeMaterials = _before.EvolutionMaterials;
            // A null requirement list means nothing is required, so it never counts as a shortage.
            if (beforeMaterials == null) { return false; }

            return beforeMaterials.Any(x =>
                                   {
                                       Item.Item havingMaterial = _havingMaterials.FirstOrDefault(y => y.ID == x.ItemMasterId);
                                       // Any requirement with no owned item, or with too few,
                                       // makes the whole result true. For example, Amount 3 with
                                       // Count 2 is short.
                                       return havingMaterial == null || havingMaterial.Count < x.Amount;
                                   });
        }
    }
}
