/*
 * Turns a limit-break protobuf response into domain data. The factory builds the character detail
 * and its evolution materials from the response's character entry and pairs them in a read-only
 * result.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character.Evolution;

namespace Program.Scripts.Domains.Character
{
    public class BreakLimitCharacterResult
    {
        public BreakLimitCharacterResult(CharacterDetail detail, List<EvolutionMaterial> materialList)
        {
            CharacterDetail = detail;
            EvolutionMaterialList = materialList;
        }

        public CharacterDetail CharacterDetail { get; }
        public List<EvolutionMaterial> EvolutionMaterialList { get; }
    }

    public class BreakLimitCharacterResultFactory
    {
        public BreakLimitCharacterResultFactory() { }

        public static BreakLimitCharacterResult Make(App.Models.BreakLimitCharacterResult protobuf)
        {
            var detail = CharacterDetailFactory.Make(protobuf.character);
            // The materials are read from the nested character.character entry, not from the outer
            // character object.
            var materialList = EvolutionMaterialFactory.Make(protobuf.character.character.evolutionMaterial);
            return new BreakLimitCharacterResult(detail, materialList);
        }
    }
}
