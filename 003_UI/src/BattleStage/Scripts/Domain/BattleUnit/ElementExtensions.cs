using BattleStage.Scripts.Domain.InWaveAction;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using UI.Scripts.Common;
using UnityEngine;

namespace BattleStage.Scripts.Domain.BattleUnit
{
    /// <summary>
    /// 属性に対する拡張クラス
    /// </summary>
    public static class ElementExtensions
    {
        /// <summary> 有利属性を表すテーブル </summary>
        private static readonly Dictionary<Element, Element> _advantageMap
            = new Dictionary<Element, Element>
            {
                { Element.BLUE, Element.RED },
                { Element.RED, Element.GREEN },
                { Element.GREEN, Element.BLACK },
                { Element.BLACK, Element.WHITE },
                { Element.WHITE, Element.BLUE },
                { Element.NORMAL, Element.None }
            };

        // 各属性の色
        private const string RED_ELEMENT_COLOR = "#f22435";
        private const string BULE_ELEMENT_COLOR = "#3399ff";
        private const string GREEN_ELEMENT_COLOR = "#55cc3d";
        private const string BLACK_ELEMENT_COLOR = "#9e59ff";
        private const string WHITE_ELEMENT_COLOR = "#ffee99";
        private const string NORMAL_ELEMENT_COLOR = "#b2b2b2";

        /// <summary>
        ///  thisがtargetより優位かどうか
        /// </summary>
        public static bool IsSuperiorTo(this Element operatorElement, Element targetElement)
        {
            return (_advantageMap[operatorElement] == targetElement);
        }

        /// <summary>
        ///  thisがtargetより劣るかどうか
        /// </summary>
        public static bool IsInferiorTo(this Element operatorElement, Element targetElement)
        {
            return (_advantageMap[targetElement] == operatorElement);
        }

        /// <summary>
        ///  thisに対して有利な属性を返す
        /// </summary>
        public static Element GetSuperiorOne(this Element operatorElement)
        {
            return _advantageMap.Keys.FirstOrDefault(x => x.IsSuperiorTo(operatorElement));
        }

        /// <summary>
        ///  thisに対して不利な属性を返す
        /// </summary>
        public static Element GetInferiorOne(this Element operatorElement)
        {
            Element result;

            if (!_advantageMap.TryGetValue(operatorElement, out result))
            {
                return Element.None;
            }

            return result;
        }

        /// <summary>
        /// スキル属性の対象属性に対する有利不利を返す
        /// </summary>
        /// <param name="skillElement">スキル属性</param>
        /// <param name="targetElement">対象者の属性</param>
        /// <returns>有利不利の種別</returns>
        public static DamageAdvantageType GetAdvantageTypeAgainst(this Element skillElement, Element targetElement)
        {
            // スキルが対象者より相対性なら Advantageous
            Element inferior;
            if (_advantageMap.TryGetValue(skillElement, out inferior) && inferior == targetElement) { return DamageAdvantageType.Advantageous; }

            // スキルが対象者より非相対性なら Disadvantagions
            if (skillElement != Element.None && _advantageMap.TryGetValue(targetElement, out inferior) && inferior == skillElement) { return DamageAdvantageType.Disadvantagions; }

            return DamageAdvantageType.Normal;
        }

        /// <summary>
        /// 属性の色を返す
        /// </summary>
        public static Color ToColor(this Element element)
        {
            switch (element)
            {
                case Element.RED:
                    return new HtmlColor(RED_ELEMENT_COLOR);
                case Element.BLUE:
                    return new HtmlColor(BULE_ELEMENT_COLOR);
                case Element.GREEN:
                    return new HtmlColor(GREEN_ELEMENT_COLOR);
                case Element.BLACK:
                    return new HtmlColor(BLACK_ELEMENT_COLOR);
                case Element.WHITE:
                    return new HtmlColor(WHITE_ELEMENT_COLOR);
                case Element.NORMAL:
                    return new HtmlColor(NORMAL_ELEMENT_COLOR);
                default:
                    throw new InvalidEnumArgumentException();
            }
        }

#if UNITY_EDITOR

        /// <summary>
        /// 属性名を表す文字列を返す
        /// Unityエディタ限定
        /// </summary>
        public static string GetName(this Element element)
        {
            switch (element)
            {
                case Element.RED:
                    return "火";
                case Element.BLUE:
                    return "水";
                case Element.GREEN:
                    return "風";
                case Element.BLACK:
                    return "闇";
                case Element.WHITE:
                    return "光";
                case Element.NORMAL:
                    return "無";
                default:
                    throw new InvalidEnumArgumentException();
            }
        }

#endif
    }
}
