/*
 * Declares a callback that is passed the name of a changed property.
 */
namespace Gardetec.Diag.Framework
{
    public interface IOnPropertyChanged
    {
        void OnPropertyChanged(string propertyName);
    }
}
