/*
 * Maps equipment types to body-part strings and parameter types, and turns a snake_case sub-effect
 * name back into a ParameterType. The reverse lookup converts each ParameterType's display name to
 * snake_case with GetSnakeCase and takes the first one that matches.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using static App.Models.Effect;
using Program.Scripts.Domains.Equipment;
using UnityEngine;

namespace Program.Scripts.Extensions
{
    public static class EquipmentTypeExtension
    {
        private const string HEAD = "head";
        private const string ARM = "arm";
        private const string BODY = "body";
        private const string LEG = "leg";

        /// <summary>
        /// 装備アイテムの部位情報を返します　例：EquipType.ATTACK → "arm"
        /// </summary>
        public static string ToEquipPart(this EquipType equipmentType)
        {
            // Unlisted types give an empty string rather than an error.
            switch (equipmentType)
            {
                case EquipType.Hp:
                    return HEAD;
                case EquipType.Attack:
                    return ARM;
                case EquipType.Defense:
                    return BODY;
                case EquipType.Speed:
                    return LEG;
                default:
                    return string.Empty;
            }
        }
        
        public static ParameterType MakeMainEffectParameterType(this EquipType type)
        {
            switch (type)
            {
                case EquipType.Attack:
                    return ParameterType.ATTACK;
                case EquipType.Speed:
                    return ParameterType.SPD;
                case EquipType.Defense:
                    return ParameterType.DEF;
                case EquipType.Hp:
                    return ParameterType.HP;
                default:
                    // Unlike ToEquipPart, an unlisted type throws here.
                    throw new InvalidOperationException("処理の定義されていない装備タイプが指定されました " +
                                                        $"equipType = {type.ToDisplayName()}");
            }
        }

        /// <summary>
        /// サブ効果リストに含まれているsubEffect_typeからParameterTypeを取得する
        /// </summary>
        public static ParameterType MakeSubEffectParameterType(this string subEffectType)
        {
            // First throws InvalidOperationException when no display name matches; the names are
            // lowercased but the comparison is case-sensitive, so subEffectType must already be
            // lower case.
            return EnumExtensions.Enumurate<ParameterType>().First(type =>
            {
                // ToDisplayName falls back to the enum name when no DisplayAttribute is set.
                var convertSnakeCase = GetSnakeCase(type.ToDisplayName());
                return convertSnakeCase.Equals(subEffectType);
            });
        }
        
        // 大文字を検知して小文字に変換する
        // 日本語文字列の場合は使用不可です
        private static string GetSnakeCase(string original)
        {
            // Each match is a lowercase-uppercase pair, e.g. "MaxHp" becomes "Max_Hp" and then
            // "max_hp"; a run of capitals such as "HP" gets no underscore.
            MatchEvaluator evaluator = delegate(Match m) { return m.Groups[0].Value[0] + "_" + m.Groups[0].Value[1]; };

            var pattern = "[a-z][A-Z]";
            var regexp = new Regex(pattern);
            return regexp.Replace(original, evaluator).ToLower();
        }
    }
}
