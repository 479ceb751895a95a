 /*
  * Item categories numbered 1 to 7, so a default value of 0 matches none.
  */
 namespace Program.Scripts.Domains.Item
{
    public enum ItemType
    {
        FreePaymentCurrency = 1,
        PointCurrency = 2,
        EvolutionMaterial = 3,
        SummonTicket = 4,
        SelectedTicket = 5,
        ItemPack = 6,
        Item = 7,
    }
}
