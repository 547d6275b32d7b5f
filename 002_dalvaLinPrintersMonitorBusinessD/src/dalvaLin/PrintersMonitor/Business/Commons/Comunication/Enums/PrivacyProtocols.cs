/*
 * Enumerates privacy protocol choices; None is zero, so it is the default.
 */
namespace dalvaLin.PrintersMonitor.Business.Commons.Comunication.Enums
{
	public enum PrivacyProtocols
	{
		None,
		DES,
		AES128,
		AES192,
		AES256,
		TripleDES
	}
}
