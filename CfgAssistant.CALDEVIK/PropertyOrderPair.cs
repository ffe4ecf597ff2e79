using System;

namespace CfgAssistant.CALDEVIK
{
    /// <summary>
    /// A property's name and its PropertyOrder; sorts by Order, equal orders by Name.
    /// </summary>
    public class PropertyOrderPair : IComparable
    {
        public PropertyOrderPair(string name, int order)
        {
            Name = name;
            Order = order;
        }

        public string Name { get; }
        public int Order { get; }

        public int CompareTo(object obj)
        {
            var other = (PropertyOrderPair)obj;
            return Order != other.Order ? Order.CompareTo(other.Order) : string.CompareOrdinal(Name, other.Name);
        }
    }
}
