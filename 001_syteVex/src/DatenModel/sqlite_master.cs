namespace syteVex.DatenModel
{
    /// <summary>
    /// A row of SQLite's own catalogue, used to test whether an optional table exists.
    /// </summary>
    public class sqlite_master
    {
        public sqlite_master() { }
        public string type { get; set; }
        public string name { get; set; }
    }
}
