/*
 * Wraps a resource id string; Value returns exactly what the constructor received, null included.
 */
namespace BattleStage.Scripts.Domain.BattleUnit
{
    public class ResourceID
    {
        private readonly string _resourceId;

        public ResourceID(string resourceId)
        {
            _resourceId = resourceId;
        }

        /// <summary>
        /// バトルユニットの ID記号を取得する
        /// </summary>
        public string Value { get { return _resourceId; } }
    }
}
