using System; 
using System.Runtime.InteropServices; 
using MIBELIX.MIBELIXObjects; 
namespace MIBELIX.MessageObjectProcessor {
    /// <summary>
    /// Static-only wrapper over the native comments entry points in bclib.dll; the private
    /// constructor blocks instantiation.
    /// </summary>
    public sealed class BetaComments {
 // This class is to deal with beta comment.
              [DllImport("bclib.dll")]
              public static extern void InitializeBetaComments();
              /// <summary>
              /// The Ex entry point takes BSTR strings, so the marshaller allocates and frees a
              /// BSTR for each argument on every call.
              /// </summary>
              [DllImport("bclib.dll")]
              public static extern void InitializeBetaCommentsEx([MarshalAs(UnmanagedType.BStr)] string LinkText, [MarshalAs(UnmanagedType.BStr)] string FormUrl, [MarshalAs(UnmanagedType.BStr)] string BetaSiteUrl);
              // Keep it constructor private so that cannot be instantiated
              private BetaComments() { } 
              // Method to be called by the applications to load the dll and initialize comments feature
              public static void InitBetaComments() 
              { 
                        // Any failure, including a missing DLL or missing entry point, is
                        // swallowed so the host application keeps starting without the feature.
                        try
                        {
                            // The plain initializer is called first; if it throws, the Ex call
                            // with the link and URLs is never reached.
                            InitializeBetaComments();
                            string LinkText = "Comments?";
                            string FormUrl = "http://feedback.example/cap/Beta_Feedback_Tool/Webform.asp";
                            string BetaSiteUrl = "http://feedback.example/cap";
                            InitializeBetaCommentsEx(LinkText, FormUrl, BetaSiteUrl);
                        }
                        catch (EntryPointNotFoundException) { }
                        catch (DllNotFoundException) { }
                        catch (Exception) { }
                }
    } 
}
