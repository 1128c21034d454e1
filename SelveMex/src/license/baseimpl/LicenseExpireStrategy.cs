/*
 * Declares two callbacks: one taking no arguments, and one that receives the exception behind an
 * invalid result.
 */
using System;
namespace SelveMex.selvemex.license.baseimpl
{
	public abstract class LicenseExpireStrategy
	{
		public abstract void expire();
		public abstract void invalid(Exception e);
	}
}
