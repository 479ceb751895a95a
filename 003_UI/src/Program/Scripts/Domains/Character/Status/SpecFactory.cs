/*
 * Builds a Spec from either a full character message or a listable character message. Both
 * overloads read the same group and grade fields, resolve the group through the GroupFactory
 * instance and wrap the grade as Grade.
 */
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Infrastructures.Factories.Unit.Character.Master;
using App.Models;

namespace Program.Scripts.Domains.Character.Status {
    public static class SpecFactory {
        public static Spec Make(App.Models.Character protobuf) {
            var group = GroupFactory.GetInstance().Make(protobuf.group);
            var grade = new Grade((int)protobuf.grade);
            return new Spec(group, grade);
        }

        public static Spec Make(ListableCharacter protobuf) {
            var group = GroupFactory.GetInstance().Make(protobuf.group);
            var grade = new Grade((int)protobuf.grade);
            return new Spec(group, grade);
        }
    }
}
