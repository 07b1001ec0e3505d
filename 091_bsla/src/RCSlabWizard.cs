using System.Runtime.InteropServices;

namespace bsla
{
	/// <summary>
	/// Coclass interface of RCSlabWizardClass.
	/// </summary>
	[ComImport]
	[Guid("073088D6-B2F5-41B8-9A76-3CB2987D4787")]
	[CoClass(typeof(RCSlabWizardClass))]
	public interface RCSlabWizard : IRCSlabWizard
	{
	}
}
