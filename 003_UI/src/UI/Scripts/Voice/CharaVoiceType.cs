namespace UI.Scripts.Voice
{
    /// <summary>
    /// The trigger of a character voice. The value is the first voice ID of the trigger; its
    /// variants take the IDs after it, so the values are spaced wider than any variant count.
    /// </summary>
    public enum CharaVoiceType
    {
        None = 0,
        QuestBattleStart = 1,
        MyPageUnitClick = 11,
        MyPageEventVoice = 21,
        MyPageLeave = 31,
        UnitDetail = 41,
        UnitPartyIn = 51,
        UnitEvolution = 61,
        UnitLastEvolution = 71,
        UnitLimitBreak = 81,
        UnitLimitBreakEnd = 91,
        UnitSelect = 101,
        Gacha = 111,
        PageTrantision = 121,
        LoseRersult = 131,
        DownLoadCharaClick = 141,
    }
}
