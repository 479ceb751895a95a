namespace Program.Scripts.Domains.Guild.GuildSearch
{
    
    /// <summary>
    /// 雰囲気のタイプ
    /// </summary>
    public enum PlayStyleType
    {
        /// <summary>
        /// Unspecified sits below None at -1, so a loop or range check that starts from None leaves
        /// it out.
        /// </summary>
        Unspecified= -1, //マスターでの独自定義のためMaxを持たずに変更しました
        None       = 0 , // Not specified.
        Biginner   = 1,  // Beginner class.
        Welcomchat = 2,  // Welcome to chat.
        Leisurely  = 3,  // With my time.
        Plentifully= 4,  // Plenty of support.
        Silently   = 5,  // Silently.
    }
}
