namespace UI.UsageAnalysis {
    /// <summary>
    /// Deserialized is the default zero value of this enum.
    /// </summary>
    internal enum DataSource {
        /// <summary>The <see cref="Feature"/> has been deserialized from file.</summary>
        Deserialized,
        /// <summary>The <see cref="Feature"/> has been instantiated based on class creation.</summary>
        Internal
    }
}
