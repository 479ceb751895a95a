/*
 * Query builder that redeclares the base fields, count and startIndex with new and adds a nullable
 * hasApp switch. hasApp is stored in the base filterBy, filterOp and filterValue strings, so it
 * shares that one filter slot with anything else that sets them.
 */
namespace TORVATRA.Unity.Api
{
    using System.Collections.Generic;

    public class PeopleQueryParameterBuilder : QueryParameterBuilder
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

        public bool? hasApp
        {
            get
            {
                // Returns null when the filter slot holds some other key. When the key is hasApp,
                // only the exact string true gives true, and any other value, including null,
                // gives false.
                if (this.filterBy == "hasApp")
                {
                    return this.filterValue == "true";
                }

                return null;
            }

            set
            {
                if (value.HasValue)
                {
                    this.filterBy = "hasApp";
                    this.filterOp = "equals";
                    this.filterValue = (bool)value ? "true" : "false";
                }
                else
                {
                    // Assigning null empties the whole filter slot, whatever key it held, not just
                    // a hasApp filter.
                    this.filterBy = null;
                    this.filterOp = null;
                    this.filterValue = null;
                }
            }
        }
    }
}
