/*
 * Builds a fixed relic-enhancer board and binds it to the page's view when this page transition
 * runs. Field initializers build nine main cell lists and four connector cell lists once per
 * transition instance. BindLoadedModels then wraps those lists into groups with their in-group
 * lines, adds the links that cross between groups, repeats this for five enhancer types and hands
 * the result to RelicEnhancerMainPageView.Bind. LoadAsync does no work, so all cell data comes
 * from literals in this class. Lines and links pick cells by list position, so each list's length
 * must cover the highest index its line builder uses.
 */
using System.Collections;
using System.Collections.Generic;
using BattleStage.Scripts.Domain.BattleUnit;
using UI.Scripts.Interfaces.RelicEnhancers;
using UI.Scripts.Page;
using UI.Scripts.PageViewModels.RelicEnhancers;
using UI.Scripts.UIEnum;
using Domains = Program.Scripts.Domains;

namespace UI.Scripts.PageTransitions.RelicEnhancers
{
    /// <summary>
    /// The cell-list fields below are filled by field initializers before any constructor body
    /// runs, so they already exist when the base class calls BindLoadedModels. Each initializer
    /// call builds a fresh list, so two groups of the same shape never share cell objects. Inside
    /// one transition instance, every group, line and cross-group link that refers to a given cell
    /// refers to the same object.
    /// </summary>
    public class RelicEnhancerstMainTransition : PageTransition
    {
        /// <summary>
        /// Stays null until BindLoadedModels runs. After that it holds the model that was bound to
        /// the view.
        /// </summary>
        private RelicEnhancerstMainViewModel _relicEnhancerstMainViewModel;

        //グループ0セルリスト 14
        private List<ICellViewModel> _cellViewModelList0 = MakeCellType1ViewModels();

        //グループ1セルリスト 13
        private List<ICellViewModel> _cellViewModelList1 = MakeCellType2ViewModels();

        //グループ2セルリスト 13
        private List<ICellViewModel> _cellViewModelList2 = MakeCellType2ViewModels();

        //グループ3セルリスト 14
        private List<ICellViewModel> _cellViewModelList3 = MakeCellType1ViewModels();

        //グループ4セルリスト 13
        private List<ICellViewModel> _cellViewModelList4 = MakeCellType2ViewModels();

        //グループ5セルリスト 14
        private List<ICellViewModel> _cellViewModelList5 = MakeCellType1ViewModels();

        //グループ6セルリスト 14
        private List<ICellViewModel> _cellViewModelList6 = MakeCellType1ViewModels();

        //グループ7セルリスト 14
        private List<ICellViewModel> _cellViewModelList7 = MakeCellType1ViewModels();

        //グループ8セルリスト 14
        private List<ICellViewModel> _cellViewModelList8 = MakeCellType1ViewModels();

        //グループ0接続セルリスト 5
        private List<ICellViewModel> _cellConnectViewModelList0 = MakeCellTypeConnectViewModels();
        
        //グループ1接続セルリスト 5
        private List<ICellViewModel> _cellConnectViewModelList1 = MakeCellTypeConnectViewModels();

        //グループ2接続セルリスト 5
        private List<ICellViewModel> _cellConnectViewModelList2 = MakeCellTypeConnectViewModels();

        //グループ3接続セルリスト 5
        private List<ICellViewModel> _cellConnectViewModelList3 = MakeCellTypeConnectViewModels();


        /// <summary>
        /// Ends at its first step, so a coroutine runner finishes it at once. No data is fetched
        /// here; BindLoadedModels builds everything from the fields.
        /// </summary>
        public override IEnumerator LoadAsync()
        {
            // Ends the iterator without yielding a value, so no frame is waited on.
            yield break;
        }

