using System;
using System.Collections;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms.ComponentModel.Com2Interop;
using Microsoft.Win32;
using System.Windows.Forms.Design.Behavior;
using System.Collections.Generic;
using System.Runtime.Versioning;

/// <summary>
/// This designer behavior class makes a window's height fixed at design-time.
/// Only horizontal sizing and moving are offered, and the Height property
/// is hidden from the property grid.
/// 
/// To use this designer, add [Designer(typeof(FixedHeightUserControlDesigner))]
/// into the class declaration.
/// </summary>
public class FixedHeightUserControlDesigner : ControlDesigner
{
	/// <summary>
	/// Names of properties stripped from the property grid; each name must match a property on the
	/// designed control exactly.
	/// </summary>
	private static string[] sm_aPropsToRemove = new string[] { "Height" };

	public FixedHeightUserControlDesigner()
	{
		base.AutoResizeHandles = true;
	}

	/// <summary>
	/// Leaves out TopSizeable and BottomSizeable, so the designer offers no vertical grab handles
	/// and the height can only change through code.
	/// </summary>
	public override System.Windows.Forms.Design.SelectionRules SelectionRules
	{
		get
		{
			return System.Windows.Forms.Design.SelectionRules.Visible
              | System.Windows.Forms.Design.SelectionRules.Moveable 
              | System.Windows.Forms.Design.SelectionRules.LeftSizeable 
              | System.Windows.Forms.Design.SelectionRules.RightSizeable;
		}
	}

	protected override void PreFilterProperties(System.Collections.IDictionary properties)
	{
		base.PreFilterProperties(properties);

		// The Contains check means a control that has no matching property passes through
		// unchanged.
		foreach (string att in sm_aPropsToRemove)
			if (properties.Contains(att))
				properties.Remove(att);
	}
}
