/*
 * Declares how raw license bytes become a LicenseEntity, with a public key string and a
 * KeyPairStrategy passed in by the caller.
 */
using SelveMex.selvemex.license.entity;
namespace SelveMex.selvemex.license.baseimpl
{
	public abstract class LicenseDataStrategy
	{
		public abstract LicenseEntity parseLicenseData(byte[] bytes, string publicKey, KeyPairStrategy keyPairStrategy);
	}
}
