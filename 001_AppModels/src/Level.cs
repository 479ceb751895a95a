/*
 * Carries four signed integers as required protobuf-net fields 1 to 4: current level, experience
 * within it, maximum level, and experience for the next level. The class stores them as given and
 * checks no relation between them, such as currentLevel not exceeding maxLevel.
 */
using System;
using ProtoBuf;

namespace App.Models
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Level")]
    public partial class Level : global::ProtoBuf.IExtensible
    {
        public Level() {}
        
        /// <summary>
        /// All four are TwosComplement varints: a level of 50 takes one byte and 300 takes two. Any
        /// negative value takes ten bytes, because its sign extends to 64 bits.
        /// </summary>
        private int _currentLevel;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"currentLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int currentLevel
        {
            get { return _currentLevel; }
            set { _currentLevel = value; }
        }
        private int _currentLevelExperiencePoint;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"currentLevelExperiencePoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int currentLevelExperiencePoint
        {
            get { return _currentLevelExperiencePoint; }
            set { _currentLevelExperiencePoint = value; }
        }
        private int _maxLevel;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"maxLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxLevel
        {
            get { return _maxLevel; }
            set { _maxLevel = value; }
        }
        private int _nextLevelExperiencePoint;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"nextLevelExperiencePoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nextLevelExperiencePoint
        {
            get { return _nextLevelExperiencePoint; }
            set { _nextLevelExperiencePoint = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
