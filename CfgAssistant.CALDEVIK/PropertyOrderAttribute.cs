/*
 * Attribute storing an integer display position for a property, at most one per property;
 * PropertySorter reads it from each descriptor.
 */
using System;

namespace CfgAssistant.CALDEVIK
{
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyOrderAttribute : Attribute
    {
        private int _order;

        public PropertyOrderAttribute(int order)
        {
            _order = order;
        }

        public int Order
        {
            get { return _order; }
        }
    }
}
