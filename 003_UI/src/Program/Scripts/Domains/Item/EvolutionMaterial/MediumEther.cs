/*
 * Middle-tier ether IDs; each is one above the same colour in LowerEther.
 */
namespace Program.Scripts.Domains.Item.EvolutionMaterial
{
    public enum MediumEther
    {
        RedEther = 81,
        BlueEther = 84,
        GreenEther = 87,
        WhiteEther = 93,
        BlackEther = 90
    }
}
