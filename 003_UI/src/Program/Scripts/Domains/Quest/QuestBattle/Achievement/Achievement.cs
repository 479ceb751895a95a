using Program.Scripts.Domains.Reward;
using System;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Quest.QuestBattle.Achievement
{

	/// <summary>
	/// One task of a battle quest with its state and reward, shown in Index order.
	/// </summary>
	public class Achievement
	{
		public string Name { get;}
		public MissionAchieveType AchieveType { get; private set; }
		public int Index { get; }          //課題表示順
		public IReward Reward { get;}
		
		public Achievement(App.Models.Achievement protobuf)
		{
			Index = protobuf.index;
			Name = protobuf.description;
			// The server's status (Locked, Unlocked, Completed) matches the enum by number: not
			// achieved, achieved now, achieved before.
			AchieveType = (MissionAchieveType)(int)protobuf.status;
			Reward = RewardFactory.Make(protobuf.reward);
		}
		
		/// <summary>
		/// Fixed placeholder data whose state is cast straight from the given number without a
		/// range check.
		/// </summary>
		public Achievement(int situation)//Dummy
		{
			AchieveType = (MissionAchieveType)situation;
			Name = "クリアしてない";
			Reward = new ItemReward(0, "sugo", 99, "9900", 1, RewardType.Item);
		}

		[Obsolete("繋ぎこみ後削除")]
		public static Achievement GetDummyData(int num)
		{
			return new Achievement(num);
		}
	}
}
