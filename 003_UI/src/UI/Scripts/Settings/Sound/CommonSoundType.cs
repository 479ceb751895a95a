namespace UI.Scripts.Settings.Sound
{
    /// <summary>
    /// The common sound effects. CommonSoundList maps each to its sound bundle: the common ones
    /// to bundle value + 1, those from CONQUER on to special bundle value - 3 + 1.
    /// </summary>
    public enum CommonSoundType
    {
        None = -1,
        // Sound zero is no sound.
        CommonSE0 = None,
        CommonSE1 = 0,
        CommonSE2 = 1,
        CommonSE3 = 2,
        CONQUER = 3,
        SpecialSE1 = CONQUER,
        SpecialSE2 = 4,
        SpecialSE3 = 5,
        SpecialSE4 = 6,
        SpecialSE5 = 7,
        SpecialSE6 = 8,
        SpecialSE7 = 9,
        SpecialSE8 = 10,
        SpecialSE9 = 11,
        SpecialSE10 = 12,
        SpecialSE11 = 13,
        SpecialSE12 = 14,
        SpecialSE13 = 15,
        SpecialSE14 = 16,
        SpecialSE15 = 17,
        SpecialSE16 = 18,
        SpecialSE17 = 19,
        SpecialSE18 = 20,
        SpecialSE19 = 21,
        SpecialSE20 = 22,
    }
}
