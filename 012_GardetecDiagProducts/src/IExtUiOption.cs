/*
 * Declares the contract for an option tied to a product, which can alter a category list and
 * serialize itself to a string.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
using Gardetec.Common;
using Gardetec.Help.Database.ProdScan;

namespace Gardetec.Diag.Products
{
	internal interface IExtUiOption
	{
		[XmlAttribute(Namespace = "clr-namespace:Gardetec.Diag.Products;assembly=VQAShared")]
		string ForProduct { get; set; }
		/// <summary>
		/// The caller's list is passed by reference, so an implementation's changes to it are seen
		/// by the caller.
		/// </summary>
		void Apply(List<CategoryType> categories);
		string Serialize();
	}
}
