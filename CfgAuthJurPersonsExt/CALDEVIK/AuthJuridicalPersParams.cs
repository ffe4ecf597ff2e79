namespace CfgAuthJurPersonsExt.CALDEVIK
{
    /// <summary>
    /// An account of a legal entity with an interface. The grid's columns follow the order of these
    /// properties, and the save loop reads the cells by that index.
    /// </summary>
    public class AuthJuridicalPersParams
    {
        public int ID { get; set; }
        public int InterfaceId { get; set; }
        public int JuridicalPersonId { get; set; }
        public string JuridicalShortName { get; set; }
        public string UserLogin { get; set; }
        public string UserPsw { get; set; }
        public string Title { get; set; }
    }
}
