/*
 * Lowest-tier ether IDs; each colour takes a block of three, so Black (89) comes before White
 * (92).
 */
namespace Program.Scripts.Domains.Item.EvolutionMaterial
{
    public enum LowerEther
    {
        RedEther = 80,
        BlueEther = 83,
        GreenEther = 86,
        WhiteEther = 92,
        BlackEther = 89
    }
}
