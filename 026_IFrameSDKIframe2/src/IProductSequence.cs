using System.Collections.Generic;

namespace IFrameSDK.Iframe2
{
    /// <summary>
    /// The product class that setup loads from the product DLL named in its XML file.
    /// </summary>
    public interface IProductSequence
    {
        string GetHtmlHelpUrl();
        bool ValidateCmdLine();
        bool InitSharedData(SharedData sd);
        List<BaseDialog> GetDialogs();
    }

    /// <summary>
    /// What a page may ask of the wizard that shows it.
    /// </summary>
    public interface IDlgController
    {
        /// <summary>Shows the page's button and banner properties again.</summary>
        void SetCurrentDlgValues();
        /// <summary>Moves on as if the user pressed Next.</summary>
        void SimulateNextClick();
    }

    public class ReturnCodes
    {
        public enum BENewLicense
        {
            ERROR_SUCCESS = 0,
            GENERICSETUPFAILURE = 1,
            MEDIAVALIDATIONERROR = 2
        }
    }

    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
    }

    public class FlickerFreeListView : System.Windows.Forms.ListView
    {
        public FlickerFreeListView()
        {
            DoubleBuffered = true;
        }
    }
}