        /// <summary>
        /// Fetches the page view, builds five enhancer-type models and binds the main model to the
        /// view. The order matters: the view must be found and the model fully built before Bind is
        /// called.
        /// </summary>
        public override void BindLoadedModels()
        {
            // Unity's GetComponent returns null when the component is missing. In that case
            // view.Bind below throws, so the page prefab must carry RelicEnhancerMainPageView.
            var view = _pageInstance.gameObject.GetComponent<RelicEnhancerMainPageView>();
            
            // There are five entries, and each one calls both builders again. Each entry therefore
            // gets its own CellGroupViewModel and LineGroupViewModel objects, but all of them are
            // handed the same field lists and cell instances.
            List<RelicEnhancerTypeViewModel> _relicEnhancerTypeViewModels = new List<RelicEnhancerTypeViewModel>
            {
                new RelicEnhancerTypeViewModel(
                    MakeCellGroupDummy(),
                    MakeLineGroupDummy()),
                new RelicEnhancerTypeViewModel(
                    MakeCellGroupDummy(),
                    MakeLineGroupDummy()),
                new RelicEnhancerTypeViewModel(
                    MakeCellGroupDummy(),
                    MakeLineGroupDummy()),
                new RelicEnhancerTypeViewModel(
                    MakeCellGroupDummy(),
                    MakeLineGroupDummy()),
                new RelicEnhancerTypeViewModel(
                    MakeCellGroupDummy(),
                    MakeLineGroupDummy())
            };

            // The two integer literals are passed as they stand, next to the five type models.
            _relicEnhancerstMainViewModel = new RelicEnhancerstMainViewModel(
                1000,
                99999,
                _relicEnhancerTypeViewModels
            );

            // Binding happens last, after the whole model tree exists.
            view.Bind(_relicEnhancerstMainViewModel);
        }

        /// <summary>
        /// Returns thirteen groups: nine main groups with IDs 0 to 8, then four connector groups
        /// with IDs 0 to 3. The main and connector ranges reuse the same ID numbers, so a group is
        /// told apart by its EnhancerGroupType together with its GroupID. A list from
        /// MakeCellType1ViewModels is always paired with TypeEins and MakeCellLine1AViewModels. A
        /// list from MakeCellType2ViewModels is paired with TypeZwei and MakeCellLine2AViewModels.
        /// For example, list 1 has 13 cells; passing it to the Line1A builder would fail at
        /// cellList[13].
        /// </summary>
        private List<ICellGroupViewModel> MakeCellGroupDummy()
        {
            // Each line list is built from the same list object that is passed as the group's
            // cells, so every line joins cells that belong to that group.
            List<ICellGroupViewModel> cellGroupViewModels = new List<ICellGroupViewModel>
            {
                new CellGroupViewModel(
                    EnhancerGroupType.TypeEins,
                    new Domains.RelicEnhancer.GroupID(0),
                    _cellViewModelList0,
                    MakeCellLine1AViewModels(_cellViewModelList0)
                ),
                new CellGroupViewModel(
                    EnhancerGroupType.TypeZwei,
                    new Domains.RelicEnhancer.GroupID(1),
                    _cellViewModelList1,
                    MakeCellLine2AViewModels(_cellViewModelList1)
                ),
                new CellGroupViewModel(
                    EnhancerGroupType.TypeZwei,
                    new Domains.RelicEnhancer.GroupID(2),
                    _cellViewModelList2,
                    MakeCellLine2AViewModels(_cellViewModelList2)
                ),
                new CellGroupViewModel(
                    EnhancerGroupType.TypeEins,
                    new Domains.RelicEnhancer.GroupID(3),
                    _cellViewModelList3,
                    MakeCellLine1AViewModels(_cellViewModelList3)
                ),
                 new CellGroupViewModel(
                    EnhancerGroupType.TypeZwei,
                    new Domains.RelicEnhancer.GroupID(4),
                    _cellViewModelList4,
                    MakeCellLine2AViewModels(_cellViewModelList4)
                ),
                  new CellGroupViewModel(
                    EnhancerGroupType.TypeEins,
                    new Domains.RelicEnhancer.GroupID(5),
                    _cellViewModelList5,
                    MakeCellLine1AViewModels(_cellViewModelList5)
                ),
                    new CellGroupViewModel(
                    EnhancerGroupType.TypeEins,
                    new Domains.RelicEnhancer.GroupID(6),
                    _cellViewModelList6,
                    MakeCellLine1AViewModels(_cellViewModelList6)
                ),
                    new CellGroupViewModel(
                    EnhancerGroupType.TypeEins,
                    new Domains.RelicEnhancer.GroupID(7),
                    _cellViewModelList7,
                    MakeCellLine1AViewModels(_cellViewModelList7)
                ),
                    new CellGroupViewModel(
                    EnhancerGroupType.TypeEins,
                    new Domains.RelicEnhancer.GroupID(8),
                    _cellViewModelList8,
                    MakeCellLine1AViewModels(_cellViewModelList8)
                ),
//グループ接続
                new CellGroupViewModel(
                    EnhancerGroupType.TypeConnect,
                    new Domains.RelicEnhancer.GroupID(0),
                    _cellConnectViewModelList0,
                    MakeCellLineMiniAViewModels(_cellConnectViewModelList0)
                ),
                new CellGroupViewModel(
                    EnhancerGroupType.TypeConnect,
                    new Domains.RelicEnhancer.GroupID(1),
                    _cellConnectViewModelList1,
                    MakeCellLineMiniAViewModels(_cellConnectViewModelList1)
                ),
                new CellGroupViewModel(
                    EnhancerGroupType.TypeConnect,
                    new Domains.RelicEnhancer.GroupID(2),
                    _cellConnectViewModelList2,
                    MakeCellLineMiniAViewModels(_cellConnectViewModelList2)
                ),
                new CellGroupViewModel(
                    EnhancerGroupType.TypeConnect,
                    new Domains.RelicEnhancer.GroupID(3),
                    _cellConnectViewModelList3,
                    MakeCellLineMiniAViewModels(_cellConnectViewModelList3)
                ),
                
            };
            // Returns a new list on each call; the cell objects inside it are shared across calls.
            return cellGroupViewModels;
        }

