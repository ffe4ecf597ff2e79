/*
 * Expands an object in a settings editor and returns its property descriptors ordered by their
 * PropertyOrder attributes. GetProperties pairs each descriptor name with its order, using 0 when
 * the attribute is absent. It sorts the pairs and then has the descriptor collection sort itself
 * by the resulting name list.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace CfgAssistant.CALDEVIK
{
    // Класс конвертер, для сортировки свойств в классах
    public class PropertySorter : ExpandableObjectConverter
    {
        /// <summary>
        /// Returning true is what makes a host ask GetProperties for the sub-properties.
        /// </summary>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context) { return true; }
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection cols = TypeDescriptor.GetProperties(value, attributes);
            var orderedList = new ArrayList();
            foreach (PropertyDescriptor d in cols)
            {
                var attribute = d.Attributes[typeof(PropertyOrderAttribute)];
                if (attribute != null)
                {
                    var poAttribute = (PropertyOrderAttribute)attribute;
                    orderedList.Add(new PropertyOrderPair(d.Name, poAttribute.Order));
                }
                else
                {
                    orderedList.Add(new PropertyOrderPair(d.Name, 0));
                }
            }
            // ArrayList.Sort uses PropertyOrderPair's own comparison, which also decides how equal
            // orders are broken.
            orderedList.Sort();

            var propertyList = new ArrayList();
            foreach (PropertyOrderPair pair in orderedList)
            {
                propertyList.Add(pair.Name);
            }
            // Every descriptor name is in the list, so Sort(string[]) returns a new collection in
            // exactly this order and never falls back to its alphabetical order for unlisted
            // names.
            return cols.Sort((string[])propertyList.ToArray(typeof(string)));
        }
    }
}
