using System;

namespace MIBELIX.MIBELIXObjects
{
	/// <summary>
	/// Defines the base entity.
	/// </summary>
	public abstract class BaseEntity : ICloneable
	{
		/// <summary>
		/// Clone the specified Entity.
		/// </summary>
		public virtual Object Clone()
		{
			// The copy is shallow, so lists such as _messageStores or SegmentList stay shared
			// between the original and the clone; a deep copy has to be written by the subclass.
			return this.MemberwiseClone();
		}

		/// <summary>
		/// Return the string representation of the entity.
		/// </summary>
		public override string ToString()
		{
			return base.ToString();
		}

		/// <summary>
		/// Check to see if the supplied object is equal to the current one.
		/// </summary>
		public override bool Equals(Object suppliedObject)
		{
			if (suppliedObject == null)
			{
				// Following the usual Equals contract, null is never equal to this entity.
				return false;
			}

			//Compare types.
			return this.GetType().Equals(suppliedObject.GetType());
		}

		/// <summary>
		/// Get the hash code for this specific object.
		/// </summary>
		public override int GetHashCode()
		{
			// Equals compares only types, so the hash is taken from the type as well.
			return this.GetType().GetHashCode();
		}
	}
}
