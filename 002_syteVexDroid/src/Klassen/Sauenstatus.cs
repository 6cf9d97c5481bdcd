namespace syteVex.Droid.Klassen
{
    /// <summary>
    /// Status of a sow as stored in valtedor_StammSau.Status_aktuell (codes 1 to 5 as in
    /// ModelViewReport.STATUS*): 1 and 2 are the open sows (Zuchtläufer / abgesetzt) that may be
    /// checked for heat, 3 mated, 4 with piglets (ferkelführend), 5 gone (abgegangen).
    /// </summary>
    public enum Sauenstatus
    {
        Aktiv = 1,
        Gesperrt = 2,
        Belegt = 3,
        Tragend = 4,
        Abgang = 5
    }
}
