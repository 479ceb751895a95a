/*
 * Top-tier ether IDs; each is two above the same colour in LowerEther, so Red goes from 80 to 82.
 */
namespace Program.Scripts.Domains.Item.EvolutionMaterial
{
    public enum HighEther
    {
        RedEther = 82,
        BlueEther = 85,
        GreenEther = 88,
        WhiteEther = 94,
        BlackEther = 91
    }
}
