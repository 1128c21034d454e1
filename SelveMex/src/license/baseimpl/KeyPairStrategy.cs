/*
 * Declares a pluggable step that turns source bytes into decoded bytes using a supplied public
 * key.
 */
namespace SelveMex.selvemex.license.baseimpl
{
	public abstract class KeyPairStrategy
	{
		public abstract byte[] decode(byte[] sourceData, byte[] publicKey);
	}
}
