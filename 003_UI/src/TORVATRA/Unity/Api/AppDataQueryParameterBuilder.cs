/*
 * Redeclares the base builder's fields list with new, so reads and writes here go straight to the
 * base member.
 */
namespace TORVATRA.Unity.Api
{
    using System.Collections.Generic;

    public class AppDataQueryParameterBuilder : QueryParameterBuilder
    {
        public new List<string> fields
        {
            get
            {
                return base.fields;
            }

            set
            {
                base.fields = value;
            }
        }
    }
}
