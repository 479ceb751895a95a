/*
 * Extends a cell-to-cell line with the group type and GroupID at each end, so one line can join
 * two cell groups.
 */
using Program.Scripts.Domains.RelicEnhancer;
using UI.Scripts.UIEnum;

namespace UI.Scripts.Interfaces.RelicEnhancers
{
    public interface ILineGroupViewModel : ILineViewModel
    {
        public EnhancerGroupType FromConnectGroupType { get; }
        public GroupID FromGroupID { get; }
        public EnhancerGroupType ToConnectGroupType { get; }
        public GroupID ToGroupID { get; }
    }
}
