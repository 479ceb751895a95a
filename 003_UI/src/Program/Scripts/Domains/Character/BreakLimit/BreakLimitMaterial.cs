/*
 * Groups what one break-limit grade needs: grade and valuation wrapped in value objects, the
 * element derived from a mana string, the gold cost and the list of items.
 */
#region

using System.Collections.Generic;
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Domains.Character.Status;
using UnityEngine;

#endregion

namespace Program.Scripts.Domains.Character.BreakLimit
{
    /// <summary>
    /// 限界突破に必要な素材データをまとめたクラス
    /// </summary>
    public class BreakLimitMaterial
    {
        /// <summary>
        /// BreakLimitのImageの表示Rankは、Grade + 1であるが、
        /// ゲーム内部描画回りのシステムがRank番目のものを描画する仕様のため、
        /// このサイトで限界突破素材のマスターデータのgrade 0 = Rank1の時はImageが表示されない
        /// </summary>
        public BreakLimitMaterial(int grade, int valuation, string mana, int requireGold,
            List<BreakLimitItem> itemList)
        {
            Grade = new Grade(grade);
            Valuation = new Valuation(valuation);
            // Runs once in the constructor, so Element is fixed for the object's lifetime.
            Element = ConvertManaStringToElement(mana);
            RequireGold = requireGold;
            // The item list is stored as passed, not copied.
            BreakLimitItemList = itemList;
        }

        /// <summary>
        /// 現在のキャラクターが持つグレードに重ねた限界突破アイコンを決める数値
        /// </summary>
        public Grade Grade { get; }
        public Valuation Valuation { get; }
        public int RequireGold { get; }
        public Element Element { get; }
        public List<BreakLimitItem> BreakLimitItemList { get; }

        private Element ConvertManaStringToElement(string manaString)
        {
            // Matching is exact and case-sensitive: "red" gives RED but "Red" gives None.
            switch (manaString)
            {
                case "red":
                    return Element.RED;
                case "green":
                    return Element.GREEN;
                case "blue":
                    return Element.BLUE;
                case "black":
                    return Element.BLACK;
                case "white":
                    return Element.WHITE;
                case "normal":
                    return Element.NORMAL;
                default:
                    // Any unlisted value, null included, falls through to Element.None instead of
                    // throwing.
                    return Element.None;
            }
        }
    }
}
