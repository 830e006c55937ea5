/*
 * Loads the installed patch state from a registry location into plain properties: the active
 * hotfix GUIDs, the active feature pack's number, GUID, publish date and sequence number, and the
 * original product's GUID and publish date. The constructor only sets defaults and creates
 * HotFixList. Init then replaces all of these values through the patch-registry object that the
 * factory builds for the given base path.
 */
using System;
namespace VxUpdate
{
	public class InventoryObject : IInventoryObject
	{
		public int FeaturePackNumber { get; set; }
		public int FeaturePackSequenceNumber { get; set; }
		public Guid OriginalProductGuid { get; set; }
		public string OriginalProductPubDate { get; set; }
		public string FeaturePackPubDate { get; set; }
		public Guid FeaturePackGuid { get; set; }
		public System.Collections.Generic.List<Guid> HotFixList { get; set; }

		public VxUpdateErrors Init(string sRegBase)
		{
			// Every value below is read through this one object, so every value comes from the
			// same base path.
			IVxUpdatePatchRegistry iRegistry = VxUpdateFactory.Instance.CreateVxUpdatePatchRegistry(sRegBase);	
			Guid emptyGuid = Guid.Empty;

			// Read the list of active hotfixes.
			HotFixList.Clear();
			string sValue = iRegistry.GetRegSettingsStringValue( "Active Hot Fix List" );
			if( 0 != sValue.Length ) 
			{
				// The value is a comma-separated list, for example "guidA,guidB" gives two
				// entries; each piece must be a well-formed GUID or the Guid constructor throws
				// and Init stops partway.
				string[] arrList = sValue.Split( new char[] { ',' } );
				foreach( string sText in arrList )
				{
					Guid	guid = new Guid( sText );
					HotFixList.Add( guid );
				}
			}

			// Feature pack stuff
			FeaturePackNumber = iRegistry.GetRegSettingsIntValue("Active Feature Pack Number");
			sValue = iRegistry.GetRegSettingsStringValue("Active Feature Pack Guid");
			// A missing or empty setting falls back to Guid.Empty rather than throwing.
			if (sValue != null && sValue.Length > 0)
			{
				FeaturePackGuid = new Guid(sValue);
			}
			else
			{
				FeaturePackGuid = emptyGuid;
			}

			// original product stuff
			sValue = iRegistry.GetRegSettingsStringValue("Original Product Guid");
			if (sValue != null && sValue.Length > 0)
			{
				OriginalProductGuid = new Guid(sValue);
			}
			else
			{
				OriginalProductGuid = emptyGuid;
			}
			OriginalProductPubDate = iRegistry.GetRegSettingsStringValue("Original Product Feature Pack Pub Date");
			FeaturePackPubDate = iRegistry.GetRegSettingsStringValue("Active Feature Pack Pub Date");
			FeaturePackSequenceNumber = iRegistry.GetRegSettingsIntValue("Active Feature Pack Sequence Number");
			// Success is the only return value; a problem surfaces as an exception instead.
			return VxUpdateErrors.Success;
		}

		public InventoryObject() 
		{
			FeaturePackNumber = 0;
			FeaturePackGuid = Guid.Empty;
			FeaturePackPubDate = "";
			FeaturePackSequenceNumber = 0;
			HotFixList = new System.Collections.Generic.List<Guid>();
		}
	}
}
