using System;
using System.Collections.Generic;
using System.Collections;
using System.DirectoryServices;

namespace PqActiveDirectory
{
	public class ActiveDirectoryConfig
	{

		public ActiveDirectoryConfig()
		{

		}

		/// <summary>
		/// The context is the parent container's path, and spn becomes the new child's relative
		/// name (for example "CN=HOST01"); machineName is not read. The method returns true once
		/// CommitChanges has written the object, and any directory error is thrown instead of
		/// returning false.
		/// </summary>
		public Boolean Add(String context, String spn, String machineName)
		{
			try
			{
				//create the LDAP connection string for the given context
				string ldapConnectionString = "LDAP://" + context;

				// get the target directory entry
				DirectoryEntry deTargetOU = new DirectoryEntry(ldapConnectionString);

				//add a new computer object to active directory
				DirectoryEntry newObject = deTargetOU.Children.Add(spn, "Computer");

				//commit the new object to the directory
				newObject.CommitChanges();
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return true;
		}

		/// <summary>
		/// The removeObject value is the full path of the object itself, so the entry's Parent is
		/// opened to remove it from that container's children.
		/// </summary>
		public Boolean Remove(String removeObject)
		{
			try
			{
				//create the LDAP connection string for the object to remove
				string ldapConnectionString = "LDAP://" + removeObject;
				// create directory entry object from the connection string
				DirectoryEntry deTargetOU = new DirectoryEntry(ldapConnectionString);
				//remove an  object from the active directory
				deTargetOU.Parent.Children.Remove(deTargetOU);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return true;
		}

		/// <summary>
		/// Reading SchemaClassName forces a bind to rootDSE, so a reachable directory gives true
		/// and any bind failure is caught and gives false.
		/// </summary>
		static public Boolean IsDsEnabled()
		{
			try
			{
				using (System.DirectoryServices.DirectoryEntry rootDSE =
					new DirectoryEntry())
				{
					rootDSE.Path = "LDAP://rootDSE";
					String name = rootDSE.SchemaClassName;
					return true;
				}
			}
			catch (Exception e)
			{
				return false;
			}
		}


		/// <summary>
		/// Matches are added to the existing contents of matchingMachines as DirectoryEntry
		/// objects. The notMatchingMachines list is filled only when it is not null.
		/// </summary>
		public Boolean Search(String context, String spn, String operatingSystem, String operatingSystemVersion, String name, ref ArrayList matchingMachines, ref ArrayList notMatchingMachines)
		{
			String domainName = "LDAP://";
			domainName = domainName + context;

			try
			{
				DirectoryEntry entry = new DirectoryEntry(domainName);
				DirectorySearcher mySearcher = new DirectorySearcher(entry);
				// A nonzero PageSize makes FindAll page through the results, so it can return more
				// entries than the server allows in one response.
				mySearcher.PageSize = 1050;

				string filter = CreateFilter(spn, false, operatingSystem, false, operatingSystemVersion, false, name, false);
				mySearcher.Filter = filter;
				mySearcher.PropertiesToLoad.Add("servicePrincipalName");
				mySearcher.PropertiesToLoad.Add("name");

				SearchResultCollection results = mySearcher.FindAll();

				foreach (SearchResult r in results)
				{
					DirectoryEntry result = r.GetDirectoryEntry();

					matchingMachines.Add(result);
				}

				if (notMatchingMachines != null)
				{
					DirectorySearcher notMatchSearcher = new DirectorySearcher(new DirectoryEntry(domainName));
					notMatchSearcher.PageSize = 1050;
					filter = CreateFilter(spn, true, operatingSystem, true, operatingSystemVersion, true, name, false);
					notMatchSearcher.Filter = filter;
					SearchResultCollection notMatchresults = notMatchSearcher.FindAll();

					foreach (SearchResult r in notMatchresults)
					{
						DirectoryEntry result = r.GetDirectoryEntry();
						notMatchingMachines.Add(result);
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}

			return true;
		}

		/// <summary>
		/// Each non-null value adds one equality clause, wrapped in (!...) when its exclude flag is
		/// set. A null value adds nothing, because appending a null string leaves the filter
		/// unchanged. Values are inserted as given, so wildcards such as * take effect.
		/// </summary>
		private String CreateFilter(string spn, Boolean excludeSpecificSpn, string operatingSystem, Boolean excludeSpecificOperatingSystem, string operatingSystemVersion, Boolean excludeSpecificOSVersion, string name, Boolean excludeSpecificName)
		{
			String filter2merge = null;
			String filter = "(&(objectClass=computer)";

			if (spn != null)
			{
				filter2merge = "(serviceprincipalname=" + spn + ")";
				if (excludeSpecificSpn)
				{
					filter2merge = "(!" + filter2merge + ")";
				}
			}
			filter += filter2merge;

			filter2merge = null;
			if (operatingSystem != null)
			{
				filter2merge = "(operatingSystem=" + operatingSystem + ")";
				if (excludeSpecificOperatingSystem)
				{
					filter2merge = "(!" + filter2merge + ")";
				}

			}
			filter += filter2merge;

			filter2merge = null;
			if (operatingSystemVersion != null)
			{
				filter2merge = "(operatingSystemVersion=" + operatingSystemVersion + ")";
				if (excludeSpecificOSVersion)
				{
					filter2merge = "(!" + filter2merge + ")";
				}
			}
			filter += filter2merge;

			filter2merge = null;
			if (name != null)
			{
				filter2merge = "(name=" + name + ")";
				if (excludeSpecificName)
				{
					filter2merge = "(!" + filter2merge + ")";
				}
			}
			filter += filter2merge;

			// The closing parenthesis ends the (& group opened at the start, so with every value
			// null the result is "(&(objectClass=computer))".
			return filter + ")";
		}
	}
}
