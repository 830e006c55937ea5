/*
 * Lists the help navigation views, with None as the default value 0.
 */
using System;

namespace UI.Framework {
	public enum HelpNavigatorType { 
		None,
		TableOfContents, 
		Index, 
		Find	
	}
}
