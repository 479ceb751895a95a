/*
 * Builds the cell graph of one group. Bind first hides every placeholder under the blank group
 * node. Then, for each cell in the view model, it shows that cell's numbered placeholder,
 * instantiates the cell prefab under the matching position node and binds a CellView to it. After
 * that, each line is instantiated under a node named from its two cell numbers and bound to a
 * LineView with the world positions of both cell nodes. All position nodes are found by formatted
 * name among the direct children of this transform.
 */
using UI.Scripts.Interfaces.RelicEnhancers;
using UnityEngine;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.Parts.RelicEnhancer
{
    public class GroupView : MonoBehaviour
    {
        /// <summary>
        /// 空のセルグループ
        /// </summary>
        [SerializeField, Header("空のセルグループ")] GameObject _blankGroupNode;
        
        /// <summary>
        /// 作成されるセル
        /// </summary>
        [SerializeField, Header("作成されるセル")] GameObject _cellViewObject;
        
        /// <summary>
        /// 作成される線
        /// </summary>
        [SerializeField, Header("線")] GameObject _lineGameObject;
        
        /// <summary>
        /// With cell number 3 this gives CellPartsNode_3, and CELL_BLANK gives CellBlank_3 under
        /// the blank group node.
        /// </summary>
        public const string CELL_POSITION_NAME = "CellPartsNode_{0}";
        public const string CELL_BLANK = "CellBlank_{0}";
        /// <summary>
        /// The from number comes first: a line from cell 1 to cell 4 needs a node named
        /// CellLinePartsNode_Cell1_Cell4, and a node named for 4 to 1 would not be found.
        /// </summary>
        public const string LIE_POSITION_NAME = "CellLinePartsNode_Cell{0}_Cell{1}";

        public void Bind(ICellGroupViewModel cellGroupViewModel)
        {
            // InitView does not remove cells or lines instantiated by an earlier call; it only
            // re-hides the blank placeholders.
            InitView(cellGroupViewModel);
        }

        /// <summary>
        /// 各セルの生成を行う
        /// </summary>
        /// <param name="cellGroupViewModel"></param>
        public void InitView(ICellGroupViewModel cellGroupViewModel)
        {
            //セルについてのすべての空の属性を非表示に
            foreach (Transform blankCell in _blankGroupNode.transform.transform)
            {
                InitCell(blankCell);
            }
            
            //セルの生成
            foreach (var cell in cellGroupViewModel.CellList)
            {
                // A blank placeholder must exist for every listed cell number, since FindBlankCell
                // reads its GameObject without a null check.
                FindBlankCell(cell.CellPositionNumber).SetActive(true);
                AddMakeCell(cell);
            }
            
            //線の生成
            foreach (var line in cellGroupViewModel.LineList)
            {
                AddMakeLine(line);
            }
        }

        /// <summary>
        /// 各セルの初期化を行う
        /// </summary>
        /// <param name="cellObject"></param>
        private void InitCell(Transform cellObject)
        {
            cellObject.gameObject.SetActive(false);
        }

        /// <summary>
        /// セルの作成を行う
        /// </summary>
        /// <param name="cellViewModel"></param>
        private void AddMakeCell(ICellViewModel cellViewModel)
        {
            Transform cellSetingPosition = transform.Find(string.Format(CELL_POSITION_NAME, cellViewModel.CellPositionNumber));
            // When no position node matches the number, the cell is skipped, although its
            // placeholder has already been shown.
            if (cellSetingPosition.IsObjectNull())
            {
                return;
            }

            // This Instantiate overload parents the copy without keeping world space, so the
            // prefab's local position is applied relative to the node.
            GameObject cellObj = Instantiate(_cellViewObject, cellSetingPosition);
            
            var cellView = cellObj.GetComponent<CellView>();
            cellView.Bind(cellViewModel);
            
        }

        
        /// <summary>
        /// ラインの生成を行う
        /// </summary>
        /// <param name="lineViewModel"></param>
        private void AddMakeLine(ILineViewModel lineViewModel)
        {
            Transform lineSetingPosition = FindLineNode(lineViewModel);
            if (lineSetingPosition.IsObjectNull())
            {
                return;
            }

            // The line takes the node's world position and rotation; LineView then sets its length
            // from the two cell node positions.
            GameObject lineObj = Instantiate(_lineGameObject, lineSetingPosition.transform.position, lineSetingPosition.transform.rotation, lineSetingPosition.transform);
            
            var lineView = lineObj.GetComponent<LineView>();
            // Both cell position nodes must exist here, because the earlier null check covers only
            // the line node.
            Transform fromPosition = transform.Find(string.Format(CELL_POSITION_NAME, lineViewModel.FromCellViewModel.CellPositionNumber));
            Transform toPosition = transform.Find(string.Format(CELL_POSITION_NAME, lineViewModel.ToCellViewModel.CellPositionNumber));
            lineView.Bind(lineViewModel, fromPosition.transform.position, toPosition.transform.position);
        }

        private Transform FindLineNode(ILineViewModel lineViewModel)
        {
            var lineSettingNodeName =
                string.Format(LIE_POSITION_NAME, lineViewModel.FromCellViewModel.CellPositionNumber,
                        lineViewModel.ToCellViewModel.CellPositionNumber);
            return transform.Find(lineSettingNodeName);
        }

        private GameObject FindBlankCell(int cellNum)
        {
            Transform groupNode = _blankGroupNode.transform.Find(string.Format(CELL_BLANK, cellNum));
            return groupNode.gameObject;

        }

        /// <summary>
        /// 指定したセルをクリアする
        /// </summary>
        /// <param name="cellViewModel"></param>
        private void ClearMakeCell(ICellViewModel cellViewModel)
        {
            // Removes whatever was instantiated under the cell's position node, and does nothing
            // when that node is not found.
            Transform cellSetingPosition = transform.Find(string.Format(CELL_POSITION_NAME, cellViewModel.CellPositionNumber));
            if (cellSetingPosition.IsObjectNull())
            {
                return;
            }
            cellSetingPosition.DestroyChildren();
        }

        /// <summary>
        /// 指定した線の作成をクリア
        /// </summary>
        /// <param name="lineViewModel"></param>
        private void ClearMakeLine(ILineViewModel lineViewModel)
        {
            Transform lineSetingPosition = FindLineNode(lineViewModel);
            if (lineSetingPosition.IsObjectNull())
            {
                return;
            }
            lineSetingPosition.transform.DestroyChildren();
        }

    }
}
