/*
 * Exception naming a Type that lacks the required module interfaces. The type is embedded in the
 * message, and the one-argument constructor passes a null inner exception.
 */
using System;
using Dortatro.Localization.Framework;

namespace ShopStreamXt.ElbeDorServiceInterfaces.Exceptions
{
	public class ModuleInterfaceException : BaseException
	{
		private readonly Type type;

		public Type ModuleType
		{
			get { return type; }
		}

		public ModuleInterfaceException(Type pType, Exception pInner)
			: base(string.Format("Type {0} does not support the necessary module interfaces.", pType), pInner)
		{
			type = pType;
		}

		public ModuleInterfaceException(Type pType)
			: this(pType, null)
		{
		}
	}
}
