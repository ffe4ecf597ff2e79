using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace CfgAssistant.CALDEVIK
{
    /// <summary>
    /// Edits a date and time in the grid with a DateTimePicker in a drop-down. A value the picker
    /// cannot show, such as an unset DateTime.MinValue, opens at the current time.
    /// </summary>
    public class DateTimePickerEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var editorService = (IWindowsFormsEditorService)provider?.GetService(typeof(IWindowsFormsEditorService));
            if (editorService == null) return value;

            using (var picker = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "dd.MM.yyyy HH:mm:ss" })
            {
                var dt = value is DateTime d ? d : DateTime.MinValue;
                picker.Value = dt >= DateTimePicker.MinimumDateTime && dt <= DateTimePicker.MaximumDateTime ? dt : DateTime.Now;
                editorService.DropDownControl(picker);
                return picker.Value;
            }
        }
    }
}
