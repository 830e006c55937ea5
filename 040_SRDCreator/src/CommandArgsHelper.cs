/*
 * Turns the command-line arguments into one SreSupportedOperations value for App.OnStartup,
 * showing the usage text or a license prompt where needed. With arguments, only the value under
 * the "option" key counts, and it is matched without regard to case. An unknown or missing value
 * shows the usage text and yields HelpOption, which App treats as a request to exit. Without
 * arguments the result is CreateSRD, unless an expired license makes the user choose between
 * CreateSRDNoCustomization and exiting.
 */
using System;
using System.Windows;
using SreAPI.Helper;
using UI.Common;
using UI.WpfResources;

namespace SRDCreator
{
    public static class CommandArgsHelper
    {
        /// <summary>
        /// Usage text shown in a MessageBox for an unknown or missing option. The operation names
        /// it lists match the case labels below once lowered.
        /// </summary>
        public static string MSG_CMD_USAGE_HELP =
                            "SRDCreator [/option or -option] SreOperation" + Environment.NewLine +
                            @"/option or -option" + "\t- Indicates the SRE option name" + Environment.NewLine +
                            @"SreOperation" + "\t- Represents following supported operations" + Environment.NewLine +
                            "\t\t1) CreateSRD" + Environment.NewLine +
                            "\t\t2) CreateSRD_NoCustomization" + Environment.NewLine +
                            "\t\t3) CustomizeSRD" + Environment.NewLine +
                            "\t\t4) SetupLOR" + Environment.NewLine +
                            "\t\t5) RemoveLOR" + Environment.NewLine +
                            @"/?" + "\t\t- Displays command line usage\n" + Environment.NewLine +
                            "Examples:" + Environment.NewLine +
                            "1) SRDCreator /option CreateSRD" + Environment.NewLine +
                            "2) SRDCreator -option CustomizeSRD" + Environment.NewLine +
                              "\nNote: Feature name is not case sensitive.";

        /// <summary>
        /// Null and empty arrays both take the no-argument path.
        /// </summary>
        public static SreSupportedOperations GetSelectedSREOption(string[] userArguments)
        {
            if (userArguments != null && userArguments.Length != 0)
            {
                //Using shared library/code for creating SRD through command line option
                CommandArgument optionArg = new CommandArgument(userArguments);

                if (optionArg != null)
                {
                    if (!string.IsNullOrEmpty(optionArg["option"]))
                    {
                        // Example: an option value of "RemoveLOR" lowers to "removelor" and
                        // returns RemoveLOR, while "Remove" matches no case and shows the usage
                        // text.
                        switch (optionArg["option"].ToLower())
                        {
                            case "createsrd":
                                return SreSupportedOperations.CreateSRD;

                            case "customizesrd":
                                return SreSupportedOperations.CustomizeSRD;

                            case "setuplor":
                                return SreSupportedOperations.SetupLOR;

                            case "removelor":
                                return SreSupportedOperations.RemoveLOR;

                            case "createsrd_nocustomization":
                                return SreSupportedOperations.CreateSRDNoCustomization;

                            default:
                                // Show Help/Usage
                                MessageBox.Show(MSG_CMD_USAGE_HELP, Strings.MSG_CMD_USAGE_HELP_TITLE, MessageBoxButton.OK, MessageBoxImage.Information);
                                return SreSupportedOperations.HelpOption;
                        }
                    }
                    else
                    {
                        // Show Help/Usage
                        MessageBox.Show(MSG_CMD_USAGE_HELP, Strings.MSG_CMD_USAGE_HELP_TITLE, MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
            }
            else
            {
                try
                {
                    // When the product is trial expired and running in regular environment
                    // to add SRD. This is now allowed with grace period
                    if (Product.IsLicenseExpired)
                    {
                        // Yes continues with the reduced CreateSRDNoCustomization. No returns
                        // HelpOption, which makes App exit without any further message.
                        if (MessageBoxResult.Yes == MessageBox.Show(Strings.ERR_LICENSE_EXPIRED_SRD_CREATE,
                            Product.ShortName,
                            MessageBoxButton.YesNo,
                            MessageBoxImage.Question))
                        {
                            return SreSupportedOperations.CreateSRDNoCustomization;
                        }

                        return SreSupportedOperations.HelpOption;
                    }
                }
                catch (TypeInitializationException)
                {
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                }
                catch (Exception)
                {
                    // Ignore all other exceptions
                }

                // Also reached when reading the license state throws. Any exception there,
                // including a failed type initializer or a COM error, is swallowed and the full
                // CreateSRD runs.
                return SreSupportedOperations.CreateSRD;
            }

            // Reached when arguments exist but carry no option value, after the usage text has
            // been shown.
            return SreSupportedOperations.HelpOption;
        }
    }
}