        /// <summary>
        /// Returns twelve links, each joining a cell in one group to a cell in another. The first
        /// eight end on connector-group cells. The last four join main group 0 to main groups 1, 3,
        /// 5 and 7. The type and GroupID arguments are written separately from the cell references,
        /// so they must be kept in step with the field each cell was taken from. For example,
        /// _cellViewModelList4[7] is paired with TypeZwei and GroupID(4) because list 4 comes from
        /// MakeCellType2ViewModels.
        /// </summary>
        private List<ILineGroupViewModel> MakeLineGroupDummy()
        {
            // Every index must fit its list: main Type1 lists allow 0 to 13, Type2 lists allow 0
            // to 12 and connector lists allow 0 to 4. If an index is out of range, the List
            // indexer throws while this list is being built. Group 0 is the source of seven of the
            // twelve links.
            List<ILineGroupViewModel> lineGroupViewModels = new List<ILineGroupViewModel>
            {
                new LineGroupViewModel(
                    //グループ0の1->グループ0[3]へ接続
                    this._cellViewModelList0[1],
                    this._cellConnectViewModelList0[3],
                    EnhancerGroupType.TypeEins,
                    EnhancerGroupType.TypeConnect,
                    new Domains.RelicEnhancer.GroupID(0),
                    new Domains.RelicEnhancer.GroupID(0)
                    ),
                new LineGroupViewModel(
                    //グループ2の5->グループ0へ接続
                    this._cellViewModelList2[5],
                    this._cellConnectViewModelList0[1],
                    EnhancerGroupType.TypeZwei,
                    EnhancerGroupType.TypeConnect,
                    new Domains.RelicEnhancer.GroupID(2),
                    new Domains.RelicEnhancer.GroupID(0)
                ),
                new LineGroupViewModel(
                    //グループ0の7->グループ3へ接続
                    this._cellViewModelList0[7],
                    this._cellConnectViewModelList3[2],
                    EnhancerGroupType.TypeEins,
                    EnhancerGroupType.TypeConnect,
                    new Domains.RelicEnhancer.GroupID(0),
                    new Domains.RelicEnhancer.GroupID(3)
                    ),
                    new LineGroupViewModel(
                    //グループ8の3->グループ3[0]へ接続
                    this._cellViewModelList8[3],
                    this._cellConnectViewModelList3[0],
                    EnhancerGroupType.TypeEins,
                    EnhancerGroupType.TypeConnect,
                    new Domains.RelicEnhancer.GroupID(8),
                    new Domains.RelicEnhancer.GroupID(3)
                    ),
                new LineGroupViewModel(
                    //グループ5の5 -> グループ2[1]へ接続
                    this._cellViewModelList5[5],
                    this._cellConnectViewModelList2[1],
                    EnhancerGroupType.TypeEins,
                    EnhancerGroupType.TypeConnect,
                    new Domains.RelicEnhancer.GroupID(5),
                    new Domains.RelicEnhancer.GroupID(2)
                ),
                new LineGroupViewModel(
                    //グループ6の1 -> グループ2[3]へ接続
                    this._cellViewModelList6[1],
                    this._cellConnectViewModelList2[3],
                    EnhancerGroupType.TypeEins,
                    EnhancerGroupType.TypeConnect,
                    new Domains.RelicEnhancer.GroupID(6),
                    new Domains.RelicEnhancer.GroupID(2)
                ),
                new LineGroupViewModel(
                    //グループ0の3 -> グループ1[0]へ接続
                    this._cellViewModelList0[3],
                    this._cellConnectViewModelList1[0],
                    EnhancerGroupType.TypeEins,
                    EnhancerGroupType.TypeConnect,
                    new Domains.RelicEnhancer.GroupID(0),
                    new Domains.RelicEnhancer.GroupID(1)
                ),
                new LineGroupViewModel(
                    //グループ4の7 -> グループ1[2]へ接続
                    this._cellViewModelList4[7],
                    this._cellConnectViewModelList1[2],
                    EnhancerGroupType.TypeZwei,
                    EnhancerGroupType.TypeConnect,
                    new Domains.RelicEnhancer.GroupID(4),
                    new Domains.RelicEnhancer.GroupID(1)
                ),
                new LineGroupViewModel(
                    //グループ0の0 -> グループ1[4]へ接続
                    this._cellViewModelList0[0],
                    this._cellViewModelList1[4],
                    EnhancerGroupType.TypeEins,
                    EnhancerGroupType.TypeZwei,
                    new Domains.RelicEnhancer.GroupID(0),
                    new Domains.RelicEnhancer.GroupID(1)
                ),
                new LineGroupViewModel(
                    //グループ0の2 -> グループ3[6]へ接続
                    this._cellViewModelList0[2],
                    this._cellViewModelList3[6],
                    EnhancerGroupType.TypeEins,
                    EnhancerGroupType.TypeEins,
                    new Domains.RelicEnhancer.GroupID(0),
                    new Domains.RelicEnhancer.GroupID(3)
                ),
                new LineGroupViewModel(
                    //グループ0の4 -> グループ5[0]へ接続
                    this._cellViewModelList0[4],
                    this._cellViewModelList5[0],
                    EnhancerGroupType.TypeEins,
                    EnhancerGroupType.TypeEins,
                    new Domains.RelicEnhancer.GroupID(0),
                    new Domains.RelicEnhancer.GroupID(5)
                ),
                new LineGroupViewModel(
                    //グループ0の6 -> グループ7[2]へ接続
                    this._cellViewModelList0[6],
                    this._cellViewModelList7[2],
                    EnhancerGroupType.TypeEins,
                    EnhancerGroupType.TypeEins,
                    new Domains.RelicEnhancer.GroupID(0),
                    new Domains.RelicEnhancer.GroupID(7)
                ),
            };
            // A new list is built on each call. Its links point at the same cell objects that
            // MakeCellGroupDummy puts into the groups.
            return lineGroupViewModels;
        }


