namespace BattleStage.Scripts.Domain.Item
{
    /// <summary>
    /// None means unset.
    /// </summary>
    public enum DropItemRarity
    {
        None,   //未設定
        Blue,   //青
        Green,  //緑
        Red,    //赤
        Rainbow,//虹
    }
}
