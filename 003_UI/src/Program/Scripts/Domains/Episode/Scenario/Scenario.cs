/*
 * Defines the scenario types. Parameter pairs a scenario's number and name, and ID wraps an int
 * through IntValueObject. Scenario exposes the number and name of its Parameter as Number and
 * Title.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Episode.Scenario {
    /// <summary>
    /// シナリオの番号と名称を持っている構造体
    /// </summary>
    public struct Parameter {
        public int Number;
        public string Name;

        public Parameter(int number, string name) {
            Number = number;
            Name = name;
        }
    }
    
    public class ID: IntValueObject{
        public ID(int value) : base(value)
        {
        }
    }

    /// <summary>
    /// クエスト内部に存在するシナリオ
    /// </summary>
    public class Scenario {
        private ID _id;
        /// <summary>
        /// Parameter is a struct, so this field holds a copy, and later changes to the caller's
        /// value do not affect Number or Title.
        /// </summary>
        private Parameter _parameter;

        public Scenario(ID id, Parameter parameter) {
            _id = id;
            _parameter = parameter;
        }

        public int Number => _parameter.Number;
        public string Title => _parameter.Name;
    }
}
