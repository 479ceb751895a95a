/*
 * A single special ether ID, 95, directly after the highest White ether (94).
 */
namespace Program.Scripts.Domains.Item.EvolutionMaterial
{
    public enum SpecialEther
    {
        Ether = 95,      //エーテル
    }
}
