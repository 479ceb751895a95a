/*
 * Builds a Skill from a protobuf whose body holds the skill's JSON. When the message is null it
 * returns a placeholder skill with ID -1 and Element.None, so the caller still gets an object.
 */
using BattleStage.Scripts.Domain.BattleUnit;
using SimpleJSON;

namespace Program.Scripts.Domains.Character.Skill {
    public class SkillFactory {
        public static Skill Make(App.Models.Skill protobuf) {
            if (protobuf == null) {
                return new Skill(-1, 
                                 "エラー", 
                                 (int)Element.None, 
                                 0, 
                                 string.Empty, 
                                 "protobufモデルがnull");
            }
            int skillId = protobuf.id;
            var body = protobuf.body;
            return new Skill(skillId, JSON.Parse(body));
        }
    }
}
