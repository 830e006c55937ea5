using System;
using System.IO;
using System.Drawing;
using MIBELIX.MIBELIXObjects;

namespace MIBELIX.UIControl
{
    /// <summary>
	/// Enumeration representing the severity of message.
	/// </summary>
    public enum ReportSeverity
    {
        /// <summary>
        /// success
        /// </summary>
        Success,
        /// <summary>
        /// Warning
        /// </summary>
        Warning,
        /// <summary>
        /// Error
        /// </summary>
        Error,
    };

    /// <summary>
    /// Represents a Restore operation. This is used to display the status of a particular operation that is being carried out, like restoring to a folder, Restoring To Live etc.
    /// </summary>
    public sealed class RestoreReport
    {
        private ReportSeverity reportSeverity;
        private string fileName = string.Empty;
        private string destination = string.Empty;
        private string errorMessage = string.Empty;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="severity">Severity of message.</param>
        /// <param name="source">Source of the file being processed.</param>
        /// <param name="destination">Where is the file being restored to.</param>
        /// <param name="errorMessage">A detailed message</param>
        public RestoreReport(ReportSeverity severity, string source, string destination, string errorMessage)
        {
            // This constructor also turns ":\" into ":" in the file name. The two-argument
            // constructor does not do this.
            fileName = Path.GetFileName(source).Replace(":\\", ":");
            this.destination = destination;
            reportSeverity = severity;
            this.errorMessage = errorMessage;
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="source">Source of the file being processed.</param>
        /// <param name="destination">Where file is restored to.</param>
        public RestoreReport(string source, string destination)
        {
            fileName = Path.GetFileName(source);
            this.destination = destination;
            // The message stays empty here, so Description later produces the default text from
            // the file name and destination.
            reportSeverity = ReportSeverity.Success;
        }


        /// <summary>
        /// Icon representing the severity of an operation.
        /// </summary>
        public Icon Severity
        {
            // The grid's severity column binds to this property by its name "Severity", so
            // renaming it would break the icon column.
            get
            {
                switch (reportSeverity)
                {
                    case ReportSeverity.Success:
                        return Properties.Resources.Good;
                    case ReportSeverity.Warning:
                        return Properties.Resources.Problem;
                    case ReportSeverity.Error:
                    // Any value that is not Success or Warning is shown with the error icon.
                    default:
                        return Properties.Resources.Bad;
                }

            }
        }


        /// <summary>
        /// Represents severity of operation in string form.
        /// </summary>
        public string SeverityString
        {
            get
            {
                switch (reportSeverity)
                {
                    case ReportSeverity.Success:
                        return Properties.Resources.Success;
                    case ReportSeverity.Warning:
                        return Properties.Resources.Warning;
                    case ReportSeverity.Error:
                    // Any value that is not Success or Warning is reported as an error in text as
                    // well.
                    default:
                        return Properties.Resources.Error;
                }
            }
        }


        /// <summary>
        /// Get name of file being processed.
        /// </summary>
        public string Filename
        {
            // The grid's Filename column binds to this property by name.
            get { return fileName; }
        }


        /// <summary>
        /// Path where the file destination is.
        /// </summary>
        public string Destination
        {
            // The grid's Destination column binds to this property by name.
            get { return destination; }
        }


        /// <summary>
        /// Detailed message of the operation
        /// </summary>
        public string Description
        {
            get
            {
                // A null or empty message is replaced once and cached. Later reads return the
                // stored text even if the file name or destination would format differently.
                if (string.IsNullOrEmpty(errorMessage))
                {
                    // The resource format receives the file name as {0} and the destination as
                    // {1}.
                    errorMessage = string.Format(Properties.Resources.NoErrorMessage, fileName, destination);
                }
                return errorMessage;
            }
        }


        /// <summary>
        /// Severity of the operation.
        /// </summary>
        public ReportSeverity SeverityType
        {
            get { return reportSeverity; }
        }


        /// <summary>
        /// Prints Restore report to the file in tab delimited format.
        /// </summary>
        /// <param name="writer">The StreamWriter to print the report to.</param>
        public void PrintReport(StreamWriter writer)
        {
            // Each line is the severity text, a tab, then the description, in the same layout that
            // ToString returns.
            writer.WriteLine(string.Format("{0}\t{1}", this.SeverityString, this.Description));
        }

        /// <summary>
        /// String representing RestoreReport.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}\t{1}", this.SeverityString, this.Description);
        }
    }


    /// <summary>
    /// Represents a list of Restore Report.
    /// </summary>
    public class RestoreReportList : SortableBindingList<RestoreReport>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public RestoreReportList()
        {
        }
    }
}
