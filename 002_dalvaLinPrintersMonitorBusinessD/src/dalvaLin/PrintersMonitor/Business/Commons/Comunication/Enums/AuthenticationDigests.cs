/*
 * Enumerates authentication digest choices; None is zero, so it is the default.
 */
namespace dalvaLin.PrintersMonitor.Business.Commons.Comunication.Enums
{
	public enum AuthenticationDigests
	{
		None,
		MD5,
		SHA1
	}
}
