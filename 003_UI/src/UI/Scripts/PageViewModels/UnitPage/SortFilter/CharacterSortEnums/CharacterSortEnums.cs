/*
 * Holds the lookup values for the character list's sort and filter UI. PageType names the screen
 * the list is shown on. The four [Flags] enums store filter choices as bit sets that combine with
 * bitwise operators.
 */
using System;

namespace UI.Scripts.PageViewModels.UnitPage.SortFilter
{
    // Callers name these as CharacterSortEnums.PageType etc. and import them with `using static`.
    public static class CharacterSortEnums
    {
    /// <summary>
    /// Every value is written out, so reordering or inserting members leaves the existing numbers
    /// unchanged; 0 to 15 are all in use.
    /// </summary>
    public enum PageType
    {
        // View
        UnitList = 0,

        // 強化
        EnchanceBaseSelect = 1,
        EnhanceMaterialSelect = 2,
        EnhanceMaterialConfirm = 3,

        // 進化
        Evolution = 4,

        // リミットブレイク
        BreakLimitBaseSelect = 5,
        BreakLimitMaterialSelect = 6,
        BreakLimitMaterialPreConfirm = 7,
        BreakLimitMaterialConfirm = 8,

        // パーティ
        PartyOrganization = 9,

        // キャラ売却
        SaleConfirm = 10,
        SaleGradeLockConfirm = 11,

        // キャラエピソード
        CharacterEpisodeSelect = 12,

        // パートナー
        PartnerSelect = 13,

        // ガチャ結果
        GachaResult = 14,

        // キャラ売却
        CharacterSale = 15,

    }

    /// <summary>
    /// Each member is its own bit, so choices combine with |: Attacker | Healer = 1 + 4 = 5. None =
    /// 0 is the empty selection.
    /// </summary>
    [Flags]
    public enum CharacterTypeFilter
    {
        None = 0,
        Attacker = 1,
        Defenser = 2,
        Healer = 4,
        Tricky = 8,
        Balance = 16,

    }

    [Flags]
    public enum WorldFilter
    {
        None = 0,
        Neoland = 1,
        Mystrea = 2,
        Other = 4,
    }

    /// <summary>
    /// These bit values differ from ManaType's sequential numbers. ManaType.Green is 3, and casting
    /// 3 to this enum gives Red | Blue, not Green (4).
    /// </summary>
    [Flags]
    public enum AttributeFilter
    {
        None = 0,
        Red = 1,
        Blue = 2,
        Green = 4,
        Black = 8,
        White = 16,
        Normal = 32,
    }

    /// <summary>
    /// Grade n is bit 2^(n-1), so Grade7 = 64; SortFilterGradeType uses n itself.
    /// </summary>
    [Flags]
    public enum GradeFilter
    {
        None = 0,
        Grade1 = 1,
        Grade2 = 2,
        Grade3 = 4,
        Grade4 = 8,
        Grade5 = 16,
        Grade6 = 32,
        Grade7 = 64,
    }
    }
}
