namespace UI {
    /// <summary>Interface implemented by objects that support context-sensitive help.</summary>
    public interface IContextHelp {
        /// <summary>Gets the help topic Id associated with the instance of the object.</summary>
        string ContextHelpTopicID {
            // Both members are read-only; callers cannot set the topic or the requirement through
            // this interface.
            get;
        }

        /// <summary>Gets a value indicating whether the object requires help.</summary>

        bool IsHelpRequired {
            get;
        }
    }
}