        /// <summary>
        /// Builds the fourteen-cell layout used by main groups 0, 3, 5, 6, 7 and 8. It is static
        /// because C# field initializers cannot call instance methods. In every entry the integer
        /// argument equals the cell's list position, and the effect data is built with that same
        /// index and condition. Cells 0 and 5 to 10 are Ready; cells 1 to 4 and 11 to 13 are Opend.
        /// Every cell is Element.BLACK, and only cell 11 passes true for the boolean argument.
        /// </summary>
        private static List<ICellViewModel> MakeCellType1ViewModels()
        {
            // Cell 13 is the Start cell. It is the only cell here created with null effect data,
            // so any code that reads effect data must allow null for it.
            List<ICellViewModel> cellList = new List<ICellViewModel>
            {
                new CellViewModel(
                    EnhancerConditionCellType.Ready,
                    0,
                    EnhancerCellType.Lock,
                    Element.BLACK,
                    false,
                    MakeDummyEffectData(0,EnhancerConditionCellType.Ready)
                ),
                new CellViewModel(
                    EnhancerConditionCellType.Opend,
                    1,
                    EnhancerCellType.Attack,
                    Element.BLACK,
                    false,
                    MakeDummyEffectData(1,EnhancerConditionCellType.Opend)
                ),
                new CellViewModel(
                    EnhancerConditionCellType.Opend,
                    2,
                    EnhancerCellType.Deffence,
                    Element.BLACK,
                    false,
                    MakeDummyEffectData(2,EnhancerConditionCellType.Opend)
                ),
                new CellViewModel(
                    EnhancerConditionCellType.Opend,
                    3,
                    EnhancerCellType.Attack,
                    Element.BLACK,
                    false,
                    MakeDummyEffectData(3,EnhancerConditionCellType.Opend)
                ),
                new CellViewModel(
                    EnhancerConditionCellType.Opend,
                    4,
                    EnhancerCellType.Attack,
                    Element.BLACK,
                    false,
                    MakeDummyEffectData(4,EnhancerConditionCellType.Opend)
                ),
                new CellViewModel(
                    EnhancerConditionCellType.Ready,
                    5,
                    EnhancerCellType.Deffence,
                    Element.BLACK,
                    false,
                    MakeDummyEffectData(5,EnhancerConditionCellType.Ready)
                ),
                new CellViewModel(
                    EnhancerConditionCellType.Ready,
                    6,
                    EnhancerCellType.MaxHp,
                    Element.BLACK,
                    false,
                    MakeDummyEffectData(6,EnhancerConditionCellType.Ready)
                ),
                new CellViewModel(
                    EnhancerConditionCellType.Ready,
                    7,
                    EnhancerCellType.MaxHp,
                    Element.BLACK,
                    false,
                    MakeDummyEffectData(7,EnhancerConditionCellType.Ready)
                ),
                new CellViewModel(
                    EnhancerConditionCellType.Ready,
                    8,
                    EnhancerCellType.MaxHp,
                    Element.BLACK,
                    false,
                    MakeDummyEffectData(8,EnhancerConditionCellType.Ready)
                ),
                new CellViewModel(
                    EnhancerConditionCellType.Ready,
                    9,
                    EnhancerCellType.Agility,
                    Element.BLACK,
                    false,
                    MakeDummyEffectData(9,EnhancerConditionCellType.Ready)
                ),
                new CellViewModel(
                    EnhancerConditionCellType.Ready,
                    10,
                    EnhancerCellType.Agility,
                    Element.BLACK,
                    false,
                    MakeDummyEffectData(10,EnhancerConditionCellType.Ready)
                ),
                new CellViewModel(
                    EnhancerConditionCellType.Opend,
                    11,
                    EnhancerCellType.Deffence,
                    Element.BLACK,
                    true,
                    MakeDummyEffectData(11,EnhancerConditionCellType.Opend)
                ),
                new CellViewModel(
                    EnhancerConditionCellType.Opend,
                    12,
                    EnhancerCellType.Deffence,
                    Element.BLACK,
                    false,
                    MakeDummyEffectData(12,EnhancerConditionCellType.Opend)
                ),
                new CellViewModel(
                    EnhancerConditionCellType.Opend,
                    13,
                    EnhancerCellType.Start,
                    Element.BLACK,
                    false,
                    null
                ),
            };
            // Each call returns a new list of new cell objects.
            return cellList;
        }


