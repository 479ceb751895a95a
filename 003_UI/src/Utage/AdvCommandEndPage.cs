/*
 * DoCommand is empty, so running this command changes no engine state by itself.
 */
using UnityEngine;

namespace Utage {
	/// <summary>
	/// ノベルゲームにありがちな、クリック待ちではなくぺージを終了する場合に使用
	/// </summary>
	internal class AdvCommandEndPage : AdvCommand
	{
		public AdvCommandEndPage(StringGridRow row)
			: base( row)
		{
		}

		public override void DoCommand(AdvEngine engine)
		{
		}
	}

	
}
