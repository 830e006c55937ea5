namespace UI.UsageAnalysis {
    /// <summary>
    /// Overloader is the only member and also the default zero value.
    /// </summary>
    internal enum IgnoredConstructorParam {
        /// <summary>Value not available. This is assumed to be a overloaded constructor and is not tracked.</summary>
        Overloader,
    }
}