        /// <summary>
        /// Links the fourteen cells into three rings. Cells 0 to 7 form an outer ring closed by
        /// 0–7. Cells 8 to 12 form an inner ring closed by 8–12. Centre cell 13, the Start cell,
        /// links to each of 8 to 12. The outer and inner rings are joined by cross links such as
        /// 0–8, 1–9 and 4–11. The highest index used is 13, so the list passed in must have at
        /// least fourteen cells.
        /// </summary>
        private List<ILineViewModel> MakeCellLine1AViewModels(List<ICellViewModel> cellList)
        {
            // Each LineViewModel receives two cells from the list passed in, so a line never
            // reaches into another group. Links across groups are built in MakeLineGroupDummy.
            List<ILineViewModel> lineList = new List<ILineViewModel>
            {
                new LineViewModel(cellList[0],cellList[1]),
                new LineViewModel(cellList[0],cellList[7]),
                new LineViewModel(cellList[0],cellList[8]),
                new LineViewModel(cellList[1],cellList[2]),
                new LineViewModel(cellList[1],cellList[8]),
                new LineViewModel(cellList[1],cellList[9]),
                new LineViewModel(cellList[2],cellList[3]),
                new LineViewModel(cellList[2],cellList[9]),
                new LineViewModel(cellList[3],cellList[4]),
                new LineViewModel(cellList[3],cellList[10]),
                new LineViewModel(cellList[4],cellList[10]),
                new LineViewModel(cellList[4],cellList[11]),
                new LineViewModel(cellList[4],cellList[5]),
                new LineViewModel(cellList[5],cellList[11]),
                new LineViewModel(cellList[5],cellList[6]),
                new LineViewModel(cellList[6],cellList[7]),
                new LineViewModel(cellList[6],cellList[12]),
                new LineViewModel(cellList[7],cellList[12]),
                new LineViewModel(cellList[7],cellList[8]),
                new LineViewModel(cellList[8],cellList[9]),
                new LineViewModel(cellList[8],cellList[12]),
                new LineViewModel(cellList[8],cellList[13]),
                new LineViewModel(cellList[9],cellList[13]),
                new LineViewModel(cellList[9],cellList[10]),
                new LineViewModel(cellList[10],cellList[11]),
                new LineViewModel(cellList[10],cellList[13]),
                new LineViewModel(cellList[11],cellList[12]),
                new LineViewModel(cellList[11],cellList[13]),
                new LineViewModel(cellList[12],cellList[13])
            };
            // There are 29 lines, built fresh on each call.
            return lineList;
        }
        
        
        /// <summary>
        /// Builds the thirteen-cell layout used by main groups 1, 2 and 4. It is static so that
        /// field initializers can call it. It differs from the Type1 layout in three ways: there is
        /// no Start cell, cell 0 is Opend instead of Ready, and the true boolean sits on cell 4
        /// instead of cell 11. As in Type1, each integer argument equals the list position, and the
        /// effect data reuses that index and condition.
        /// </summary>
        private static List<ICellViewModel> MakeCellType2ViewModels()
        {
            // Cells 0 to 4 and 11 to 12 are Opend; cells 5 to 10 are Ready. Every cell has
            // non-null effect data.
            List<ICellViewModel> cellList = new List<ICellViewModel>
            {
                new CellViewModel(
                    EnhancerConditionCellType.Opend,
                    0,
                    EnhancerCellType.Lock,
                    Element.BLACK,
                    false,
                    MakeDummyEffectData(0,EnhancerConditionCellType.Opend)
                ),
                new CellViewModel(
                    EnhancerConditionCellType.Opend,
                    1,
                    EnhancerCellType.Attack,
                    Element.BLACK,
                    false,
                    MakeDummyEffectData(1,EnhancerConditionCellType.Opend)
                ),
                new CellViewModel(
                    EnhancerConditionCellType.Opend,
                    2,
                    EnhancerCellType.Deffence,
                    Element.BLACK,
                    false,
                    MakeDummyEffectData(2,EnhancerConditionCellType.Opend)
                ),
                new CellViewModel(
                    EnhancerConditionCellType.Opend,
                    3,
                    EnhancerCellType.Attack,
                    Element.BLACK,
                    false,
                    MakeDummyEffectData(3,EnhancerConditionCellType.Opend)
                ),
                new CellViewModel(
                    EnhancerConditionCellType.Opend,
                    4,
                    EnhancerCellType.Attack,
                    Element.BLACK,
                    true,
                    MakeDummyEffectData(4,EnhancerConditionCellType.Opend)
                ),
                new CellViewModel(
                    EnhancerConditionCellType.Ready,
                    5,
                    EnhancerCellType.Deffence,
                    Element.BLACK,
                    false,
                    MakeDummyEffectData(5,EnhancerConditionCellType.Ready)
                ),
                new CellViewModel(
                    EnhancerConditionCellType.Ready,
                    6,
                    EnhancerCellType.MaxHp,
                    Element.BLACK,
                    false,
                    MakeDummyEffectData(6,EnhancerConditionCellType.Ready)
                ),
                new CellViewModel(
                    EnhancerConditionCellType.Ready,
                    7,
                    EnhancerCellType.MaxHp,
                    Element.BLACK,
                    false,
                    MakeDummyEffectData(7,EnhancerConditionCellType.Ready)
                ),
                new CellViewModel(
                    EnhancerConditionCellType.Ready,
                    8,
                    EnhancerCellType.MaxHp,
                    Element.BLACK,
                    false,
                    MakeDummyEffectData(8,EnhancerConditionCellType.Ready)
                ),
                new CellViewModel(
                    EnhancerConditionCellType.Ready,
                    9,
                    EnhancerCellType.Agility,
                    Element.BLACK,
                    false,
                    MakeDummyEffectData(9,EnhancerConditionCellType.Ready)
                ),
                new CellViewModel(
                    EnhancerConditionCellType.Ready,
                    10,
                    EnhancerCellType.Agility,
                    Element.BLACK,
                    false,
                    MakeDummyEffectData(10,EnhancerConditionCellType.Ready)
                ),
                new CellViewModel(
                    EnhancerConditionCellType.Opend,
                    11,
                    EnhancerCellType.Deffence,
                    Element.BLACK,
                    false,
                    MakeDummyEffectData(11,EnhancerConditionCellType.Opend)
                ),
                new CellViewModel(
                    EnhancerConditionCellType.Opend,
                    12,
                    EnhancerCellType.Deffence,
                    Element.BLACK,
                    false,
                    MakeDummyEffectData(12,EnhancerConditionCellType.Opend)
                )
            };
            // Each call returns a new list, so groups 1, 2 and 4 do not share cells.
            return cellList;
        }
        
