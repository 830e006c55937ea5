/*
 * Declares handler signatures for tile and tab checked changes and tile height changes, each
 * pairing the sender with its own event argument type.
 */
namespace UI.Controls {
    public delegate void TileCheckedChangingHandler(object sender, CheckedChangingEventArgs e);

    public delegate void TabCheckedChangingHandler(object sender, TabCheckedChangingEventArgs e);
    public delegate void TabCheckedChangedHandler(object sender, TabEventArgs e);
    //------------------------------------------------------------
    public delegate void TileHeightChangedHandler(object sender, HeightChangedEventArgs e);

}
