/*
 * Reports a player's arena standing in one protobuf message: whether they are in the beginner
 * class, the current class by ID and name, the total ranking number, the ranking point, the points
 * still needed for the next class, the winning streak, and a nested GameStatus with game, win and
 * loss counts. All eight outer fields and all three nested ones are required, so each is written
 * even at its default. GameStatus is carried as a sub-message under tag 8.
 */
using System;

namespace App.Models {

    [Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaStatus")]
    public class ArenaStatus :  global::ProtoBuf.IExtensible
  {
    private bool _isBeginnerClass;
    private uint _classID;
    private string _className;
    private uint _totalRankingNumber;
    private uint _rankingPoint;
    private uint _needRpForNextArenaClass;
    private uint _winningStreakNumber;
    private ArenaStatus.GameStatus _gameStatus;

    /// <summary>
    /// A bool with DataFormat.Default is written as a one-byte varint: 0 for false and 1 for true.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"isBeginnerClass", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isBeginnerClass
    {
      get { return _isBeginnerClass; }
      set { _isBeginnerClass = value; }
    }

		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"classID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint classID
    {
      get { return _classID; }
      set { _classID = value; }
    }

		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"className", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string className
    {
      get { return _className; }
      set { _className = value; }
    }

		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"totalRankingNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint totalRankingNumber
    {
      get { return _totalRankingNumber; }
      set { _totalRankingNumber = value; }
    }

		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"rankingPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint rankingPoint
    {
      get { return _rankingPoint; }
      set { _rankingPoint = value; }
    }

		/// <summary>
		/// Kept as its own field rather than derived here from rankingPoint; nothing in this class
		/// checks that the two agree.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"needRpForNextArenaClass", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint needRpForNextArenaClass
    {
      get { return _needRpForNextArenaClass; }
      set { _needRpForNextArenaClass = value; }
    }

		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"winningStreakNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint winningStreakNumber
    {
      get { return _winningStreakNumber; }
      set { _winningStreakNumber = value; }
    }

		/// <summary>
		/// Reference field that starts null. It is filled either by the setter or by reading tag 8
		/// from a message.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"gameStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ArenaStatus.GameStatus gameStatus
    {
      get { return _gameStatus; }
      set { _gameStatus = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// Tag numbers 1 to 3 here are local to GameStatus. The class stores the three counts side by
    /// side and computes none from the others, so gameCount is not forced to equal winCount plus
    /// loseCount.
    /// </summary>
    [Serializable, global::ProtoBuf.ProtoContract(Name = @"GameStatus")]
    public class GameStatus :  global::ProtoBuf.IExtensible
    {
      private uint _gameCount;
      private uint _winCount;
      private uint _loseCount;

      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"gameCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint gameCount
      {
        get { return _gameCount; }
        set { _gameCount = value; }
      }

			[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"winCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint winCount
      {
        get { return _winCount; }
        set { _winCount = value; }
      }

			[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"loseCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint loseCount
      {
        get { return _loseCount; }
        set { _loseCount = value; }
      }

      private global::ProtoBuf.IExtension extensionObject;
      /// <summary>
      /// Unknown fields inside the nested message are kept in its own extensionObject, separate
      /// from the outer one.
      /// </summary>
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  }

}
