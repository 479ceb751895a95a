namespace Program.Scripts.Domains.Character.Status
{
    /// <summary>
    /// 素材タイプを表す
    /// </summary>
    public enum MaterialType
    {
        /// <summary>キャラクター</summary>
        Unit = 0,
        /// <summary>強化素材</summary>
        Material = 1,
    }
}
