/*
 * Holds a HotelAdvisor login and password for a PropertyGrid, with the login listed first under
 * one category.
 */
using System.ComponentModel;

namespace CfgAssistant.CALDEVIK
{
    /// <summary>
    /// HotelAdvisor credentials; fields are ordered by PropertySorter.
    /// </summary>
    [TypeConverter(typeof(PropertySorter))]
    public class PropertyAuth
    {
        [Category("1. Учетная запись HotelAdvisor"), PropertyOrder(1), DisplayName(@"Логин")]
        public string HotelAdvisorLogin { get; set; }

        /// <summary>
        /// PasswordPropertyText makes the grid draw the password masked.
        /// </summary>
        [Category("1. Учетная запись HotelAdvisor"), PropertyOrder(2), DisplayName(@"Пароль"), PasswordPropertyText(true)]
        public string HotelAdvisorPassword { get; set; }
    }
}
