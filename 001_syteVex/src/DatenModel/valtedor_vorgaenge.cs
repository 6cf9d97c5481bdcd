/*
 * Holds one pending record as a flat row of 46 text columns, Para1 to Para46, each with a public
 * getter and setter and no logic. Nothing here converts, trims or checks a value, so numbers and
 * dates stay text exactly as stored.
 */
namespace syteVex.DatenModel
{
    /// <summary>
    /// Pending field records ("Vorgänge"), exported as CSV on upload. Para1 is the record type,
    /// Para2 the save timestamp "dd.MM.yyyy HH:mm:ss"; the meaning of the other columns depends on the type.
    /// </summary>
    public class valtedor_vorgaenge
    {
        /// <summary>
        /// The parameterless constructor leaves every column null until it is set.
        /// </summary>
        public valtedor_vorgaenge() { }
        /// <summary>
        /// Record types are compared as strings, so "1" and "01" count as different types.
        /// </summary>
        public string Para1 { get; set; }
        /// <summary>
        /// As day-first text, timestamps do not sort by time: ordinal order compares the day first,
        /// so a later month with a smaller day sorts earlier. Parse with that exact format before
        /// comparing.
        /// </summary>
        public string Para2 { get; set; }
        public string Para3 { get; set; }
        public string Para4 { get; set; }
        public string Para5 { get; set; }
        public string Para6 { get; set; }
        public string Para7 { get; set; }
        public string Para8 { get; set; }
        public string Para9 { get; set; }
        public string Para10 { get; set; }
        public string Para11 { get; set; }
        public string Para12 { get; set; }
        public string Para13 { get; set; }
        public string Para14 { get; set; }
        public string Para15 { get; set; }
        public string Para16 { get; set; }
        public string Para17 { get; set; }
        public string Para18 { get; set; }
        public string Para19 { get; set; }
        public string Para20 { get; set; }
        public string Para21 { get; set; }
        public string Para22 { get; set; }
        public string Para23 { get; set; }
        public string Para24 { get; set; }
        public string Para25 { get; set; }
        public string Para26 { get; set; }
        public string Para27 { get; set; }
        public string Para28 { get; set; }
        public string Para29 { get; set; }
        public string Para30 { get; set; }
        public string Para31 { get; set; }
        public string Para32 { get; set; }
        public string Para33 { get; set; }
        public string Para34 { get; set; }
        public string Para35 { get; set; }
        public string Para36 { get; set; }
        public string Para37 { get; set; }
        public string Para38 { get; set; }
        public string Para39 { get; set; }
        public string Para40 { get; set; }
        public string Para41 { get; set; }
        public string Para42 { get; set; }
        public string Para43 { get; set; }
        public string Para44 { get; set; }
        public string Para45 { get; set; }
        /// <summary>
        /// A column that is never set stays null rather than becoming an empty string.
        /// </summary>
        public string Para46 { get; set; }
    }
}
