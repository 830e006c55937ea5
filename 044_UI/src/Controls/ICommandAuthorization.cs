/*
 * Contract for objects that apply authorization to a given Command.
 */
using System.Security.Principal;
using System.Windows.Forms;

namespace UI.Controls {
    public interface ICommandAuthorization {
        void Authorize(Command cmd);
    }
}
