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
				// Unlike the usual Equals contract this throws on null instead of returning false,
				// so callers must check for null first.
				throw new NullReferenceException("Supplied Object is null");
			}

			//Compare types.
			return this.GetType().Equals(suppliedObject.GetType());
		}

		/// <summary>
		/// Get the hash code for this specific object.
		/// </summary>
		public override int GetHashCode()
		{
			// Equals compares only types while this keeps the reference-based hash, so two equal
			// instances usually give different hash codes in hashed collections.
			return base.GetHashCode();
		}
	}
}
