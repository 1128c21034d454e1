using System;
using System.Runtime.CompilerServices;

namespace NorvoBex
{
	public class AlvorioCAType
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AlvorioCAType()
		{
		}

		/// <summary>
		/// Nested type, so code outside refers to it as AlvorioCAType.AlvorioCAException.
		/// </summary>
		public class AlvorioCAException : Exception
		{
			private int errorCode;

			public int ErrorCode
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return default(int);
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
				}
			}
		}
	}
}
