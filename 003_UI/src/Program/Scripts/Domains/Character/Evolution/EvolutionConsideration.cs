/*
 * Immutable holder of the materials and gold one evolution needs. AsReadOnly wraps the given list
 * without copying it, so changes the list's owner makes still show through.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace Program.Scripts.Domains.Character.Evolution
{
    public class EvolutionConsideration
    {
        readonly List<RequiredEvolutionMaterial> _requiredEvolutionMaterialList;


        public EvolutionConsideration(List<RequiredEvolutionMaterial> requiredEvolutionMaterialList, int requiredGold)
        {
            _requiredEvolutionMaterialList = requiredEvolutionMaterialList;
            RequiredGold = requiredGold;
        }

        public ReadOnlyCollection<RequiredEvolutionMaterial> RequiredEvolutionMaterialList =>
                _requiredEvolutionMaterialList.AsReadOnly();

        public int RequiredGold { get; }
    }
}
