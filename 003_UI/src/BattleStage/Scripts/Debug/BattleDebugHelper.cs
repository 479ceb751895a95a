using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug
{
	/// <summary>
	/// <para>戦闘UIを開かずに、戦闘シーンのAgentから戦闘を実行するためのコントローラ。</para>
	/// <para>プロジェクト内にオブジェクトを実際に置いて、機能一覧とプロパティを確認</para>
	/// </summary>
	[UnityEngine.DisallowMultipleComponent]
	public class BattleDebugHelper : BaseBehaviour
	{
	}
}
