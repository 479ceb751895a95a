namespace Program.Scripts.Domains.Arena
{
    /// <summary>
    /// ArenaのMatch終了APIの通信結果種類
    /// </summary>
    public enum EndBattleResultType
    {
        //
        // サマリー:
        //     ペナルティの無し。
        Success,
        //
        // サマリー:
        //     ペナルティの有り。
        Invalid,
        //
        // サマリー:
        //     不明。
        Unknown
    }
}
