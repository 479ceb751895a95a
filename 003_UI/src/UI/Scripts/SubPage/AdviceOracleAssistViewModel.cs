using UI.Scripts.Interfaces.Battle;

namespace UI.Scripts.SubPage
{
	/// <summary>
	/// AdviceOracleAssistの情報を管理する
	/// </summary>
	public class AdviceOracleAssistViewModel : IAdviceOracleAssistViewModel
	{
		/// <summary>
		/// 閉じるボタンのクリック時の処理
		/// </summary>
		public void OnClickCloseButton()
		{
		}
	}
}
