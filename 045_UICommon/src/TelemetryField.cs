/*
 * Describes one telemetry entry. The non-generic base carries the name and an on/off switch so
 * fields of different value types can share one list. The generic subclass holds the value and
 * renders itself as name=value, or as an empty string when disabled.
 */
namespace UI.Common
{
    public abstract class TelemetryField
    {
        public string Name { get; private set; }
        public bool IsEnabled { get; set; }

        public TelemetryField(string name, bool isEnabled)
        {
            Name = name;
            IsEnabled = isEnabled;
        }
    }

    public class TelemetryField<T> : TelemetryField
    {
        public T Value { get; private set; }

        /// <summary>
        /// Fields created with this constructor start enabled.
        /// </summary>
        public TelemetryField(string name, T value)
            : this(name, value, true)
        {
        }

        public TelemetryField(string name, T value, bool isEnabled)
            : base(name, isEnabled)
        {
            Value = value;
        }

        public override string ToString()
        {
            if (IsEnabled)
            {
                // Value is concatenated through its ToString; a null Value gives name= with
                // nothing after it.
                return Name + "=" + Value;
            }
            return string.Empty;
        }
    }
}
