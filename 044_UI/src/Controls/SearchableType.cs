using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;



namespace UI.Controls
{
	/// <summary>
	/// A specification of a type on which a search
	/// may be performed.
	/// 
	/// This class contains immutable instance attributes
	/// 
	///     <SearchanbleType> := ( <attribute-definition>+ )
	///     
	///     <attribute-definiton> := ( Name          = <String>
	///                               InternalName  = <String>
	///                               Description   = <String>
	///                               Type          = SearchableType.AttributeType
	///                               SampleValue   = <Object>
	///                                DefaultCharWidth = <int>
	///                              )
	/// </summary>
	public class SearchableType
	{
		public readonly string     Name;
		public readonly string     InternalName;
        public readonly string MnemonicName;
        public readonly string DatabaseName;
        public readonly string AdditionalSearchCriteria;

        /// <summary>
        /// These constants are the names of the searchable object kinds.
        /// </summary>
        public const string Package = "Package";
        public const string Migration = "Migration";
        public const string Image = "Image";
        public const string Class = "Class";
        public const string Application = "Application";
        public const string PreOS = "PreOS";
        public const string BackupJob = "BackupJob";
        public const string Computer = "Computer";
        public const string Group = "Group";
        public const string Device = "Device";
        public const string RecoveryPointLocation = "RecoveryPointLocation";
        public const string P2VJob = "P2VJob";

		private List<AttributeDef> mAttributes = new List<AttributeDef>();

        public readonly System.Drawing.Image Icon16x16;
        public readonly System.Drawing.Image Icon32x32;
        public readonly System.Drawing.Image Icon48x48;

		/// <summary>
		/// This overload leaves DatabaseName and AdditionalSearchCriteria null.
		/// </summary>
		public SearchableType(string name, string internalName, string mnemonicName, System.Drawing.Image icon16, System.Drawing.Image icon32, System.Drawing.Image icon48)
		{
			this.Name         = name;
			this.InternalName = internalName;
			this.MnemonicName = mnemonicName;
            this.Icon16x16 = icon16;
            this.Icon32x32 = icon32;
            this.Icon48x48 = icon48;
		}

        /// <summary>
        /// MnemonicName and DatabaseName are given in a different order than in the other
        /// constructor, so callers must match arguments by position with care.
        /// </summary>
        public SearchableType(string name, string internalName, string databaseName, string mnemonicName, string additionalSearchCriteria, System.Drawing.Image icon16, System.Drawing.Image icon32, System.Drawing.Image icon48)
        {
            this.Name = name;
            this.InternalName = internalName;
            this.MnemonicName = mnemonicName;
            this.DatabaseName = databaseName;
            this.AdditionalSearchCriteria = additionalSearchCriteria;
            this.Icon16x16 = icon16;
            this.Icon32x32 = icon32;
            this.Icon48x48 = icon48;
        }

		public override string ToString()
		{
			return this.Name;
		}

		/// <summary>
		/// Returns the live list and not a copy, so callers add and remove column definitions
		/// directly. Only the reference is readonly.
		/// </summary>
		public List<AttributeDef> Attributes
		{
			get
			{
				return this.mAttributes;
			}
		}

		public enum ShowAttribute
		{
			NeverShow,
			Show,			// Show is default value should a column not present
			SelectiveShow,
            DoNotShow
		}

		public enum FilterAttribute
		{
			NeverFilter,
			Filter			// default value should filter column not be present
		}

		/// <summary>
		/// This class should really be a struct, but for historical reasons
		/// it is not.
		/// </summary>
		public class AttributeDef
		{
			public readonly string     Name;
            public readonly string InternalName;
			public readonly string     Description;
			public readonly Type     Type;
			public readonly string     SampleValueAsText;
            /// <summary>
            /// The shorter constructors chain to the full one with the defaults: width from the
            /// type, Show, and Filter.
            /// </summary>
            public AttributeDef(string name, string description, string internalName, Type typ, 
				string sample)
				: this( name, description, internalName, typ, sample, GetDefaultCharWidth(typ), ShowAttribute.Show, FilterAttribute.Filter ) 
            { }

