/*
 * Builds one BreakLimitMaterial per item group in the protobuf, pairing each with the gold cost
 * listed for the same grade.
 */
using System.Collections.Generic;
using System.Linq;
using App.Models;
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Domains.Character.Status;
using UnityEngine;
using ADB = App.Models;

namespace Program.Scripts.Domains.Character.BreakLimit
{
    public class BreakLimitMaterialFactory
    {
        public static List<BreakLimitMaterial> Make(ADB.BreakLimitMaterials protobuf)
        {
            var goldList = protobuf.golds;
            var itemsList = protobuf.items;

            return itemsList.Select(item =>
            {
                // First takes the first gold entry of the same grade and throws when no entry
                // matches that grade.
                var requireGold = goldList.First(x => x.grade == item.grade).consumeAmount;
                var convertedItemList = item.items.Select(x => new BreakLimitItem(x)).ToList();

                return new BreakLimitMaterial((int) item.grade, (int) item.valuation, item.mana, (int) requireGold,
                    convertedItemList);
            }).ToList();
        }
    }
}
