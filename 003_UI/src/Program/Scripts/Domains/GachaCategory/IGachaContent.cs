namespace Program.Scripts.Domains.GachaCategory
{
    /// <summary>
    /// What a gacha can give: a character, an equipment or an item. GachaGoods tells them apart
    /// by their class, so there is nothing to call here.
    /// </summary>
    public interface IGachaContent
    {
    }
}
