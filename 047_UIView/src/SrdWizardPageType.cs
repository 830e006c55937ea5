/*
 * Lists the wizard's page kinds, including an Undefined member, that pages pass to their base
 * class.
 */
namespace UI.View
{
    public enum SrdWizardPageType
    {
        WELCOME,
        CREATION_OPTION,
        DESTINATION,
        LICENSE,
        DRIVERS,
        STARTUP_OPTIONS,
        NETWORK_OPTIONS,
        LOR,
        SUMMARY,
        PROGRESS,
        RESULT,
        CUSTOM_SRD,
        LANGUAGES,
        Undefined
    }
}
