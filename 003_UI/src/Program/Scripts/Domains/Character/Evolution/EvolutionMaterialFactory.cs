/*
 * Maps protobuf evolution materials to domain EvolutionMaterial objects, casting the numeric
 * fields to int.
 */
using System.Collections.Generic;
using System.Linq;

namespace Program.Scripts.Domains.Character.Evolution
{
    public class EvolutionMaterialFactory
    {
        public static List<EvolutionMaterial> Make(List<App.Models.EvolutionMaterial> protobuf)
        {
            // A null input gives an empty list rather than null, so callers can enumerate the
            // result without a check.
            if (protobuf == null)
            {
                return new List<EvolutionMaterial>();
            }

            List<EvolutionMaterial> result = protobuf
                .Select(material =>
                {
                    int masterId = (int)material.item_master_id;
                    string name = material.name;
                    string description = material.description;
                    string id = material.icon_id;
                    int count = (int)material.amount;

                    return new EvolutionMaterial(masterId, name, description, id, count);
                }).ToList();

            return result;
        }
    }
}
