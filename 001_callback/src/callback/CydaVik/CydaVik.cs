/*
 * Holds the data for a virtual-file deletion event: a file name, two pointer-sized context slots
 * and a result code. It also defines four design-time type editors. Each editor overrides
 * EditValue to call the inherited ShowAbout with its own fixed integer, passing context, provider
 * and value through unchanged and returning its result.
 */
using cbf200L;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
namespace callback.CydaVik
{
	public class CbfilterDeleteVirtualFileEventArgs : EventArgs
	{
		internal string Charset = null;

		/// <summary>
		/// FileName has no public setter, so only code in this assembly fills it, through
		/// _FileName.
		/// </summary>
		public string FileName { get { return _FileName; } }
		internal string _FileName = null;

		/// <summary>
		/// Both context slots can be written by a handler and start as IntPtr.Zero.
		/// </summary>
		public IntPtr FileContext { get { return this._FileContext; } set { this._FileContext = value; } }
		internal IntPtr _FileContext = IntPtr.Zero;
		public IntPtr HandleContext { get { return this._HandleContext; } set { this._HandleContext = value; } }
		internal IntPtr _HandleContext = IntPtr.Zero;
		/// <summary>
		/// ResultCode starts at 0 and can be set by a handler.
		/// </summary>
		public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
		internal int _ResultCode = 0;
		public CbfilterDeleteVirtualFileEventArgs()
		{
		}
	}
	[ComVisible(false)] public class AboutCbfilterTypeEditor : AboutTypeEditorBase
	{
		public override object EditValue(ITypeDescriptorContext context,
			IServiceProvider provider,
			object value
			)
		{
			// The four editors' EditValue bodies differ only in this argument: 2 here, and 1, 3
			// and 4 in the others.
			return ShowAbout(2, context, provider, value);
		}
	}
	[ComVisible(false)] public class AboutCbmonitorTypeEditor : AboutTypeEditorBase
	{
		public override object EditValue(ITypeDescriptorContext context,
			IServiceProvider provider,
			object value
			)
		{
			return ShowAbout(1, context, provider, value);
		}
	}
	[ComVisible(false)] public class AboutCbprocessTypeEditor : AboutTypeEditorBase
	{
		public override object EditValue(ITypeDescriptorContext context,
			IServiceProvider provider,
			object value
			)
		{
			return ShowAbout(3, context, provider, value);
		}
	}
	[ComVisible(false)] public class AboutCbregistryTypeEditor : AboutTypeEditorBase
	{
		public override object EditValue(ITypeDescriptorContext context,
			IServiceProvider provider,
			object value
			)
		{
			return ShowAbout(4, context, provider, value);
		}
	}
}
