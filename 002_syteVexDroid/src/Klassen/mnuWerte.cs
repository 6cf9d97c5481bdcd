namespace syteVex.Droid.Klassen
{
    /// <summary>
    /// Positions of items in the toolbar menu that BaseActivity inflates, for menu.GetItem.
    /// </summary>
    public enum mnuWerte
    {
        SAVE = BaseActivity.toolbarSave
    }
}
