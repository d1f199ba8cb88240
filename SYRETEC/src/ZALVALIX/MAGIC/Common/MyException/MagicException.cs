/*
 * Two exception types that only pass a message on to Exception; MagicException requires one, while
 * UnequalNumberOfFields can also be created without one.
 */
using System;
using System.Windows.Forms;

namespace SYRETEC.ZALVALIX.MAGIC.Common.MyException
{
	public class MagicException : Exception
	{
		public MagicException(string message)
			: base(message)
		{
		}
	}

	public class UnequalNumberOfFields : Exception
	{
		public UnequalNumberOfFields()
		{
		}

		public UnequalNumberOfFields(string message)
			: base(message)
		{
		}
	}
}