         /// <summary>
         /// Links an outer ring of cells 0 to 7, closed by 0–7, to an inner ring of cells 8 to 11,
         /// closed by 8–11. Cell 12 is the centre and links to each of 8 to 11. The highest index
         /// used is 12, so the list needs at least thirteen cells; the fourteen-cell Type1 lists
         /// would also fit, but the group type would then not match.
         /// </summary>
         private List<ILineViewModel> MakeCellLine2AViewModels(List<ICellViewModel> cellList)
        {
            // The outer ring is listed first, then the outer-to-inner links, then the inner ring
            // and the centre links. The lines refer only to cells of the list passed in.
            List<ILineViewModel> lineList = new List<ILineViewModel>
            {
                new LineViewModel(cellList[0],cellList[1]),
                new LineViewModel(cellList[1],cellList[2]),
                new LineViewModel(cellList[2],cellList[3]),
                new LineViewModel(cellList[3],cellList[4]),
                new LineViewModel(cellList[4],cellList[5]),
                new LineViewModel(cellList[5],cellList[6]),
                new LineViewModel(cellList[6],cellList[7]),
                new LineViewModel(cellList[0],cellList[7]),
                new LineViewModel(cellList[0],cellList[11]),
                new LineViewModel(cellList[1],cellList[11]),
                new LineViewModel(cellList[1],cellList[8]),
                new LineViewModel(cellList[2],cellList[8]),
                new LineViewModel(cellList[3],cellList[8]),
                new LineViewModel(cellList[3],cellList[9]),
                new LineViewModel(cellList[4],cellList[9]),
                new LineViewModel(cellList[5],cellList[9]),
                new LineViewModel(cellList[5],cellList[10]),
                new LineViewModel(cellList[6],cellList[10]),
                new LineViewModel(cellList[6],cellList[10]),
                new LineViewModel(cellList[7],cellList[10]),
                new LineViewModel(cellList[7],cellList[11]),
                new LineViewModel(cellList[10],cellList[11]),
                new LineViewModel(cellList[11],cellList[12]),
                new LineViewModel(cellList[8],cellList[11]),
                new LineViewModel(cellList[8],cellList[12]),
                new LineViewModel(cellList[8],cellList[9]),
                new LineViewModel(cellList[9],cellList[12]),
                new LineViewModel(cellList[9],cellList[10]),
                new LineViewModel(cellList[10],cellList[12])
            };
            // A new list is built on each call.
            return lineList;
        }
        
