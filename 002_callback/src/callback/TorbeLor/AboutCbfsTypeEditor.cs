/*
 * Overrides EditValue so that the context, provider and value, together with the number 1, go to
 * method I, whose result is returned unchanged.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using cbc200x;

#endregion


namespace callback.TorbeLor
{
	/// <summary>
	/// Hides this class from COM clients, even if its assembly is otherwise visible to COM.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class AboutCbfsTypeEditor : K
	{
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			return I(1, context, provider, value);
		}
	}
}
