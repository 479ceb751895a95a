/*
 * Query builder that redeclares the base count and startIndex with new; both are nullable
 * integers, and every read or write goes straight to the base members.
 */
namespace TORVATRA.Unity.Api
{
    public class IgnorelistQueryParameterBuilder : QueryParameterBuilder
    {
        public new int? count
        {
            get
            {
                return base.count;
            }

            set
            {
                base.count = value;
            }
        }

        public new int? startIndex
        {
            get
            {
                return base.startIndex;
            }

            set
            {
                base.startIndex = value;
            }
        }
    }
}
