namespace UI.Forms {
    /// <summary>Event handler used for authentication events.</summary>
    public delegate void AuthenticationEventHander(object sender, AuthenticationEventArgs e);

    public class AuthenticationEventArgs : System.EventArgs { }
}