            public AttributeDef(string name, string description, string internalName, Type typ, 
				string sample, int defaultCharWidth)
				: this( name, description, internalName, typ, sample, defaultCharWidth, ShowAttribute.Show, FilterAttribute.Filter ) 
            { }

            public AttributeDef(string name, string description, string internalName, Type typ,
				string sample, int defaultCharWidth, ShowAttribute showAsColumn)
				: this( name, description, internalName, typ, sample, defaultCharWidth, showAsColumn, FilterAttribute.Filter ) 
            { }

            public AttributeDef(string name, string description, string internalName, Type typ,
                string sample, int defaultCharWidth, ShowAttribute showAsColumn, FilterAttribute filter)
			{
				this.Name         = name;
			    this.InternalName = internalName;
				this.Description  = description;
				this.Type         = typ;
				this.DefaultCharWidth = defaultCharWidth;
				this.SampleValueAsText    = sample;
				this.ShowAsColumn  = showAsColumn;
				this.FilterColumn  = filter;
			}

			private int   m_DefaultCharWidth;
			/// <summary>
			/// Default width in characters. It stays settable after construction, unlike the
			/// readonly fields.
			/// </summary>
			public int DefaultCharWidth
			{
				get
				{
					return m_DefaultCharWidth;
				}
				set
				{
					m_DefaultCharWidth = value;
				}
			}

			private ShowAttribute m_ShowAsColumn;
			public ShowAttribute ShowAsColumn
			{
				get
				{
					return m_ShowAsColumn;
				}
				set
				{
					m_ShowAsColumn = value;
				}
			}

			private FilterAttribute m_FilterColumn;
			public FilterAttribute FilterColumn
			{
				get
				{
					return m_FilterColumn;
				}
				set
				{
					m_FilterColumn = value;
				}
			}

			/// <summary>
			/// Numeric, size, frequency and Boolean types get 8 characters, dates and other
			/// unlisted types 20, and MAC and IP addresses 16. ForeignKey gets 0.
			/// </summary>
			static private int GetDefaultCharWidth(System.Type t)
			{
				if ( t == typeof(int)      ||
					 t == typeof(short)    ||
					 t == typeof(byte)     ||
					 t == typeof(double) ||
                     t == typeof(Kilobytes) ||
                     t == typeof(Megabytes) ||
                     t == typeof(Gigabytes) ||
                     t == typeof(Megahertz) ||
                     t == typeof(Boolean)
					 )
				{
					return 8;
				}
				if ( t == typeof(DateTime) )
				{
					return 20;
				}
				if ( t == typeof(PhysicalAddress) )
				{
					return 16;
				}
                if ( t == typeof(IPAddress) )
                {
                    return 16;
                }
				// This else pairs only with the ForeignKey test. Any type not matched above
				// returns 20.
				if ( t == typeof(ForeignKey) )
				{
					return 0;
				}
				else
				{
					// This is a string
					return 20;
				}
			}
		}

		/// <summary>
		/// This data has no manifestation in any .NET Framework supported
		/// manner.  I'm going to create a dummy class for it.
		/// 
		/// We don't yet how to handle this
		/// </summary>
		public class ForeignKey
		{
			public ForeignKey()
			{
			}
		}

		/// <summary>
		/// This data has no manifestation in any .NET Framework supported
		/// manner.  I'm going to create a dummy class for it.
		/// </summary>
		public class Kilobytes
		{
			public Kilobytes()
			{
			}
		}
		
		/// <summary>
		/// This data has no manifestation in any .NET Framework supported
		/// manner.  I'm going to create a dummy class for it.
		/// </summary>
		public class Megabytes
		{
			public Megabytes()
			{
			}
		}

		/// <summary>
		/// This data has no manifestation in any .NET Framework supported
		/// manner.  I'm going to create a dummy class for it.
		/// </summary>
		public class Gigabytes
		{
			public Gigabytes()
			{
			}
		}

		/// <summary>
		/// This data has no manifestation in any .NET Framework supported
		/// manner.  I'm going to create a dummy class for it.
		/// </summary>
		public class Megahertz
		{
			public Megahertz()
			{
			}
		}

	}  // End of SearchableType Class
}
