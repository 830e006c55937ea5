using System;
using System.Runtime.Serialization;

#region Computer Status
/// <summary>
/// WCF model for computers
/// </summary>
[Serializable]
[DataContract(Name = "Computer")]
public class ComputerData
{
	/// <summary>
	/// Constructs a new instance of type <see cref="ComputerData"/>.
	/// </summary>
	/// <param name="name">The computer name.</param>
	/// <param name="userName">The user to access the computer.</param>
	/// <param name="domain">The domain to access the computer.</param>
	/// <param name="encryptedPwd">The encrypted password.</param>
	/// <param name="useGlobalAccountCredentials">The value indicating whether to use global credentails.</param>
	/// <param name="isLinuxChecked">The value indicating whether host is Linux.</param>
	public ComputerData(
		string name,
		string userName,
		string domain,
		string encryptedPwd,
		bool useGlobalAccountCredentials,
		bool isLinuxChecked)
	{
		// The password is stored as passed in, already encrypted by the caller.
		Name = name;
		UserName = userName;
		Password = encryptedPwd;
		Domain = domain;
		UseGlobalAccountCredentials = useGlobalAccountCredentials;
		IsLinuxChecked = isLinuxChecked;

		// This is an exact, case-sensitive match against the trimmed name, so "host" does not
		// match "HOST". A null name throws here.
		if (System.Environment.MachineName.Equals(Name.Trim()))
		{
			IsLocalComputer = true;
		}
	}

	/// <summary>
	/// Gets/sets the computer name.
	/// </summary>
	[DataMember]
	public string Name
	{
		get;
		set;
	}

	/// <summary>
	/// Gets/sets the computer username.
	/// </summary>
	[DataMember]
	public string UserName
	{
		get;
		set;
	}

	/// <summary>
	/// Gets/sets the computer password.
	/// </summary>
	[DataMember]
	public string Password
	{
		get;
		set;
	}

	/// <summary>
	/// Gets/sets the computer domain.
	/// </summary>
	[DataMember]
	public string Domain
	{
		get;
		set;
	}

	/// <summary>
	/// Gets the boolean value indicating whether the computer is local computer.
	/// </summary>
	[DataMember]
	public bool IsLocalComputer
	{
		get;
		private set;
	}

	/// <summary>
	/// Gets the boolean value indicating whether the computer is global account credentials.
	/// </summary>
	[DataMember]
	public bool UseGlobalAccountCredentials
	{
		get;
		private set;
	}

	/// <summary>
	/// Gets the boolean value indicating whether the host is Linux.
	/// </summary>
	[DataMember]
	public bool IsLinuxChecked
	{
		get;
		private set;
	}

}
#endregion
