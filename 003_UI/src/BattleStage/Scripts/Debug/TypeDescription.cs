/*
 * Wraps one serialized rich-text string. The debugger display, the RichText property and ToString
 * all use that same field, and the target selector prototype uses ToString as its JSON description
 * text.
 */
using System.Diagnostics;
using UnityEngine;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug
{
    [DebuggerDisplay("{_richText}")]
    public class TypeDescription
    {
        [SerializeField, Serialize] private string _richText;
        private TypeDescription() {}
        public TypeDescription(string richText)
        {
            _richText = richText;
        }

        public string RichText { get { return _richText; } set { _richText = value; } }
        public override string ToString()
        {
            return _richText;
        }
    }
}