        /// <summary>
        /// Links five connector cells: cells 0 to 3 form a ring closed by 0–3, and cell 4 links to
        /// each of them, giving eight lines. The highest index used is 4, so the list needs at
        /// least five cells, as MakeCellTypeConnectViewModels provides.
        /// </summary>
        private List<ILineViewModel> MakeCellLineMiniAViewModels(List<ICellViewModel> cellList)
        {
            // MakeLineGroupDummy attaches cross-group links to connector cells 0 to 3 only; cell 4
            // is joined only by the lines built here.
            List<ILineViewModel> lineList = new List<ILineViewModel>
            {
                new LineViewModel(cellList[0],cellList[1]),
                new LineViewModel(cellList[0],cellList[3]),
                new LineViewModel(cellList[0],cellList[4]),
                new LineViewModel(cellList[1],cellList[2]),
                new LineViewModel(cellList[1],cellList[4]),
                new LineViewModel(cellList[2],cellList[3]),
                new LineViewModel(cellList[2],cellList[4]),
                new LineViewModel(cellList[3],cellList[4]),
            };
            // Returns a new list each time it is called.
            return lineList;
        }

        //ミニセルリスト作成
        public static List<ICellViewModel> MakeCellTypeConnectViewModels()
        {
            // Builds five connector cells. All of them are Opend, and only cell 4 passes true for
            // the boolean argument. The method is public and static, so each call from a field
            // initializer, or from any other caller, gets its own new list.
            List<ICellViewModel> cellList = new List<ICellViewModel>         
            {
                new CellViewModel(
                    EnhancerConditionCellType.Opend,
                    0,
                    EnhancerCellType.Lock,
                    Element.BLACK,
                    false,
                    MakeDummyEffectData(0,EnhancerConditionCellType.Opend)
                ),
                new CellViewModel(
                    EnhancerConditionCellType.Opend,
                    1,
                    EnhancerCellType.Attack,
                    Element.BLACK,
                    false,
                    MakeDummyEffectData(1,EnhancerConditionCellType.Opend)
                ),
                new CellViewModel(
                    EnhancerConditionCellType.Opend,
                    2,
                    EnhancerCellType.Deffence,
                    Element.BLACK,
                    false,
                    MakeDummyEffectData(2,EnhancerConditionCellType.Opend)
                ),
                new CellViewModel(
                    EnhancerConditionCellType.Opend,
                    3,
                    EnhancerCellType.Attack,
                    Element.BLACK,
                    false,
                    MakeDummyEffectData(3,EnhancerConditionCellType.Opend)
                ),
                new CellViewModel(
                    EnhancerConditionCellType.Opend,
                    4,
                    EnhancerCellType.Attack,
                    Element.BLACK,
                    true,
                    MakeDummyEffectData(4,EnhancerConditionCellType.Opend)
                ),
            };
            // The returned list has indexes 0 to 4, matching what MakeCellLineMiniAViewModels and
            // MakeLineGroupDummy use.
            return cellList;
        }
        

