namespace UI.Controls {
    public delegate void TileCheckedChangingHandler(object sender, CheckedChangingEventArgs e);
    public delegate void TileCheckedChangedHandler(object sender, TileEventArgs e);

    /// <summary>
    /// HighlanderNavBarTab uses this signature for CheckedChanging, but it raises CheckedChanged as
    /// a plain EventHandler, not TabCheckedChangedHandler.
    /// </summary>
    public delegate void TabCheckedChangingHandler(object sender, TabCheckedChangingEventArgs e);
    public delegate void TabCheckedChangedHandler(object sender, TabEventArgs e);
    //------------------------------------------------------------
    public delegate void TileHeightChangedHandler(object sender, HeightChangedEventArgs e);

    /// <summary>
    /// Status item handlers receive the sender already typed as MenuStatusStrip.
    /// </summary>
    public delegate void StatusItemClickedHandler(
        MenuStatusStrip sender, System.Windows.Forms.ToolStripItem statusItem);
    public delegate void StatusItemDoubleClickedHandler(
        MenuStatusStrip sender, System.Windows.Forms.ToolStripItem statusItem);
    public delegate void StatusItemVisibleChangedHandler(
        MenuStatusStrip sender, System.Windows.Forms.ToolStripItem statusItem);

}
