/*
 * Declares a message box that returns its own result enum rather than a framework type, with enums
 * for buttons, default button and icon in which alias names share values with the main names.
 */
namespace UI.Framework
{
	public interface IPelvetroMessageBoxService
	{
		PelvetroMessageBoxDialogResult Show(string text);
		PelvetroMessageBoxDialogResult Show(string title, string header, string text, PelvetroMessageBoxButtons buttons, PelvetroMessageBoxDefaultButton defaultButton, PelvetroMessageBoxIcon icon);
	}

	public enum PelvetroMessageBoxButtons
	{
		YesNo,
		OK,
		OKCancel,
		YesNoCancel,
		AbortRetryIgnore,
		RetryCancel,
		Ok = OK,
		YESNO = YesNo
	}

	public enum PelvetroMessageBoxDefaultButton
	{
		None,
		Button1,
		Button2,
		Button3,
		button1 = Button1,
		button2 = Button2
	}

	public enum PelvetroMessageBoxDialogResult
	{
		/// <summary>
		/// None is 0, so an unset result reads as None.
		/// </summary>
		None,
		OK,
		Cancel,
		Abort,
		Retry,
		Ignore,
		Yes,
		No,
		NO = No,
		ButtonNo = No,
		ButtonYes = Yes,
		ButtonCancel = Cancel
	}

	public enum PelvetroMessageBoxIcon
	{
		None,
		Error,
		Question,
		Warning,
		Information,
		Success,
		Exclamation = Warning,
		Critical = Error
	}
}
