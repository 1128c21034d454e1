/*
 * Declares a parameterless source of raw license bytes, leaving where they come from to
 * subclasses.
 */
namespace SelveMex.selvemex.license.baseimpl
{
	public abstract class LicenseFileStrategy
	{
		public abstract byte[] parseLicenseFile();
	}
}
