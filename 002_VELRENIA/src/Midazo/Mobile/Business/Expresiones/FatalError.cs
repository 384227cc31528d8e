/*
 * Exception type that only carries a message to the base Exception.
 */
using System;

namespace Midazo.Mobile.Business.Expresiones
{
	public class FatalError : Exception
	{
		public FatalError (string m)
			: base (m)
		{
		}
	}
}
