/*
 * Converts between bool and the strings Да and Нет for a PropertyGrid cell, and leaves every other
 * case to BooleanConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace CfgAssistant.CALDEVIK
{
    /// <summary>
    /// Shows a bool in the grid as "Да" or "Нет"; the drop-down offers both.
    /// </summary>
    public class BooleanTypeConverter : BooleanConverter
    {
        private const string Yes = "Да";
        private const string No = "Нет";

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is bool b) return b ? Yes : No;
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Only these exact strings match, so "да" or "True" go to BooleanConverter, which
            // parses True and False and throws FormatException on anything else.
            if (value is string s && (s == Yes || s == No)) return s == Yes;
            return base.ConvertFrom(context, culture, value);
        }
    }
}
