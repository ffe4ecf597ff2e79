/*
 * Checks the settings pages the way a PropertyGrid reads them. Property descriptors come from
 * TypeDescriptor, the order comes from the page's PropertySorter converter, and the Да/Нет,
 * legal-entity and date editing comes from each property's converter or editor. Drop-down editing
 * is played by a fake editor service that records what the picker showed and sets the value a user
 * would pick.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using CfgAssistant.CALDEVIK;
using Xunit;

namespace CfgAssistant.Tests
{
    /// <summary>
    /// The settings pages as a PropertyGrid reads them: TypeDescriptor, the pages' converters and editors.
    /// </summary>
    public class SettingsPageTests
    {
        /// <summary>
        /// Gives null for a name the type lacks, so a renamed property fails the test with a
        /// NullReferenceException.
        /// </summary>
        private static PropertyDescriptor Property<T>(string name) => TypeDescriptor.GetProperties(typeof(T))[name];

        /// <summary>
        /// GetConverter finds the PropertySorter named in the page's TypeConverter attribute, and
        /// its GetProperties order is the order the test expects the grid to list.
        /// </summary>
        private static string[] GridOrder(object page) =>
            TypeDescriptor.GetConverter(page).GetProperties(page).Cast<PropertyDescriptor>().Select(p => p.Name).ToArray();

        [Fact]
        public void PagePropertiesComeInPropertyOrder()
        {
            Assert.Equal(new[] { "ServerHostIp", "ServerHostPort", "Loggin", "Psw", "EnableSsl" }, GridOrder(new PropertySmtpServer()));
        }

        [TypeConverter(typeof(PropertySorter))]
        private class TiedOrders
        {
            [PropertyOrder(1)] public string A { get; set; }
            public string Zeta { get; set; }
            public string Beta { get; set; }
        }

        [Fact]
        public void EqualOrdersSortByName()
        {
            // A alone has PropertyOrder 1 yet comes last, because the two unmarked properties sort
            // ahead of it and, tied with each other, sort by name.
            Assert.Equal(new[] { "Beta", "Zeta", "A" }, GridOrder(new TiedOrders()));
        }

        [Fact]
        public void BooleanTypeConverterShowsYesAndNo()
        {
            var converter = Property<PropertySmtpServer>("EnableSsl").Converter;

            Assert.Equal("Да", converter.ConvertToString(true));
            Assert.Equal("Нет", converter.ConvertToString(false));
            Assert.Equal(true, converter.ConvertFromString("Да"));
            Assert.Equal(false, converter.ConvertFromString("Нет"));
            // BooleanConverter's standard values are true, then false, so the drop-down lists Да
            // before Нет.
            Assert.Equal(new[] { "Да", "Нет" }, converter.GetStandardValues().Cast<object>().Select(v => converter.ConvertToString(v)));
        }

        [Fact]
        public void JuridicalPersonConverterListsTheDatabasesLegalEntities()
        {
            var converter = Property<PropertyEmis>("JurPerson_III").Converter;

            Assert.True(converter.GetStandardValuesSupported());
            // Each GetStandardValues call queries the database again, so both sides read the same
            // rows.
            Assert.Equal(SybaseAdapter.GetJurPersonInfo(), converter.GetStandardValues().Cast<string>());
            Assert.Contains("ИП Петров", converter.GetStandardValues().Cast<string>());
        }

        /// <summary>The grid's drop-down service: records what the picker showed and picks a value.</summary>
        private class DropDownService : IServiceProvider, IWindowsFormsEditorService
        {
            public DateTime Shown;
            public DateTime Pick;
            public object GetService(Type serviceType) => serviceType == typeof(IWindowsFormsEditorService) ? this : null;
            public void CloseDropDown() { }
            public DialogResult ShowDialog(Form dialog) => DialogResult.None;

            public void DropDownControl(Control control)
            {
                var picker = (DateTimePicker)control;
                Shown = picker.Value;
                // Setting the value here stands for the user's choice; the call returns at once
                // instead of waiting for the drop-down to close.
                picker.Value = Pick;
            }
        }

        [Fact]
        public void DateTimePickerEditorDropsDownAndReturnsThePickedValue()
        {
            var editor = (UITypeEditor)Property<PropertyWebArchive>("WebArchiveLastRequestDt").GetEditor(typeof(UITypeEditor));
            var service = new DropDownService { Pick = new DateTime(2026, 5, 4, 3, 2, 1) };
            var stored = new DateTime(2025, 1, 2, 3, 4, 5);

            Assert.Equal(UITypeEditorEditStyle.DropDown, editor.GetEditStyle());
            Assert.Equal(service.Pick, editor.EditValue(null, service, stored));
            // The stored date lies inside the picker's range, so the picker opened on it
            // unchanged.
            Assert.Equal(stored, service.Shown);
        }

        [Fact]
        public void DateTimePickerEditorOpensAnUnsetValueAtTheCurrentTime()
        {
            var editor = (UITypeEditor)Property<PropertyWebArchive>("WebArchiveLastRequestDt").GetEditor(typeof(UITypeEditor));
            var service = new DropDownService { Pick = new DateTime(2026, 5, 4) };

            editor.EditValue(null, service, DateTime.MinValue);
            // DateTime.MinValue is below DateTimePicker.MinimumDateTime, so the picker opened on
            // DateTime.Now, and the range allows a minute's slack.
            Assert.InRange(service.Shown, DateTime.Now.AddMinutes(-1), DateTime.Now);
        }
    }
}