        /// <summary>
        /// Builds effect data for one cell from its index alone. The title strings differ only in a
        /// separator character, and the three item models hold strings of the form
        /// "&lt;index&gt;-&lt;row&gt;-&lt;column&gt;". For index 3, the first title is "TITLE _ 3"
        /// and the second item model's first string is "3-2-1". The condition passed in is stored
        /// unchanged.
        /// </summary>
        private static IEffectConfirmationViewModel MakeDummyEffectData(int index,EnhancerConditionCellType type)
        {
            // The six titles are passed in a fixed order of separators (underscore, hyphen,
            // equals, plus, star, then spaces), followed by the condition and the three item
            // models for rows 1 to 3.
            return new EffectConfirmationViewModel(
                "TITLE _ " + index.ToString(),
                "TITLE - " + index.ToString(),
                "TITLE = " + index.ToString(),
                "TITLE + " + index.ToString(),
                "TITLE * " + index.ToString(),
                "TITLE   " + index.ToString(), 
                type,
                new RequiredItemsBaseViewModel(
                index.ToString() + "-1-1", 
                 index.ToString() + "-1-2", 
                 index.ToString() + "-1-3"
                ),
                new RequiredItemsBaseViewModel(
                    index.ToString() + "-2-1", 
                    index.ToString() + "-2-2", 
                    index.ToString() + "-2-3"
                ),
                new RequiredItemsBaseViewModel(
                    index.ToString() + "-3-1", 
                    index.ToString() + "-3-2", 
                    index.ToString() + "-3-3"
                )
            );
        }
    }
}
