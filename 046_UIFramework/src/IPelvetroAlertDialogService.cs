/*
 * Declares alert dialog calls taking severity, description, help link and title, with overloads
 * adding a help ID, resolution text or an Exception.
 */
using System;

namespace UI.Framework
{
	public interface IPelvetroAlertDialogService
	{
		void Show(SeverityLevel severity, 
			string descriptionHeader, 
			string description, 
			string moreHelpUrl, 
			string moreHelpID, 
			string resolutionHeader, 
			string resolution, 
			string resolutionUrl, 
			Exception details, 
			string title);

		void Show(SeverityLevel severity, 
			string descriptionHeader, 
			string description, 
			string moreHelpUrl, 
			string resolutionHeader, 
			string resolution, 
			string resolutionUrl, 
			Exception details, 
			string title);
		void Show(SeverityLevel severity, 
			string descriptionHeader, 
			string description, 
			string moreHelpUrl,
			string title);

		void Show(SeverityLevel severity, 
			string descriptionHeader, 
			string description,
			string moreHelpUrl, 
			Exception details, 
			string title);
	}

	public enum SeverityLevel
	{
		Error = 0,
		Warning = 1,
		Information = 2,
		Success = 3,
		Critical = 4,
		/// <summary>
		/// Alert, Warn, Info and Fatal share values with the first five names, so they compare
		/// equal and cannot both appear as case labels in one switch.
		/// </summary>
		Alert = Error,
		Warn = Warning,
		Info = Information,
		Fatal = Critical
	} 
}
