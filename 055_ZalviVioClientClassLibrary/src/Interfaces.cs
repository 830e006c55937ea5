/*
 * Contracts for the client's dialogs, computer storage and protection handling: modal dialogs
 * answer through a bool callback, Win32 save and browse dialogs pass the chosen file name to a
 * callback, a disposable store holds Computer items and raises events when one is added, removed
 * or modified, and a handler connects to a computer and reads its protection status.
 */
using System;
using System.Windows;
using System.Collections.ObjectModel;

namespace ZalviVio.Client.ClassLibrary
{
	public interface IDialogBase
	{
		void ShowDialog();
		void ShowDialog( Action<bool> response, Object dataContext );
		Window OwnerWindow { get; set; }
		void CloseDialog();
	}

	public interface IWin32DialogBase
	{
		void ShowSaveDialog( String fileName, String defaultExt, String filter, Action<String, int> response );
		void ShowSaveDialog( String fileName, int filterIndex, String filter, Action<String, int> action );
		void ShowBrowseDialog( String defaultExt, String filter, Action<String> response );
	}

	public interface IComputerDataStore<T> : IDisposable where T : Computer
	{
		void Add( T item, bool allowDuplicate );
		void Update( T item );
		void Remove( T item );

		Int32 Count { get; }
		String Source { get; set; }

		ObservableCollection<T> Items { get; }

		event EventHandler<ComputerAddedEventArgs>		ComputerAdded;
		event EventHandler<ComputerRemovedEventArgs>	ComputerRemoved;
		event EventHandler<ComputerModifiedEventArgs>	ComputerModified;
	}

	public interface IProtectorHandler<T>
	{
		Boolean ConnectToComputer( T viewModel );
		IAsyncResult BeginGetComputersProtectionStatus( AsyncCallback callback, Object state );
		/// <summary>
		/// Takes the IAsyncResult returned by BeginGetComputersProtectionStatus to complete that
		/// asynchronous call.
		/// </summary>
		void EndGetComputersProtectionStatus( IAsyncResult asyncResult );
		BackupProtectionStatus GetProtectionStatusOfConnectedComputer( T viewModel );
	}
}
