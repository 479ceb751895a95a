/*
 * Holds one group's type, GroupID, cells and connecting lines; CellClickObservable emits the cell
 * that was clicked.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.RelicEnhancer;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.RelicEnhancers
{
    /// <summary>
    /// フレームのグループID単位で管理するクラス
    /// セルが完成する単位でクリア判定を行う
    /// セルが埋まったときに、グループ単位でテーブルで決められた成功判定をし
    /// 成功していたらセルが点灯する
    /// </summary>
    public interface ICellGroupViewModel
    {
        EnhancerGroupType GroupType { get; }
        GroupID GroupID { get; }
        List<ICellViewModel> CellList { get; }
        List<ILineViewModel> LineList { get; }
        IObservable<ICellViewModel> CellClickObservable { get; }
  }
}
