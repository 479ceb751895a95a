/*
 * Maps a protobuf materialType of 0 to MaterialType.Unit and any other value to
 * MaterialType.Material.
 */
using App.Models;

namespace Program.Scripts.Domains.Character.Status {
    public class MaterialTypeFactory {
        public static MaterialType Make(EnhancementExperience protobuf) {
            return protobuf.materialType == 0
                ? MaterialType.Unit
                : MaterialType.Material;
        }
    }
}
