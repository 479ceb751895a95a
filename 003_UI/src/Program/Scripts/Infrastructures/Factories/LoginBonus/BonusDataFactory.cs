/*
 * Converts a login bonus's reward list into IBonusData entries, one per reward in the same order,
 * using the character, equipment or item factory picked by each reward's type. acquiredIndex is
 * compared with each reward's day to mark the rewards whose day has already passed.
 */
using System.Collections.Generic;
using App.Models;
using Program.Scripts.Domains.LoginBonus;
using Program.Scripts.Infrastructures.Factories.Character;
using Program.Scripts.Infrastructures.Factories.Equipment;
using Program.Scripts.Infrastructures.Factories.Item;
using UI.Scripts.UIEnum;
using Vexe.Runtime.Extensions;

namespace Program.Scripts.Infrastructures.Factories.LoginBonus
    {
    /// <summary>
    /// ログインボーナスデータの作成
    /// </summary>
    public static class BonusDataFactory
    {
        // ログインボーナスのデータ作成
        public static List<IBonusData> Make(List<LoginBonusReward> dto, int acquiredIndex)
        {
            var loginBonusList = new List<IBonusData>();
            // Every reward adds an entry, so the result has the input's length; a reward whose
            // type matches no case adds null.
            dto.Foreach(x =>
            {
                // アイテムの種類チェック
                var data = SetBonusType(x, acquiredIndex);
                // ログインボーナスリストに詰める
                loginBonusList.Add(data);
            });

            return loginBonusList;
        }

        // データの中身取得
        static IBonusData SetBonusType(LoginBonusReward x, int acquiredIndex)
        {
            // アイテム獲得日数を超えているかどうかの確認
            var isOverGetDay = acquiredIndex > (int) x.day;

            switch (x.type)
            {
                // キャラクタ
                case LoginBonusReward.ItemType.CHARACTER:
                    return new CharaBonusData(CharacterFactory.Make(x.character), LoginBonusRewardType.Character, 
                        (int)x.count, (int)x.day, isOverGetDay, x.isEmphasis);
                // 装備
                case LoginBonusReward.ItemType.EQUIPMENT:
                    return new EquipBonusData(EquipmentMasterFactory.Make(x.equipment), LoginBonusRewardType.Equipment,
                        (int) x.count, (int) x.day, isOverGetDay, x.isEmphasis);
                // アイテム
                case LoginBonusReward.ItemType.ITEM:
                    return new ItemBonusData(ItemFactory.Make(x.item), LoginBonusRewardType.Item, (int) x.count,
                        (int) x.day, isOverGetDay, x.isEmphasis);
            }

            // Reached for any type other than the three cases above.
            return null;
        }
    }
}
